// The scenes and prefabs of both games, built in code as the engine would load them from its scene files.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    static readonly Color Blue = new Color(0, 0.5f, 1);

    /// <summary>runner: the menu, whose Play loads the runner's gameplay; swing: the swing game's gameplay.</summary>
    public static void Start(string game)
    {
        // Builders go in before Load, which looks the scene up by name; a name never registered
        // makes the dictionary lookup in Load throw.
        Engine.Register("menu", Menu);
        Engine.Register("gameplay", game == "swing" ? Swing : Runner);
        Engine.Load(game == "swing" ? "gameplay" : "menu");
    }

    static void Menu()
    {
        var login = Make("Login").AddComponent<Login>();
        // Set reaches Login's serialized fields by name, private ones too; the two texts sit at
        // heights 3 and 2 under the login object.
        Set(login, "bestScore", Text("bestScore", login, 0, 3), "gameplayeds", Text("gameplayeds", login, 0, 2));
        Button("Play", login, "Play", login, 0, 0);
        Button("LeaderBoard", login, "LeaderBoard", login, -2, -2);
        Button("AchievementsShow", login, "AchievementsShow", login, 2, -2);
        // Each of the three scene builders ends by making its own plugin object.
        Plugin();
    }

    static void Runner()
    {
        var manager = Make("GameManager").AddComponent<GameManager>();
        // Both figures and both booms leave Engine.objects as prefabs, so they get no frames and
        // show does not list them; copies made with Instantiate join the scene.
        manager.char1_prefab = Figure("char1_prefab", true, Color.red);
        manager.char2_prefab = Figure("char2_prefab", false, Blue);
        manager.boom_do = Prefab(Sprite("boom_do", null, 0, 0, Color.red));
        manager.boom_xanh = Prefab(Sprite("boom_xanh", null, 0, 0, Blue));
        // Per CharacterController, a figure moving left to right is destroyed at x 6 or more, any
        // other at x -6 or less.
        manager.createPos1 = Make("createPos1", null, -6, -2).transform;
        manager.createPos2 = Make("createPos2", null, 6, -2).transform;

        var ui = Make("GameUI").AddComponent<GameUI>();
        var score = Make("scoreText", ui, 0, 5).AddComponent<BWScore>();
        score.nums = new BWNum[4];
        // Made from the left, so that show lists the digits in reading order; nums[0] is the ones digit.
        for (int i = 3; i >= 0; i--)
        {
            // Digit i sits 0.6 further left per place: nums[0] at x 0, nums[3] at -1.8, so the
            // ones digit is rightmost.
            score.nums[i] = Make("nums[" + i + "]", score, -0.6f * i).AddComponent<BWNum>();
            var characters = new SpriteRenderer[10];
            for (int d = 0; d < 10; d++)
            {
                // Ten sprites per digit, all at the digit's own position, indexed 0 to 9 in the
                // private characters array.
                characters[d] = Sprite("characters[" + d + "]", score.nums[i], 0, 0, Color.white);
            }
            Set(score.nums[i], "characters", characters);
        }
        score.scaleL1 = score.scaleL2 = score.scaleL3 = score.scaleL4 = Vector3.one;
        score.offset = 0.3f;
        // The menu transform parents the three texts and the Replay, LeaderBoard and achievements
        // buttons, so one object holds them all.
        var menu = Make("menu", ui).transform;
        Set(ui, "scoreText", score, "menu", menu,
            "newHighScore", Text("newHighScore", menu, 0, 3), "bestScore", Text("bestScore", menu, 0, 2),
            "gameplayeds", Text("gameplayeds", menu, 0, 1),
            "AchievementsBtn", Button("AchievementsBtn", ui, "AchievementsShow", menu, 2, -5).transform,
            "LightObj", Sprite("LightObj", ui, 0, 6, Color.white).transform,
            "topBackground", Sprite("topBackground", ui, 0, 4, Color.white),
            "bottomBackground", Sprite("bottomBackground", ui, 0, -4, Color.white));
        Button("Replay", ui, "Replay", menu, 0, -4);
        Button("LeaderBoard", ui, "LeaderBoard", menu, -2, -5);
        ui.topColors = new List<Color> { new Color(0.4f, 0.8f, 1), new Color(1, 0.8f, 0.4f), new Color(0.6f, 1, 0.6f) };
        ui.bottomColors = new List<Color> { new Color(0.2f, 0.4f, 0.5f), new Color(0.5f, 0.4f, 0.2f), new Color(0.3f, 0.5f, 0.3f) };

        var sounds = Make("SoundsController").AddComponent<SoundsController>();
        sounds.buttonclick = Sound("buttonclick", sounds);
        sounds.jum = Sound("jum", sounds);
        sounds.die = Sound("die", sounds);
        sounds.highScore = Sound("highScore", sounds);
        Make("InputController").AddComponent<InputController>();
        Plugin();
    }

    // A runner figure: the one made at createPos1 moves left to right.
    static Transform Figure(string name, bool isDo, Color color)
    {
        // The figure is a coloured sprite; its Collider2D lets CharacterController's
        // OnTriggerEnter2D meet the other figure.
        var figure = Sprite(name, null, 0, 0, color);
        figure.gameObject.AddComponent<Collider2D>();
        figure.gameObject.AddComponent<MoveConst>();
        figure.gameObject.AddComponent<CharacterController>().isDo = isDo;
        // Prefab removes the whole figure from the scene and hands back its transform for the
        // manager's field.
        return Prefab(figure);
    }

    static void Swing()
    {
        var gameplay = Make("SwingHGameplay").AddComponent<SwingHGameplay>();
        // The line renderer sits under the gameplay object, with its own line and a rest point 3
        // above it.
        gameplay.SwingHLineRender = Make("SwingHLineRender", gameplay).AddComponent<SwingHLineRender>();
        gameplay.SwingHLineRender.myLine = Make("myLine", gameplay.SwingHLineRender).AddComponent<LineRenderer>();
        gameplay.SwingHLineRender.defaulPosition = Make("defaulPosition", gameplay.SwingHLineRender, 0, 3).transform;
        // One hanger prefab a position: the hero swings from between the high and the low platform of its index.
        gameplay.ListPositionHighPlastfrom = new[] { Make("ListPositionHighPlastfrom[0]", null, -5.5f, 0).transform, Make("ListPositionHighPlastfrom[1]", null, -5, -0.5f).transform };
        // Low platforms stand at x 5.5 and 6, heights -3 and -3.5, right of and below the high
        // ones.
        gameplay.ListPositionLowPlastfrom = new[] { Make("ListPositionLowPlastfrom[0]", null, 5.5f, -3).transform, Make("ListPositionLowPlastfrom[1]", null, 6, -3.5f).transform };
        // Both platforms start at index 0 of their lists; the high one goes on layer Ground1 and
        // is marked by isHight.
        gameplay.highPlashFrom = Platform("highPlashFrom", SwingHPlashFrom.NameToLayers.Ground1, gameplay.ListPositionHighPlastfrom[0]);
        gameplay.highPlashFrom.isHight = true;
        gameplay.lowPlashFrom = Platform("lowPlashFrom", SwingHPlashFrom.NameToLayers.Ground2, gameplay.ListPositionLowPlastfrom[0]);
        // The platform object has no Animator of its own, so the search finds the Player sprite's;
        // turning that sprite off leaves a player shown only on the high platform.
        gameplay.lowPlashFrom.gameObject.GetComponentInChildren<Animator>().gameObject.SetActive(false);
        // Two hangers, at (0, 0) and (0.5, -0.5), one for each pair of platform positions; Hanger
        // has already taken them out of the scene.
        Make("SwingHCreator").AddComponent<SwingHCreator>().HangersCreatorList = new List<SwingHHanger> { Hanger(0, 0), Hanger(0.5f, -0.5f) };

        var ui = Make("SwingHGameUI").AddComponent<SwingHGameUI>();
        var panel = Make("gameOverPanel", ui, 0, 4).transform;
        // The add-one animation's Animator sits on its own object and is set into the private
        // myAnimtor field.
        var add1 = Make("Add1Score", ui, 2, 7).AddComponent<SwingHAddAnimations>();
        Set(add1, "myAnimtor", add1.gameObject.AddComponent<Animator>());
        Set(ui, "gameOverPanel", panel, "gameOverScore", Text("gameOverScore", panel, 0, 1), "gameOverbest", Text("gameOverbest", panel, 0, 0),
            "scoretxt", Text("scoretxt", ui, 0, 7), "windtxt", Text("windtxt", ui, -3, 6), "gravitytxt", Text("gravitytxt", ui, 3, 6),
            "windRighDriection", Sprite("windRighDriection", ui, -2, 5, Color.white).transform,
            "windLeftDriection", Sprite("windLeftDriection", ui, -4, 5, Color.white).transform,
            "gravityupDriection", Sprite("gravityupDriection", ui, 3, 5.5f, Color.white).transform,
            "gravitydownDriection", Sprite("gravitydownDriection", ui, 3, 4.5f, Color.white).transform, "Add1Score", add1);
        // Four panel buttons, each named after the method it sends, spaced 2 apart from x -3 to 3
        // at y -1.
        foreach (var (method, x) in new[] { ("Replaybtn", -3f), ("Sharebtn", -1f), ("Ratebtn", 1f), ("Leaderbtn", 3f) })
        {
            Button(method, ui, method, panel, x, -1);
        }

        var sounds = Make("SwingHSoundsController").AddComponent<SwingHSoundsController>();
        sounds.buttonclick = Sound("buttonclick", sounds);
        sounds.jump = Sound("jump", sounds);
        sounds.die = Sound("die", sounds);
        sounds.newbest = Sound("newbest", sounds);
        sounds.groundTouch = Sound("groundTouch", sounds);
        sounds.add1 = Sound("add1", sounds);
        Make("SwingHInputController").AddComponent<SwingHInputController>();
        // A collider 40 by 1 at y -8, well below the lowest platform at -3.5.
        var trigger = Make("SwingHGameOverTrigger", null, 0, -8);
        trigger.AddComponent<Collider2D>().size = new Vector2(40, 1);
        trigger.AddComponent<SwingHGameOverTrigger>();
        Plugin();
    }

    static SwingHPlashFrom Platform(string name, SwingHPlashFrom.NameToLayers layer, Transform at)
    {
        var go = Make(name, null, at.position.x, at.position.y);
        // The layer is looked up by the enum value's name, Ground1 or Ground2.
        go.layer = LayerMask.NameToLayer(layer.ToString());
        go.AddComponent<Collider2D>().size = new Vector2(3, 0.5f);
        var platform = go.AddComponent<SwingHPlashFrom>();
        platform.myLayer = layer;
        // The platform's player stands 0.75 above its centre, with a wait point 1 to its left at
        // the same height.
        var player = Sprite("Player", go, 0, 0.75f, Color.white);
        Set(platform, "Player", player.transform, "waitPosition", Make("waitPosition", go, -1, 0.75f).transform,
            "playerAnimator", player.gameObject.AddComponent<Animator>());
        var target = Sprite("redTarget", go, 0, 0.35f, Color.red).gameObject;
        target.layer = LayerMask.NameToLayer("RedTarget");
        // A small 0.6 by 0.2 red target on layer RedTarget sits 0.35 above the platform centre.
        target.AddComponent<Collider2D>().size = new Vector2(0.6f, 0.2f);
        return platform;
    }

    // A hanger prefab: the hero hangs 60 degrees to the left of the Hanger point, on a rope of 4.
    static SwingHHanger Hanger(float x, float y)
    {
        var go = Make("hanger", null, x, y);
        var hanger = go.AddComponent<SwingHHanger>();
        hanger.Hanger = Make("Hanger", go, 0, 3).transform;
        // Offset (-3.46, -2) from the Hanger point at (0, 3): length about 4 and 60 degrees from
        // straight down.
        var body = Make("HangePlayer", go, -3.46f, 1);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>().size = new Vector2(0.5f, 1);
        hanger.playerDistanceJoint = body.AddComponent<DistanceJoint2D>();
        // The anchor is a world point taken at build time: for Hanger(0.5, -0.5) it is (0.5, 2.5).
        hanger.playerDistanceJoint.connectedAnchor = hanger.Hanger.position;
        hanger.playerDistanceJoint.distance = 4;
        hanger.destination = Make("destination", body, 0, 0.5f).transform;
        hanger.root = Make("root", body, 0, -0.4f).transform;
        hanger.target = Make("target", body, 0, -0.6f).transform;
        hanger.playerisHanging = Sprite("playerisHanging", body, 0, 0, Color.white).gameObject;
        hanger.playerisDroping = Sprite("playerisDroping", body, 0, 0, Color.white).gameObject;
        Engine.Prefab(go);
        return hanger;
    }

    static void Plugin()
    {
        var plugin = Make("TorritiaNativeAndroidPlugin").AddComponent<TorritiaNativeAndroidPlugin>();
        plugin.showbuttnHideAdmobDelayTime = 2;
        plugin.autoHideAdmobTime = 10;
        plugin.admobButtonStyle = new GUIStyle();
    }

    static GameObject Make(string name, Object parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // A GameObject or Component parent gives its transform; null, or any other Object, leaves
        // the new object at the root.
        go.transform.parent = parent is GameObject owner ? owner.transform : (parent as Component)?.transform;
        // The position is local: a child made at (0, 1) under a parent at (0, 4) lies at (0, 5)
        // while the parent's scale is one.
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static Transform Prefab(Component part)
    {
        // The part's whole object tree leaves the scene, and the transform is returned for a field
        // that holds prefabs.
        Engine.Prefab(part.gameObject);
        return part.transform;
    }

    // Fills serialized fields, private ones too, as the engine does from the scene file.
    static void Set(object target, params object[] namesAndValues)
    {
        // Names and values alternate: Set(x, "a", 1, "b", 2) sets a to 1 and b to 2.
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            // A name that is not a field of the target's class, or is a private field of a base
            // class, gives null here and a NullReferenceException; a value of the wrong type makes
            // SetValue throw.
            target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, namesAndValues[i + 1]);
        }
    }

    static TextMesh Text(string name, Object parent, float x, float y) => Make(name, parent, x, y).AddComponent<TextMesh>();
    static AudioSource Sound(string name, Object parent) => Make(name, parent).AddComponent<AudioSource>();

    static SpriteRenderer Sprite(string name, Object parent, float x, float y, Color color)
    {
        var sprite = Make(name, parent, x, y).AddComponent<SpriteRenderer>();
        sprite.color = color;
        return sprite;
    }

    // A button that no field holds is named after the method it sends.
    static GameObject Button(string name, Component controller, string method, Object parent, float x, float y)
    {
        var button = Make(name, parent, x, y);
        button.AddComponent<Collider2D>();
        // ControllerOBJ gets the controller's GameObject, not the script itself, beside the method
        // name in MethodName.
        Set(button.AddComponent<JPUIButton>(), "ControllerOBJ", controller.gameObject, "MethodName", method);
        return button;
    }
}
