using UnityEngine;

/// <summary>
/// Holds no data yet, and TileMap only keeps one per tile so a structure sprite can be set there.
/// </summary>
[System.Serializable]
public class StructureData : MonoBehaviour{
    //Use this for initialization
    public void Start () {
        
    }

    //Update is called once per frame
    public void Update () {
        
    }
}
