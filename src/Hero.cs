using UnityEngine;

[System.Serializable]
public class Hero : MonoBehaviour{
    public int[] coords;
    public int health;
    public int health_max;
    //Use this for initialization
    public void Start () {
        coords = new int[] { 10, 10 };
        health = 3;
        health_max = 4;
    }
    //Update is called once per frame
    public void Update () {

    }
    /// <summary>
    /// Returns a fresh two-element array, current health first and maximum second, which LifeMeter
    /// reads by index.
    /// </summary>
    public int[] GetHealth() {
        return new int[] { health, health_max };
    }
}
