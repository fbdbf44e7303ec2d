/*
 * The three scenes, built in code from the real scripts as the Unity scenes would hold them: the
 * objects, names, tags and wiring that the scripts expect. UI objects are named after the field
 * that holds them; art is a blank placeholder; stats and costs are plain numbers of the host's.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load with loading set, so nothing made here is woken as it is
/// added; Load wakes the active root objects after the builder returns, by which point every field
/// below is wired.
/// </summary>
public static class Scenes
{
    /// <summary>Soldier classes in unlock order, as scr_soldiercontroller and scr_gameController name them.</summary>
    public static readonly string[] Classes = { "Glock", "Magnum", "AK74u", "G3", "Shotgun", "AN94", "AK47", "Sniper", "Granat", "RPG" };
    /// <summary>
    /// Index-matched to Classes; each entry is copied as it stands into the Klasse field of that
    /// class's path script.
    /// </summary>
    static readonly string[] Klassen = { "Glock", "Magnum", "Ak74u", "G3", "Shotgun", "An94", "Ak47", "Sniper", "Granadethrower", "Rpg" };
    /// <summary>
    /// Names of the prefab fields on scr_my_spawner, index-matched to Classes; Set throws if an
    /// entry names no field, which stops the scene build.
    /// </summary>
    static readonly string[] SpawnerNames = { "Glock", "Mag44", "AK74U", "G3", "Shotgun", "AN94", "AK47", "Sniper", "Granat", "RPG" };
    static readonly string[] SpawnerSliders = { "Glock", "44Mag", "AK74U", "G3", "Shotgun", "AN94", "AK47", "Sniper", "Granat", "RPG" };

    /// <summary>One table for both sides and both scenes, a row a class in unlock order.</summary>
    static readonly string[] StatNames = { "fireRate", "speed", "range", "health", "armor", "acc", "damage", "cooldown", "cost" };
    /// <summary>
    /// Columns follow StatNames and rows follow Classes; Sniper, row 7, gets range 30, damage 50
    /// and cost 18.
    /// </summary>
    static readonly float[,] Stats =
    {
        { 2.0f, 2.0f, 15f, 100f,  0f, 5f, 10f, 1.0f,  5f },
        { 1.5f, 2.0f, 16f, 110f,  0f, 4f, 20f, 0.8f,  8f },
        { 4.0f, 2.2f, 18f, 120f,  5f, 6f,  8f, 0.7f, 10f },
        { 2.5f, 1.8f, 20f, 130f,  5f, 3f, 15f, 0.6f, 12f },
        { 1.0f, 2.0f, 12f, 140f, 10f, 8f, 12f, 0.6f, 12f },
        { 4.0f, 2.0f, 19f, 130f,  5f, 4f, 10f, 0.5f, 14f },
        { 4.0f, 1.9f, 19f, 140f, 10f, 6f, 12f, 0.5f, 15f },
        { 0.8f, 1.6f, 30f,  90f,  0f, 1f, 50f, 0.4f, 18f },
        { 0.8f, 1.6f, 22f, 120f,  5f, 5f, 30f, 0.3f, 20f },
        { 0.6f, 1.5f, 25f, 130f,  5f, 3f, 45f, 0.3f, 25f },
    };

    public static void MainMenu()
    {
        Common();
        GameObject target = Obj("MenuTarget");
        GameObject camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0f, 5f, -20f);
        // The orbit script gets the empty MenuTarget at the origin as its target; the camera
        // starts 20 units behind it and 5 above it.
        Add<scr_cameraOrbitmenu>(camera).target = target;
    }

    public static void SoldierScreen()
    {
        Common();
        // These prefabs only fill the soldier controller's fields; Prefab has taken them out of
        // the scene, so none of them updates here.
        GameObject[] soldiers = Soldiers(true);
        GameObject controller = Obj("SoldierController");
        var sc = Add<scr_soldiercontroller>(controller);
        for (int i = 0; i < Classes.Length; i++)
        {
            Set(sc, Classes[i], soldiers[i]);
            Set(sc, "w" + Classes[i], Obj("w" + Classes[i], controller.transform));
        }
        FillUI(sc, controller.transform);

        GameObject guide = Obj("Tutorial");
        var tutorial = Add<Tutorial>(guide);
        // tutCanvas is set before FillUI so the tutorial's UI objects hang under it.
        tutorial.tutCanvas = Obj("tutCanvas", guide.transform);
        FillUI(tutorial, tutorial.tutCanvas.transform);
    }

    public static void Battlefield()
    {
        GameObject fade = Common();
        GameObject[] mine = Soldiers(true), theirs = Soldiers(false);

        GameObject gcObject = Obj("GameController");
        gcObject.tag = "GC";
        var gc = Add<scr_gameController>(gcObject);
        gc.nowround = true;
        gc.DeathMenu = Obj("DeathMenu", gcObject.transform);
        gc.WinLose = Add<Text>(Obj("WinLose", gc.DeathMenu.transform, typeof(RectTransform)));
        // Deactivated while the scene loads, so DeathMenu and WinLose are not woken with the rest:
        // Load's wake skips inactive children, and their Awake waits until the menu is activated.
        gc.DeathMenu.SetActive(false);
        foreach (string name in Classes)
        {
            // One HUD object per class, whose Slider the game controller keeps in the field of
            // that class name; each starts inactive, as DeathMenu does.
            GameObject hud = Obj(name, gcObject.transform, typeof(RectTransform));
            Set(gc, name, Add<Slider>(hud));
            Add<scr_hud>(hud);
            Add<Collider2D>(hud);
            hud.SetActive(false);
        }
        // Runs after the loop, so FillUI leaves the class sliders alone, as it only fills fields
        // that are still null.
        FillUI(gc, gcObject.transform);

        // My base sits at x = 30, where my spawner is, and is tagged like my soldiers; the enemy
        // base mirrors it at x = -30.
        gc.myBase = Base("my_base", "my_soldier", 30f);
        var myBase = Add<scr_my_path>(gc.myBase);
        myBase.my_base = true;
        myBase.health = 200f;
        Add<scr_myBaseProp>(gc.myBase);
        gc.enBase = Base("en_base", "enemy", -30f);
        var enBase = Add<scr_en_path>(gc.enBase);
        enBase.my_base = true;
        enBase.health = 200f;
        Add<scr_enBaseProp>(gc.enBase);

        gc.mySpawn = Obj("my_spawner");
        gc.mySpawn.transform.position = new Vector3(30f, 0f, 0f);
        var mySpawner = Add<scr_my_spawner>(gc.mySpawn);
        mySpawner.Gamecontroller = gcObject;
        for (int i = 0; i < Classes.Length; i++)
        {
            Set(mySpawner, SpawnerNames[i], mine[i]);
            // The spawner's slider field gets the very Slider the game controller holds for that
            // class, so both scripts see one value; this needs the HUD loop above to have run
            // first.
            Set(mySpawner, "sl_" + SpawnerSliders[i], Field(gc, Classes[i]));
        }
        FillUI(mySpawner, gc.mySpawn.transform);

        gc.enSpawn = Obj("en_spawner");
        gc.enSpawn.transform.position = new Vector3(-30f, 0f, 0f);
        var enSpawner = Add<scr_en_spawner>(gc.enSpawn);
        enSpawner.AllSoldiers = theirs;
        enSpawner.gameController = gcObject;
        enSpawner.difficulty = 300;

        GameObject cameras = Obj("CameraController");
        var cc = Add<scr_cameracontroller>(cameras);
        for (int i = 1; i <= 7; i++) Set(cc, "Camera" + i, Obj("Camera" + i));
        cc.Camera1.transform.position = new Vector3(0f, 10f, -15f);
        cc.Buttons = Obj("Buttons");
        Add<scr_Buttons>(cc.Buttons);
        cc.GC = gcObject;
        cc.pers = 1;

        GameObject guide = Obj("Tutorial2");
        var tutorial = Add<Tutorial2>(guide);
        tutorial.tutCanvas = Obj("tutCanvas", guide.transform);
        tutorial.Fade = fade;
        FillUI(tutorial, tutorial.tutCanvas.transform);
    }

    /// <summary>What every scene holds: the sound player, the fade, the menu buttons and the frame counter.</summary>
    static GameObject Common()
    {
        var audio = Add<AudioManager>(Obj("AudioManager"));
        audio.sounds = new[] { Sound("Theme", true), Sound("Button", false), Sound("Shot", false), Sound("Explosion", false) };
        GameObject fade = Obj("Fade");
        Add<Fading>(fade).fadeOutTexture = new Texture2D(1, 1) { name = "black" };
        Add<scr_Levelswitch>(Obj("Levelswitch"));
        Add<FPS>(Obj("FPS"));
        return fade;
    }

    static Sound Sound(string name, bool loop) =>
        new Sound { name = name, clip = new AudioClip { name = name }, volume = 1f, pitch = 1f, loop = loop };

    static GameObject Base(string name, string tag, float x)
    {
        GameObject b = Obj(name);
        b.tag = tag;
        b.transform.position = new Vector3(x, 0f, 0f);
        Add<Collider>(b).radius = 3f;
        return b;
    }

    /// <summary>Ten soldier prefabs of one side, in unlock order, each with its own bullet prefab.</summary>
    static GameObject[] Soldiers(bool mine)
    {
        // One impact prefab is shared by the side's ten bullets; Prefab takes it out of the scene,
        // so it is only copied, never run.
        GameObject impact = Engine.Prefab(Obj("ImpactEffekt"));
        return Enumerable.Range(0, Classes.Length).Select(i =>
        {
            // Each class gets its own bullet prefab because the explosion radius differs: indices
            // 8 and 9, Granat and RPG, get 3, the rest 0.
            GameObject bullet = Obj(mine ? "Bullet_s" : "Bullet_e");
            Component shot = mine ? Add<Bullet_s>(bullet) : Add<Bullet_e>(bullet);
            Set(shot, "speed", 70f);
            Set(shot, "ImpactEffekt", impact);
            Set(shot, "explosionradius", i >= 8 ? 3f : 0f);
            // The Rigidbody makes the bullet the body side of a trigger pair, so it can touch
            // soldiers and bases that carry only a Collider.
            Add<Rigidbody>(bullet);
            Add<Collider>(bullet).radius = 0.25f;

            GameObject soldier = Obj((mine ? "my" : "en") + Classes[i]);
            soldier.tag = mine ? "my_soldier" : "enemy";
            Component path = mine ? Add<scr_my_path>(soldier) : Add<scr_en_path>(soldier);
            // Only stats the path script declares as public fields are set; cost goes in boxed as
            // an int, so Sniper's 18f becomes 18, and SetValue would throw if that field were a
            // float.
            for (int s = 0; s < StatNames.Length; s++)
                if (path.GetType().GetField(StatNames[s]) is FieldInfo f)
                    f.SetValue(path, StatNames[s] == "cost" ? (object)(int)Stats[i, s] : Stats[i, s]);
            Set(path, "Klasse", Klassen[i]);
            Set(path, "bulletPreFab", Engine.Prefab(bullet));
            // firePoint is a child 0.6 units ahead, so Clone copies it with the soldier and points
            // the copy's firePoint field at the copy's own child.
            GameObject firePoint = Obj("firePoint", soldier.transform);
            firePoint.transform.localPosition = new Vector3(0f, 0f, 0.6f);
            Set(path, "firePoint", firePoint.transform);
            Add<Animator>(soldier);
            Add<Collider>(soldier).radius = 1f;
            return Engine.Prefab(soldier);
        }).ToArray();
    }

    /// <summary>Gives each empty Text, Slider, Button, Image and RawImage field its own object, named after the field.</summary>
    static void FillUI(Component script, Transform parent)
    {
        // GetFields lists public fields only, and a field counts only if its type is exactly one
        // of the five; each null one gets a RectTransform object under parent, named after it.
        foreach (FieldInfo f in script.GetType().GetFields())
            if (f.GetValue(script) == null && new[] { typeof(Text), typeof(Slider), typeof(Button), typeof(Image), typeof(RawImage) }.Contains(f.FieldType))
                f.SetValue(script, Obj(f.Name, parent, typeof(RectTransform)).AddComponent(f.FieldType));
    }

    static GameObject Obj(string name, Transform parent = null, params Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.parent = parent;
        return g;
    }

    static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();
    static object Field(object o, string name) => o.GetType().GetField(name).GetValue(o);
    /// <summary>
    /// Field and Set throw NullReferenceException when the name matches no public field, so a
    /// misspelt name stops the scene build; Load's finally still clears loading.
    /// </summary>
    static void Set(object o, string name, object value) => o.GetType().GetField(name).SetValue(o, value);
}
