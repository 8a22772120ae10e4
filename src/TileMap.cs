/*
 * Builds and runs a 15×15 tile world around the player. Start instantiates a tile and a structure
 * object for each cell, rolls each tile's terrain, and places the player and a gate at the centre.
 * Each frame, Update turns one key press into a message string, and HandleMessages applies the
 * queue, moving the player via MoveCoords and CheckMove or raising the current tile's harmony,
 * then empties it. OnGUI reports the tile under the player.
 */
using UnityEngine;

[System.Serializable]
public class TileMap : MonoBehaviour{
    public Sprite grass;
    public Sprite forest;
    public Sprite dirt;
    public Sprite mountain;
    public Sprite desert;
    public Sprite water;
    public Sprite gate;
    
    protected Boo.Lang.List messages;

    public GameObject Tile;
    public GameObject Structure;
    /// <summary>
    /// Depths by layer: tiles are placed at z 1, structures at 0.9 and the player at 0.8.
    /// </summary>
    protected readonly double FOX_DRAW_Z = 0.8;
    protected readonly int WORLD_SIZE = 15;
    /// <summary>
    /// Grid cell (x, y) sits at world (x*0.5, y*0.5), so the centre cell (7,7) is at (3.5, 3.5).
    /// </summary>
    protected readonly double TILE_SIZE = 0.5;
    protected TileData[,] lands;
    protected StructureData[,] structures;
    protected GameObject Fox;
    protected int[] Fox_coords;
    protected TilesetConstants tsc;
    protected Boo.Lang.Hash TERRAIN_COSTS;
    // Use this for initialization
    public void Start () {

        GameObject TilesetConstants = GameObject.Find("ConstantsHolder");
        tsc = TilesetConstants.GetComponent<TilesetConstants>();

        TERRAIN_COSTS = new Boo.Lang.Hash(){
            {"grass", 1}, {"forest",2}, {"dirt",1}, {"mountain",3}, {"desert",1}, {"water",3}
        };

        messages = new Boo.Lang.List();
        Fox = GameObject.FindGameObjectWithTag("Player");
        Fox_coords = Fox.GetComponent<Hero>().coords;
        lands = new TileData[WORLD_SIZE, WORLD_SIZE];
        structures = new StructureData[WORLD_SIZE, WORLD_SIZE];
        for(int x = 0; x < WORLD_SIZE  ; x++) {
            for(int y = 0; y < WORLD_SIZE ; y++) {
                GameObject tile = (GameObject)Instantiate(Tile, new Vector3((float)(x*TILE_SIZE),(float)(y*TILE_SIZE),1), Quaternion.identity);
                SpriteRenderer sr = tile.GetComponent("SpriteRenderer") as SpriteRenderer;
                string terrain;
                // Random.Range with int arguments excludes the upper bound, so roll is 0–98. That
                // gives water 30 values, grass 20, desert, dirt and mountain 10 each, and forest
                // the last 19 (80–98).
                int roll = Random.Range(0, 99);
                if (roll < 30) {
                    terrain = "water";
                    sr.sprite = water;
                }
                else if (roll < 50) {
                    terrain = "grass";
                    sr.sprite = grass;
                }
                else if (roll < 60) {
                    terrain = "desert";
                    sr.sprite = desert;
                }
                else if (roll < 70) {
                    terrain = "dirt";
                    sr.sprite = dirt;
                }
                else if (roll < 80) {
                    terrain = "mountain";
                    sr.sprite = mountain;
                }
                else {
                    terrain = "forest";
                    sr.sprite = forest;
                }
                TileData ts = tile.GetComponent<TileData>();
                ts.terrain = terrain;
                lands[x,y] = ts;

                // Every cell also gets a structure object just in front of its tile; only the gate
                // cell is given a sprite here.
                GameObject structure = (GameObject)Instantiate(Structure, new Vector3((float)(x*TILE_SIZE),(float)(y*TILE_SIZE),0.9f), Quaternion.identity);
                StructureData ss = structure.GetComponent<StructureData>();
                structures[x,y] = ss;
            }
        }
        // Index 7 is the middle of 0–14. This replaces the coordinates read from Hero and puts the
        // player on the gate cell.
        int[] start_position = new int[] {7,7};
        Fox_coords = start_position;
        Fox.transform.position = GetWorldCoords(start_position);
        lands[7,7].structure = "gate";
        lands[7,7].land_name = "Gateless Gate";
        SpriteRenderer gate_sr = (structures[7,7].GetComponent("SpriteRenderer")) as SpriteRenderer;
        gate_sr.sprite = tsc.gate;
        
    }

    //Update is called once per frame
    public void Update () {
        // The else-if chain queues at most one message per frame, with earlier keys winning when
        // several go down together.
        if (Input.GetKeyDown("up")) { messages.Add("move_n"); }
        else if (Input.GetKeyDown("right")) { messages.Add("move_e"); }
        else if (Input.GetKeyDown("down")) { messages.Add("move_s"); }
        else if (Input.GetKeyDown("left")) { messages.Add("move_w"); }
        else if (Input.GetKeyDown("k")) { messages.Add("testharmony"); }
        else if (Input.GetKeyDown("l")) { messages.Add("teststructure"); }
        HandleMessages();
    }
    // Utility Functions
    public int[] MoveCoords(int[] coords, int dx, int dy) {
        int x = coords[0];
        int y = coords[1];
        x += dx;
        y += dy;
        return new int[] {x, y};
    }
    public Vector3 GetWorldCoords(int[] tile_coords) {
        int x = tile_coords[0];
        int y = tile_coords[1];
        return new Vector3((float)(x * TILE_SIZE), (float)(y * TILE_SIZE), (float)FOX_DRAW_Z);
    }

    public void HandleMessages() {
        // Position is read once before the loop, so harmony and structure messages act on the cell
        // occupied when processing started.
        int x = Fox_coords[0];
        int y = Fox_coords[1];

        foreach (string msg in messages) {
            UnityEngine.Debug.Log(msg);
            if (msg == "move_n") {
                int[] new_coords = MoveCoords(Fox_coords, 0, 1);
                if (CheckMove(new_coords)) {
                    Fox_coords = new_coords;
                    Fox.transform.position = GetWorldCoords(new_coords);
                }
            }
            else if (msg == "move_s") {
                int[] new_coords = MoveCoords(Fox_coords, 0, -1);
                if (CheckMove(new_coords)) {
                    Fox_coords = new_coords;
                    Fox.transform.position = GetWorldCoords(new_coords);
                }
            }
            else if (msg == "move_e") {
                int[] new_coords = MoveCoords(Fox_coords, 1, 0);
                if (CheckMove(new_coords)) {
                    Fox_coords = new_coords;
                    Fox.transform.position = GetWorldCoords(new_coords);
                }
            }
            else if (msg == "move_w") {
                int[] new_coords = MoveCoords(Fox_coords, -1, 0);
                if (CheckMove(new_coords)) {
                    Fox_coords = new_coords;
                    Fox.transform.position = GetWorldCoords(new_coords);
                }
            }
            else if (msg == "testharmony") {
                lands[x,y].ChangeHarmony(1);
            }
            else if (msg == "teststructure") {
                CreateStructure("beach", new int[2] { x, y });
            }
        }
        // The queue is replaced after the foreach instead of cleared inside it, since changing a
        // list while enumerating it throws.
        messages = new Boo.Lang.List();
    }
    public bool CheckMove(int[] coords) {
        int x = coords[0];
        int y = coords[1];
        bool inbounds = x > -1 && y > -1 && x < WORLD_SIZE && y < WORLD_SIZE;
        // The && short-circuits, so lands is indexed only for coordinates within 0–14. A cell
        // whose harmony has reached 4 blocks entry.
        return inbounds && lands[x,y].harmony < 4;
    }
    /// <summary>
    /// Records the structure name on the tile only. No sprite or structure object is changed, and
    /// coords are not bounds-checked.
    /// </summary>
    public void CreateStructure(string structure, int[] coords) {
        int x = coords[0];
        int y = coords[1];
        lands[x, y].structure = structure;
    }

    public void OnGUI () {
        int x = Fox_coords[0];
        int y = Fox_coords[1];
        // Relies on Start having filled lands. The harmony value is what the box labels Damage.
        TileData info_tile = lands[x,y];
        GUI.Box(new Rect(0, 100, 200, 50), info_tile.land_name + " (" + info_tile.terrain + ")\nDamage: " + info_tile.harmony);   
        if(GUI.Button(new Rect(5,200,90,25),"Reset")){
            // Reloading the "World" scene runs Start again, so the terrain is rolled anew.
            Application.LoadLevel("World");
        }
    }
}
