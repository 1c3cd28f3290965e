using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The scenes the scripts load, built in code in place of Unity scene files: the objects, the
/// components and the inspector values the scripts need. Art and sound are named placeholders.
/// </summary>
public static class Scenes
{
    public const int Ground = 8, PlayerLayer = 9, Angel = 10, Devil = 11;

    public static void Register()
    {
        Engine.Layers["Ground"] = Ground;
        Engine.Layers["Player"] = PlayerLayer;
        Engine.Layers["Angel"] = Angel;
        Engine.Layers["Devil"] = Devil;
        Engine.Register("menu", Menu);
        Engine.Register("HackATron_LeveL", Level);
        Engine.Register("BasicExample", () => Make("Cube").AddComponent<Renderer>().gameObject.AddComponent<BasicExample.BasicExample>());
    }

    private static void Menu()
    {
        var menu = Make("Menu").AddComponent<MenuController>();
        menu.StartButton = Make("Start").AddComponent<Button>();
        menu.ExitButton = Make("Exit").AddComponent<Button>();
        menu.CreditsButton = Make("Credits").AddComponent<Button>();
        menu.BackCreditsButton = Make("Back").AddComponent<Button>();
        menu.MenuAnimation = Animated("MenuPanel");
        menu.CreditsAnimation = Animated("CreditsPanel");
        menu.devilBgd = Make("DevilBackground").AddComponent<Image>();
        menu.angelBgd = Make("AngelBackground").AddComponent<Image>();
        menu.angelBgd.color = new Color(1, 1, 1, 0);
        Sounds();
        Make("Keeper").AddComponent<DontDestroyOnLoad>();
    }

    public static void Level()
    {
        var player = Make("Player", null, 0, 0, PlayerLayer);
        var body = player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "player" };
        player.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        var script = player.AddComponent<Player>();
        script.dust = Make("Dust", player.transform).AddComponent<ParticleSystem>();
        script.groundCheck = Check("GroundCheck", player, 0, -1);
        script.wallCheck = Check("WallCheck", player, 0.6f, 0);
        Make("Ground", null, 0, -1.5f, Ground).AddComponent<BoxCollider2D>().size = new Vector2(100, 1);
        Make("Wall", null, 10, 2, Ground).AddComponent<BoxCollider2D>().size = new Vector2(1, 6);

        var camera = Make("MainCamera", null, 0, 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraBehaviour>().target = player.transform;
        camera.AddComponent<BloomAndFlares>();
        camera.AddComponent<EffectCamera>();
        var twirl = camera.AddComponent<Twirl>();
        camera.AddComponent<Parallaxing>().backgrounds = new[] { Make("FarBackground", null, 0, 0, 0, 5).transform, Make("NearBackground", null, 0, 0, 0, 2).transform };

        var minions = Make("Minions").AddComponent<Minions>();
        for (int i = 1; i <= 3; i++)
        {
            var minion = Make("Minion" + i, minions.transform, 2 * i, 0);
            minion.tag = "Minion";
            minion.AddComponent<Rigidbody2D>();
            minion.AddComponent<SpriteRenderer>();
            minion.AddComponent<BoxCollider2D>();
            minion.AddComponent<CircleCollider2D>();
            var angel = minion.AddComponent<AngelMinion>();
            angel.AngelSprite = new Sprite { name = "angel" };
            angel.Particles = Make("AngelParticles", minion.transform).AddComponent<ParticleSystem>().gameObject;
            var devil = minion.AddComponent<DevilMinion>();
            devil.DevilSprite = new Sprite { name = "devil" };
            devil.Particles = Make("DevilParticles", minion.transform).AddComponent<ParticleSystem>().gameObject;
        }

        var logic = Make("GameLogic").AddComponent<GameLogic>();
        logic.FirstToPlay = ViewType.Devil;
        logic.DevilWorld.Add(Make("DevilPlatform", null, 4, 2));
        logic.AngelWorld.Add(Make("AngelPlatform", null, -4, 2));
        logic.twirl = twirl;
        logic.minionsScript = minions;
        Sounds();

        var portal = Make("Portal", null, 15, 0);
        var animation = portal.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "PortalSpin", length = 1 };
        Make("PortalRing", portal.transform);
        var controller = portal.AddComponent<PortalController>();
        controller.finalPortalObject = Make("PortalCenter", portal.transform, 0, 1);
        controller.acceptLayerMask = 1 << Angel | 1 << Devil;
        controller.maxAccpetedMinions = 2;
        controller.minions = minions;
        portal.AddComponent<CircleCollider2D>();

        Make("Counter").AddComponent<Text>().gameObject.AddComponent<MinionsCounter>();

        var door = Make("Door", null, 20, 1);
        var group = Make("SwitchGroup").AddComponent<SwitchGroup>();
        group.Event = new ExtendedEvent();
        group.Event.AddListener(() => door.SetActive(false));
        for (int i = 1; i <= 2; i++)
        {
            var button = Make("Switch" + i, group.transform, 16 + i, -1);
            button.AddComponent<SpriteRenderer>();
            var pressure = button.AddComponent<SwitchController>();
            pressure.layerMask = 1 << PlayerLayer | 1 << Angel | 1 << Devil;
            pressure.ActiveSprite = new Sprite { name = "switch_on" };
            pressure.InactiveSprite = new Sprite { name = "switch_off" };
            pressure.Event = new ExtendedEvent();
            group.Switches.Add(pressure);
        }

        Make("Ending", null, 30, 0).AddComponent<Ending>().layerMask = 1 << PlayerLayer;

        var box = Make("FloatingBox", null, -10, 5);
        box.AddComponent<BoxCollider2D>();
        box.AddComponent<FloatingScript>().bordersSize = new Vector2(4, 4);
        for (int i = 1; i <= 2; i++)
            Make("Floater" + i, box.transform, i - 1.5f, 0).AddComponent<Rigidbody2D>().gameObject.AddComponent<CircleCollider2D>();

        Make("Spinner", null, -6, 4).AddComponent<Rotate>().DegreesPerSecond = 90;
        Make("Follower", null, -1, 1).AddComponent<FollowPlayer>().Offset = new Vector3(-1, 1, 0);
    }

    /// <summary> AudioManager with its three sources and its clips. </summary>
    private static void Sounds()
    {
        var sounds = Make("AudioManager").AddComponent<AudioManager>();
        sounds.musicAngel = Make("MusicAngel", sounds.transform).AddComponent<AudioSource>();
        sounds.musicDevil = Make("MusicDevil", sounds.transform).AddComponent<AudioSource>();
        sounds.effects = Make("Effects", sounds.transform).AddComponent<AudioSource>();
        sounds.DevilChange = new AudioClip { name = "DevilChange" };
        sounds.AngelChange = new AudioClip { name = "AngelChange" };
        sounds.Jump = new AudioClip { name = "Jump" };
        sounds.AngelTheme = new AudioClip { name = "AngelTheme" };
        sounds.DevilTheme = new AudioClip { name = "DevilTheme" };
        sounds.Portal = new AudioClip { name = "Portal" };
        sounds.ButtonClick = new AudioClip { name = "ButtonClick" };
    }

    private static Animation Animated(string name)
    {
        var animation = Make(name).AddComponent<Animation>();
        animation.AddClip(new AnimationClip { name = "EnterAnimation", length = 1 }, "EnterAnimation");
        animation.AddClip(new AnimationClip { name = "ExitAnimation", length = 1 }, "ExitAnimation");
        return animation;
    }

    private static GroundCheck Check(string name, GameObject player, float x, float y)
    {
        var check = Make(name, player.transform, x, y).AddComponent<GroundCheck>();
        check.radius = 0.2f;
        check.layerMask = 1 << Ground;
        return check;
    }

    private static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, int layer = 0, float z = 0)
    {
        var made = new GameObject(name) { layer = layer };
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }
}
