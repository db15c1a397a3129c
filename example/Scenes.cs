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
        Engine.Register("menu", Menu);
        Engine.Register("gameplay", game == "swing" ? Swing : Runner);
        Engine.Load(game == "swing" ? "gameplay" : "menu");
    }

    static void Menu()
    {
        var login = Make("Login").AddComponent<Login>();
        Set(login, "bestScore", Text("bestScore", login, 0, 3), "gameplayeds", Text("gameplayeds", login, 0, 2));
        Button("Play", login, "Play", login, 0, 0);
        Button("LeaderBoard", login, "LeaderBoard", login, -2, -2);
        Button("AchievementsShow", login, "AchievementsShow", login, 2, -2);
        Plugin();
    }

    static void Runner()
    {
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.char1_prefab = Figure("char1_prefab", true, Color.red);
        manager.char2_prefab = Figure("char2_prefab", false, Blue);
        manager.boom_do = Prefab(Sprite("boom_do", null, 0, 0, Color.red));
        manager.boom_xanh = Prefab(Sprite("boom_xanh", null, 0, 0, Blue));
        manager.createPos1 = Make("createPos1", null, -6, -2).transform;
        manager.createPos2 = Make("createPos2", null, 6, -2).transform;

        var ui = Make("GameUI").AddComponent<GameUI>();
        var score = Make("scoreText", ui, 0, 5).AddComponent<BWScore>();
        score.nums = new BWNum[4];
        // Made from the left, so that show lists the digits in reading order; nums[0] is the ones digit.
        for (int i = 3; i >= 0; i--)
        {
            score.nums[i] = Make("nums[" + i + "]", score, -0.6f * i).AddComponent<BWNum>();
            var characters = new SpriteRenderer[10];
            for (int d = 0; d < 10; d++)
            {
                characters[d] = Sprite("characters[" + d + "]", score.nums[i], 0, 0, Color.white);
            }
            Set(score.nums[i], "characters", characters);
        }
        score.scaleL1 = score.scaleL2 = score.scaleL3 = score.scaleL4 = Vector3.one;
        score.offset = 0.3f;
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
        var figure = Sprite(name, null, 0, 0, color);
        figure.gameObject.AddComponent<Collider2D>();
        figure.gameObject.AddComponent<MoveConst>();
        figure.gameObject.AddComponent<CharacterController>().isDo = isDo;
        return Prefab(figure);
    }

    static void Swing()
    {
    }

    static void Plugin()
    {
        var plugin = Make("TorritiaNativeAndroidPlugin").AddComponent<TorritiaNativeAndroidPlugin>();
        plugin.showbuttnHideAdmobDelayTime = 2;
        plugin.autoHideAdmobTime = 10;
        plugin.admobButtonStyle = new GUIStyle();
    }

    static GameObject Make(string name, Component parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static Transform Prefab(Component part)
    {
        Engine.Prefab(part.gameObject);
        return part.transform;
    }

    // Fills serialized fields, private ones too, as the engine does from the scene file.
    static void Set(object target, params object[] namesAndValues)
    {
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, namesAndValues[i + 1]);
        }
    }

    static TextMesh Text(string name, Component parent, float x, float y) => Make(name, parent, x, y).AddComponent<TextMesh>();
    static AudioSource Sound(string name, Component parent) => Make(name, parent).AddComponent<AudioSource>();

    static SpriteRenderer Sprite(string name, Component parent, float x, float y, Color color)
    {
        var sprite = Make(name, parent, x, y).AddComponent<SpriteRenderer>();
        sprite.color = color;
        return sprite;
    }

    // A button that no field holds is named after the method it sends.
    static GameObject Button(string name, Component controller, string method, Component parent, float x, float y)
    {
        var button = Make(name, parent, x, y);
        button.AddComponent<Collider2D>();
        Set(button.AddComponent<JPUIButton>(), "ControllerOBJ", controller.gameObject, "MethodName", method);
        return button;
    }
}
