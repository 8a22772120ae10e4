using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the scene "World" as the World example builds it and plays it frame by frame.</summary>
public class WorldTests {
    static readonly Vector3 Centre = new Vector3(3.5f, 3.5f, 0.8f);

    public WorldTests() {
        World.Load();
        // A first frame gives each behaviour its Start, since Host.Frame sends Start only then.
        Play("");
    }

    // Runs one frame with that line typed, and gives the lines the frame printed.
    static string[] Play(string line) {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        // The finally restores the console even when a script throws; Send passes the exception
        // through unwrapped.
        try { Host.Frame(line); } finally { Console.SetOut(console); }
        // Splitting on '\n' leaves an empty entry after the last printed line.
        return printed.ToString().Split('\n');
    }

    static void Play(string line, int times) {
        for (int i = 0; i < times; i++) Play(line);
    }

    static TileMap Map => GameObject.Find("TileMap").GetComponent<TileMap>();
    static TilesetConstants Constants => GameObject.Find("ConstantsHolder").GetComponent<TilesetConstants>();
    static Vector3 Fox => GameObject.FindGameObjectWithTag("Player").transform.position;

    /// <summary>
    /// Only non-public instance fields are searched, so a wrong name or a public field gives null
    /// and GetValue throws.
    /// </summary>
    static T[,] Grid<T>(string field) =>
        (T[,])typeof(TileMap).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Map);

    static TileData Tile(int x, int y) => Grid<TileData>("lands")[x, y];

    static Sprite Drawn(Component script) => script.GetComponent<SpriteRenderer>().sprite;

    // The life meter's images among the printed lines.
    static string[] Meter(string[] printed) => printed.Where(l => Regex.IsMatch(l, @"^(bg|h)\d$")).ToArray();

    [Fact]
    public void BuildsTheWorld() {
        TileData[,] lands = Grid<TileData>("lands");
        StructureData[,] structures = Grid<StructureData>("structures");
        // 225 distinct cells means a 15 by 15 grid with its own instance in each cell; the centre
        // is (7, 7).
        Assert.Equal(225, lands.Cast<TileData>().Distinct().Count());
        Assert.Equal(225, structures.Cast<StructureData>().Distinct().Count());
        // Each tile's terrain names a public TileMap field whose sprite the tile must show.
        foreach (TileData tile in lands) Assert.Same(typeof(TileMap).GetField(tile.terrain).GetValue(Map), Drawn(tile));
        Assert.Equal("Gateless Gate", Tile(7, 7).land_name);
        Assert.Same(Constants.gate, Drawn(structures[7, 7]));
        Assert.Equal(Centre, Fox);
    }

    [Fact]
    public void MovesOneTileAKeyButNotOffTheGridNorOntoHarmonyFour() {
        Play("up");
        // A tile is half a unit, so 3.5 is index 7 and moving up to 4 means index 8.
        Assert.Equal(new Vector3(3.5f, 4f, 0.8f), Fox);
        // Four presses of k take tile (7, 8) to harmony four, so after stepping down the hero
        // cannot step back up.
        Play("k", 4);
        Play("down");
        Play("up");
        Assert.Equal(Centre, Fox);
        Play("left", 8);
        // Seven steps reach column 0; the eighth is refused at the edge.
        Assert.Equal(new Vector3(0f, 3.5f, 0.8f), Fox);
    }

    [Fact]
    public void EveryEdgeOfTheGridStopsTheHero() {
        Play("right", 8);
        Assert.Equal(new Vector3(7f, 3.5f, 0.8f), Fox);
        Play("up", 8);
        Assert.Equal(new Vector3(7f, 7f, 0.8f), Fox);
        // From row 14, fifteen presses reach row 0 with one to spare.
        Play("down", 15);
        Assert.Equal(new Vector3(7f, 0f, 0.8f), Fox);
    }

    [Fact]
    public void DamageRaisesHarmonyUpToFourAndTheSpriteFollows() {
        TileData tile = Tile(7, 7);
        tile.terrain = "forest";
        Play("k");
        Assert.Equal(1, tile.harmony);
        Assert.Same(Constants.forest1, Drawn(tile));
        Play("k", 2);
        Assert.Same(Constants.forest3, Drawn(tile));
        Play("k", 2);
        Assert.Equal(4, tile.harmony);
        // At harmony four the tile shows no sprite.
        Assert.Null(Drawn(tile));

        TileData untouched = Tile(0, 0);
        Sprite before = Drawn(untouched);
        // A change of zero keeps harmony at 0 and leaves the sprite as it was.
        untouched.ChangeHarmony(0);
        Assert.Equal(0, untouched.harmony);
        Assert.Same(before, Drawn(untouched));
    }

    [Fact]
    public void GrassHasItsOwnSpritesAnyOtherTerrainShowsWaterAndHarmonyStaysAboveZero() {
        TileData tile = Tile(7, 7);
        tile.terrain = "grass";
        Play("k");
        Assert.Same(Constants.grass1, Drawn(tile));
        // From 1, a change of -2 would give -1, but harmony stops at 0 and grass shows its base
        // sprite.
        tile.ChangeHarmony(-2);
        Assert.Equal(0, tile.harmony);
        Assert.Same(Constants.grass, Drawn(tile));
        tile.terrain = "desert";
        Play("k");
        // Desert is neither forest nor grass, so it shows water.
        Assert.Same(Constants.water, Drawn(tile));
    }

    [Fact]
    public void PutsABeachOnTheHerosTile() {
        Play("up");
        Play("l");
        // The beach goes on the tile the hero stands on; the centre keeps its gate.
        Assert.Equal("beach", Tile(7, 8).structure);
        Assert.Equal("gate", Tile(7, 7).structure);
    }

    [Fact]
    public void InfoBoxShowsTheHerosTile() {
        string[] printed = Play("");
        Assert.Contains("Gateless Gate (" + Tile(7, 7).terrain + ")", printed);
        Assert.Contains("Damage: 0", printed);
        Play("up");
        printed = Play("k");
        Assert.Contains("Wildlands (" + Tile(7, 8).terrain + ")", printed);
        Assert.Contains("Damage: 1", printed);
    }

    [Fact]
    public void ResetLoadsANewWorldWithTheHeroOnTheCentre() {
        TileMap before = Map;
        Play("k");
        Play("up");
        // The Reset button's scene is loaded when this frame ends, so the next frame is the new
        // scene's first.
        Play("Reset");
        string[] printed = Play("");
        Assert.NotSame(before, Map);
        Assert.Equal(Centre, Fox);
        Assert.Contains("Gateless Gate (" + Tile(7, 7).terrain + ")", printed);
        Assert.Contains("Damage: 0", printed);
    }

    [Fact]
    public void LifeMeterDrawsTheBackgroundForTheMaximumThenTheHealth() {
        Assert.Equal(new[] { "bg4", "h3" }, Meter(Play("")));
        Hero hero = GameObject.FindGameObjectWithTag("Player").GetComponent<Hero>();
        hero.health = 0;
        hero.health_max = 9;
        Assert.Equal(new[] { "bg9", "h0" }, Meter(Play("")));
        hero.health_max = 10;
        // No background line is printed for a maximum of ten, as GUI.Box prints nothing for a null
        // image.
        Assert.Equal(new[] { "h0" }, Meter(Play("")));
    }

    [Fact]
    public void GetTileGivesTheNamedSpriteOrNone() {
        Assert.Same(Constants.forest2, Constants.GetTile("forest2"));
        // A name with no matching sprite gives null.
        Assert.Null(Constants.GetTile("lava"));
    }
}
