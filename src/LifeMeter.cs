/*
 * Draws a two-layer health meter in the top-left corner from the Hero on the object tagged
 * "Player". Start finds that Hero and builds two number-to-texture tables. Each OnGUI pass then
 * reads current and maximum health through Hero.GetHealth, picks a background by the maximum and
 * an overlay by the current value, and draws both into the same box.
 */
using UnityEngine;

[System.Serializable]
public class LifeMeter : MonoBehaviour{
    protected int health;
    protected int health_max;
    protected GameObject fox;
    protected Hero fox_script;
    protected Boo.Lang.Hash meter_bg;
    protected Boo.Lang.Hash meter_health;
    // Textures for backgrounds
    public Texture2D bg1;
    public Texture2D bg2;
    public Texture2D bg3;
    public Texture2D bg4;
    public Texture2D bg5;
    public Texture2D bg6;
    public Texture2D bg7;
    public Texture2D bg8;
    public Texture2D bg9;
    // Textures for health
    public Texture2D h0;
    public Texture2D h1;
    public Texture2D h2;
    public Texture2D h3;
    public Texture2D h4;
    public Texture2D h5;
    public Texture2D h6;
    public Texture2D h7;
    public Texture2D h8;
    public Texture2D h9;
    //Use this for initialization
    public void Start () {
        fox = GameObject.FindGameObjectWithTag("Player");
        fox_script = fox.GetComponent<Hero>();
        Debug.Log(health + "/" + health_max);
        meter_bg = new Boo.Lang.Hash(){
            {1,bg1},{2,bg2},{3,bg3},{4,bg4},{5,bg5},{6,bg6},{7,bg7},{8,bg8},{9,bg9}
        };
        meter_health = new Boo.Lang.Hash(){
            {0,h0},{1,h1},{2,h2},{3,h3},{4,h4},{5,h5},{6,h6},{7,h7},{8,h8},{9,h9}
        };

    }
    public void OnGUI () {
        int[] stats = fox_script.GetHealth();
        health = stats[0];
        health_max = stats[1];
        // Background keys run 1–9 and health keys 0–9. With Hero's starting 3 of 4 this picks bg4,
        // then h3, which is drawn over it because it comes second.
        Texture2D bg = meter_bg[health_max] as Texture2D;
        GUI.Box(new Rect(0, 0, 270, 30), bg);
        Texture2D h = meter_health[health] as Texture2D;
        GUI.Box(new Rect(0, 0, 270, 30), h);
    }
}
