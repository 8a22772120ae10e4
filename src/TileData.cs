/*
 * Holds the state of one map cell: its name, terrain, structure and a harmony level kept between 0
 * and 4. When harmony changes it swaps the cell's sprite, using the shared sprites on the
 * "ConstantsHolder" object.
 */
using UnityEngine;

[System.Serializable]
public class TileData : MonoBehaviour{
    public string land_name;
    public string terrain;
    public int harmony;
    protected SpriteRenderer sprite_renderer;
    public string structure;

    public GameObject TilesetConstants;
    public TilesetConstants tsc;
    /// <summary>
    /// Defaults are set in Awake, which runs during Instantiate, so TileMap can overwrite them, as
    /// it does with the gate's name, right after creating the tile.
    /// </summary>
    public void Awake () {
        land_name = "Wildlands";
        harmony = 0;
        sprite_renderer = GetComponent("SpriteRenderer") as SpriteRenderer;
        this.TilesetConstants = GameObject.Find("ConstantsHolder");
        tsc = this.TilesetConstants.GetComponent<TilesetConstants>();
    }
    public void ChangeHarmony (int n) {
        if (n != 0) {
            // Clamp example: harmony 3 plus 2 gives Max(0,5)=5, then Min(4,5)=4, while 1 minus 3
            // gives 0.
            harmony = Mathf.Min(4, Mathf.Max(0, harmony + n));
            Debug.Log("Harmony changed to: " + harmony);
            Sprite new_sprite = null;
            // Any terrain other than forest or grass gets the water sprite, whatever the level.
            if (terrain == "forest") {
                if (harmony == 0) new_sprite = tsc.forest;
                else if (harmony == 1) new_sprite = tsc.forest1;
                else if (harmony == 2) new_sprite = tsc.forest2;
                else if (harmony == 3) new_sprite = tsc.forest3;
            }
            else if (terrain == "grass") {
                if (harmony == 0) new_sprite = tsc.grass;
                else if (harmony == 1) new_sprite = tsc.grass1;
                else if (harmony == 2) new_sprite = tsc.grass2;
                else if (harmony == 3) new_sprite = tsc.grass3;
            }
            else { new_sprite = tsc.water; }
            sprite_renderer.sprite = new_sprite;
        }
    }
    //Update is called once per frame
    public void Update () {
        
    }
}
