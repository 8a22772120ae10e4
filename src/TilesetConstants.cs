/*
 * Holds the terrain sprites assigned in the editor. TileData and TileMap read its fields directly,
 * while GetTile looks a sprite up by name in a table built in Start.
 */
using UnityEngine;

[System.Serializable]
public class TilesetConstants : MonoBehaviour{
    public Sprite grass;
    public Sprite grass1;
    public Sprite grass2;
    public Sprite grass3;
    public Sprite forest;
    public Sprite forest1;
    public Sprite forest2;
    public Sprite forest3;
    public Sprite dirt;
    public Sprite mountain;
    public Sprite desert;
    public Sprite water;
    public Sprite gate;
    public Sprite town;
    protected Boo.Lang.Hash terrain_sprites;
    //Use this for initialization
    public void Start () { 
        terrain_sprites = new Boo.Lang.Hash(){
            {"grass", grass}, {"forest",forest}, 
            {"forest1", forest1}, {"forest2",forest2}, 
            {"forest3", forest3}, {"dirt",dirt}, {"mountain",mountain},
            {"desert",desert}, {"water",water}
        };
    }

    //Update is called once per frame
    public void Update () {
        
    }

    /// <summary>
    /// Only grass, forest, forest1–3, dirt, mountain, desert and water are keys; other names, such
    /// as grass2 or gate, have no entry. The table exists only after Start has run.
    /// </summary>
    public Sprite GetTile(string name) {
            return terrain_sprites[name] as Sprite;
    }
}
