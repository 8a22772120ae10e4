// The World example: does the engine host's part. It builds the scene "World" as the engine would
// load it, runs one frame for each typed line (a key name presses that key, a button's label clicks
// that button) and prints the hero's position after each frame. End of input ends it.
using System;
using System.Reflection;
using UnityEngine;

public static class World {
    /// <summary>Registers how the scene "World" is built, so Reset can load it again, and loads it.</summary>
    public static void Load() {
        Host.Register("World", Build);
        Host.Load("World");
    }

    static void Build() {
        Art(new GameObject("ConstantsHolder").AddComponent<TilesetConstants>());
        new GameObject("Fox") { tag = "Player" }.AddComponent<Hero>();
        GameObject tile = new GameObject("Tile", prefab: true);
        tile.AddComponent<SpriteRenderer>();
        tile.AddComponent<TileData>();
        GameObject structure = new GameObject("Structure", prefab: true);
        structure.AddComponent<SpriteRenderer>();
        structure.AddComponent<StructureData>();
        TileMap map = Art(new GameObject("TileMap").AddComponent<TileMap>());
        map.Tile = tile;
        map.Structure = structure;
        Art(new GameObject("LifeMeter").AddComponent<LifeMeter>());
    }

    // Gives each Sprite and Texture2D field a blank placeholder named after the field.
    static T Art<T>(T script) where T : MonoBehaviour {
        foreach (FieldInfo field in typeof(T).GetFields()) {
            if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
        }
        return script;
    }

    static void Main() {
        Load();
        for (string line; (line = Console.ReadLine()) != null;) {
            Host.Frame(line.Trim());
            Console.WriteLine("Fox at " + GameObject.FindGameObjectWithTag("Player").transform.position);
        }
    }
}
