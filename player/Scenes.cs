/*
 * Builds one scene into the engine's object list from a scene name and its arguments. Each case
 * makes objects with Add, gives them components and fills the components' fields with named
 * sprites, clips and references to other objects. The small helpers take an object and return it,
 * so they nest, as in Solid(Drawn(Add(...))). Build returns false for an unknown name or a wrong
 * argument count. Nothing here sends OnEnable or Start; those come when the engine runs its first
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// What each scene file would hold: its objects, components and field values. Sprites and clips
/// are blank placeholders with names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Player.Load prints this for an unknown scene. TEXT may be several words; NEXT and SEED are
    /// integers.
    /// </summary>
    public const string USAGE = "menu, story TEXT NEXT, cutscene NEXT, credits, fridge, wash, fight [SEED], pinata, kitchen, repair";

    public static bool Build(string[] args)
    {
        // With no arguments the empty string matches no case, so Build returns false.
        switch (args.Length > 0 ? args[0] : "")
        {
            case "menu":
                Add("MainMenu").AddComponent<MainMenuControl>();
                return true;
            case "story" when args.Length >= 3:
                // The last argument is the next scene and the words between are joined with single
                // spaces: "story Hello there 3" gives the text "Hello there" and the next scene 3;
                // with fewer than three arguments the case does not match and Build returns false.
                Story(string.Join(" ", args.Skip(1).Take(args.Length - 2)), int.Parse(args.Last()));
                return true;
            // Exactly one number must follow; other counts fall through to false.
            case "cutscene" when args.Length == 2:
                CutScene(int.Parse(args[1]));
                return true;
            case "credits":
                Add("EndCredits").AddComponent<EndCreditsControl>();
                return true;
            case "fridge":
                Fridge();
                return true;
            case "wash":
                Wash();
                return true;
            case "fight":
                if (args.Length > 1)
                {
                    // Seeds UnityEngine.Random before the fight is built; without a seed its
                    // current state is kept.
                    Random.InitState(int.Parse(args[1]));
                }
                Fight();
                return true;
            case "pinata":
                Pinata();
                return true;
            case "kitchen":
                Kitchen();
                return true;
            case "repair":
                Repair();
                return true;
        }
        return false;
    }

    static GameObject Add(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        // Every object starts at z 0; a null parent leaves it at the root.
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        // The object stays in the list but gets no Start or Update while inactive; it is returned
        // for nesting.
        go.SetActive(false);
        return go;
    }

    static Sprite Sprite(string name)
    {
        // Each call makes a new Sprite, so two calls with the same name give two distinct objects;
        // Hand's renderer sprite and its OpenHand field, for example, are not the same instance.
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Drawn(GameObject go, string sprite)
    {
        go.AddComponent<SpriteRenderer>().sprite = Sprite(sprite);
        return go;
    }

    static GameObject Solid(GameObject go, float width, float height)
    {
        // The box size is what clicks and overlaps test against.
        go.AddComponent<Collider2D>().size = new Vector2(width, height);
        return go;
    }

    /// <summary>
    /// Something the hand can pick up: tagged Grabbable, with a body and a collider.
    /// </summary>
    static GameObject Grabbable(GameObject go, string sprite)
    {
        go.tag = "Grabbable";
        // The collider is 1 by 1 whatever the sprite.
        Solid(Drawn(go, sprite), 1f, 1f);
        go.AddComponent<GrabbableObject>();
        go.AddComponent<Rigidbody2D>();
        return go;
    }

    static TextMeshProUGUI Text(string name, string text, float x = 0f, float y = 0f)
    {
        // Each label gets its own root object at the given position.
        TextMeshProUGUI label = Add(name, x, y).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static void MainCamera()
    {
        // Camera.main looks for this tag. Scenes without this camera (menu, story, cutscene,
        // credits, wash, fight, pinata) get no OnMouseDown, and Player.Point leaves the pointer
        // where it is.
        GameObject camera = Add("Main Camera");
        camera.tag = "MainCamera";
        // Placing the camera at z -10 puts it behind every object, which all sit at z 0; the
        // pointer maps to z 0 again in world space.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
    }

    static HandControl Hand(string name)
    {
        // The renderer starts on OpenHand.
        HandControl hand = Drawn(Add(name), "OpenHand").AddComponent<HandControl>();
        hand.OpenHand = Sprite("OpenHand");
        hand.CloseHand = Sprite("CloseHand");
        // The joint has no connected body here; the engine moves a body along with the hand only
        // once connectedBody is set.
        hand.gameObject.AddComponent<HingeJoint2D>();
        hand.gameObject.AddComponent<Rigidbody2D>();
        return hand;
    }

    static void Story(string text, int next)
    {
        GameObject story = Add("Story");
        story.AddComponent<TextMeshProUGUI>();
        AudioSource typing = story.AddComponent<AudioSource>();
        typing.clip = Clip("Typing");
        // The typing sound is already playing before the first frame.
        typing.Play();
        TextScroller scroller = story.AddComponent<TextScroller>();
        // The arrow is built hidden in the lower right.
        scroller.ContinueIndicator = Hidden(Drawn(Add("ContinueIndicator", 7f, -4f), "ContinueArrow"));
        scroller.TextToShow = text;
        scroller.NextLevelToShow = next;
    }

    static void CutScene(int next)
    {
        GameObject screen = Add("CutScene");
        VideoPlayer video = screen.AddComponent<VideoPlayer>();
        // A 3 s clip lasts 1200 frames at 0.0025 s each.
        video.clip = new VideoClip { name = "CutScene", length = 3.0 };
        video.Play();
        screen.AddComponent<CutSceneControl>().NextSceneToShow = next;
    }

    static void Fridge()
    {
        MainCamera();
        // A 2 by 4 box, so clicks anywhere on the fridge's height hit it.
        GameObject fridge = Solid(Drawn(Add("Fridge"), "ClosedFridge"), 2f, 4f);
        fridge.AddComponent<FridgeControl>().OpenFridge = Sprite("OpenFridge");
    }

    static void Wash()
    {
        GameObject sink = Add("Sink");
        sink.AddComponent<AudioSource>();
        WashPlate wash = sink.AddComponent<WashPlate>();
        wash.Crash = Clip("Crash");
        wash.Clink = Clip("Clink");
        wash.WashSound = Clip("WashSound");
        wash.ReverseClink = Clip("ReverseClink");
        // Listed in this order: index 0 is the empty hand and index 1 the hand with a plate.
        wash.sprites = new[] { Sprite("EmptyHand"), Sprite("HandWithPlate") };
        wash.leftHand = Drawn(Add("LeftHand", -5f, -3f), "EmptyHand");
        wash.rightHand = Drawn(Add("RightHand", -1f, -4f), "Sponge");

        wash.dirtyStack = Add("DirtyStack", -6f, 1f);
        wash.cleanStack = Add("CleanStack", 5f, 1f);
        List<GameObject> dirty = new List<GameObject>();
        List<GameObject> clean = new List<GameObject>();
        // Six plates per stack; plate i sits at y 0.2*i, from 0.2 to 1.2. The lists run bottom to
        // top, and every clean plate starts hidden.
        for (int i = 1; i <= 6; i++)
        {
            dirty.Add(Drawn(Add("DirtyPlate" + i, -6f, 0.2f * i, wash.dirtyStack), "DirtyPlate"));
            clean.Add(Hidden(Drawn(Add("CleanPlate" + i, 5f, 0.2f * i, wash.cleanStack), "CleanPlate")));
        }
        wash.dirtyStack.AddComponent<PlateStack>().plates = dirty;
        wash.cleanStack.AddComponent<PlateStack>().plates = clean;

        GameObject hints = Add("WDSAHints", 0f, 3f);
        wash.wdsa = hints.AddComponent<WDSAScript>();
        wash.wdsa.wdsa = new List<ButtonScript> { null, null, null, null };
        foreach (string key in new[] { "W", "D", "S", "A" })
        {
            // Each key's hint is a child of the hints object and starts on its Up sprite; its
            // sprite list holds Up at index 0 and Down at index 1.
            ButtonScript button = Drawn(Add(key + "Hint", 0f, 3f, hints), key + "Up").AddComponent<ButtonScript>();
            button.sprites = new List<Sprite> { Sprite(key + "Up"), Sprite(key + "Down") };
        }
        // In order: the Q prompt, the whole W/D/S/A hint group, and the E prompt, which starts
        // hidden.
        wash.buttons = new[] { Drawn(Add("QPrompt", 0f, 3f), "Q"), hints, Hidden(Drawn(Add("EPrompt", 0f, 3f), "E")) };
        // The bubble effect starts on a hidden object.
        wash.particles = Hidden(Add("Bubbles", -2f, -3f)).AddComponent<ParticleSystem>();
    }

    static RPGHealthBar Bar(string name, float x, float y)
    {
        RPGHealthBar bar = Add(name, x, y).AddComponent<RPGHealthBar>();
        // The slider is a separate root object at the origin; a value of 1 starts the bar full.
        bar.fill = Add(name + "Slider").AddComponent<Slider>();
        bar.fill.value = 1f;
        // The bar's transform is the slider's own.
        bar.bar = bar.fill.transform;
        return bar;
    }

    static void Fight()
    {
        GameObject music = Add("Music");
        AudioSource musicSource = music.AddComponent<AudioSource>();
        musicSource.clip = Clip("BattleTheme");
        // The battle theme plays from the moment the scene is built; effects get a separate
        // source.
        musicSource.Play();

        RPGLevelManager level = Add("LevelManager").AddComponent<RPGLevelManager>();
        level.audioSource = musicSource;
        level.effectSource = Add("Effects").AddComponent<AudioSource>();
        level.DragonStare = Clip("DragonStare");
        level.DragonRoar = Clip("DragonRoar");
        level.PlayerAttack = Clip("PlayerAttack");
        level.PlayerFireball = Clip("PlayerFireball");
        level.HealAudio = Clip("HealAudio");
        level.DragonBreath = Clip("DragonBreath");
        level.dragonBar = Bar("DragonBar", 3f, 4f);
        level.pgHPBar = Bar("PlayerHPBar", -6f, -2f);
        level.pgMPBar = Bar("PlayerMPBar", -6f, -3f);
        level.text = Text("Message", "", 0f, -1f);
        level.hp = Text("HPLabel", "", -8f, -2f);
        level.mp = Text("MPLabel", "", -8f, -3f);
        level.EnemyFrontEndObject = Drawn(Add("Dragon", 3f, 2f), "Dragon");
        // Nine messages: four for the player's moves, then five for the dragon. Each one that
        // states an amount holds a $.
        level.texts = new[]
        {
            "You hit the dragon for $ damage!",
            "You raise your shield.",
            "Your fireball burns the dragon for $ damage!",
            "You heal $ HP.",
            "The dragon stares at you.",
            "The dragon bites you for $ damage!",
            "The dragon breathes a firebolt for $ damage!",
            "The dragon takes a deep breath...",
            "The dragon's charge hits you for $ damage!"
        };

        // A 2 by 2 menu: ATK and DEF on the upper row, FRB and HEL on the lower one, each with a
        // cursor image to its left and a text label.
        level.PlayerFrontEndObject = Add("PlayerMenu", 0f, -4f);
        PlayerRPGInput input = level.PlayerFrontEndObject.AddComponent<PlayerRPGInput>();
        input.AtkCursor = Add("AtkCursor", -1f, -3.5f).AddComponent<Image>();
        input.DefCursor = Add("DefCursor", 1f, -3.5f).AddComponent<Image>();
        input.FrbCursor = Add("FrbCursor", -1f, -4.5f).AddComponent<Image>();
        input.HelCursor = Add("HelCursor", 1f, -4.5f).AddComponent<Image>();
        input.IMG_ATK = Text("ATK", "ATK", -0.5f, -3.5f);
        input.IMG_DEF = Text("DEF", "DEF", 1.5f, -3.5f);
        input.IMG_FRB = Text("FRB", "FRB", -0.5f, -4.5f);
        input.IMG_HEL = Text("HEL", "HEL", 1.5f, -4.5f);
    }

    static void Pinata()
    {
        GameObject cursor = Solid(Drawn(Add("Cursor"), "Cursor"), 0.5f, 0.5f);
        cursor.AddComponent<AudioSource>();
        PinataCursorMovement movement = cursor.AddComponent<PinataCursorMovement>();
        // The tick is a prefab outside the object list, so it gets no frames or clicks itself;
        // only copies made from it join the scene.
        movement.tick = Solid(Drawn(EngineLoop.Prefab("Tick"), "Tick"), 0.5f, 0.5f);
        movement.Path1 = Drawn(Add("Path1"), "LinePath");
        movement.Path2 = Drawn(Add("Path2"), "HalfCirclePath");
        movement.Path3 = Drawn(Add("Path3"), "ArcPath");
        // The life label starts at "X5".
        movement.LifeText = Text("LifeText", "X5", -7f, 4f);
        movement.Hit = Clip("Hit");
        movement.Miss = Clip("Miss");
    }

    static void Kitchen()
    {
        MainCamera();
        MammtControl mammt = Add("Mammt").AddComponent<MammtControl>();

        // Each ingredient has a clickable whole form and a grabbable form at the same spot.
        mammt.unchoppedOnion = Solid(Drawn(Add("Onion", -6f, 2f), "Onion"), 1.5f, 1.5f);
        ChoppableOnion onion = mammt.unchoppedOnion.AddComponent<ChoppableOnion>();
        onion.Chop1 = Sprite("OnionChop1");
        onion.Chop2 = Sprite("OnionChop2");
        mammt.choppedOnion = Grabbable(Add("ChoppedOnion", -6f, 2f), "ChoppedOnion");
        mammt.choppedOnion.AddComponent<ChoppedOnion>();

        mammt.olive = Grabbable(Add("Olive", -3f, 2f), "Olive");
        ChoppableOlive olive = mammt.olive.AddComponent<ChoppableOlive>();
        olive.Chop1 = Sprite("OliveChop1");
        olive.Chop2 = Sprite("OliveChop2");
        olive.Chop3 = Sprite("OliveChop3");
        olive.Chop4 = Sprite("OliveChop4");
        // Unlike the onion, which uses two objects, the olive carries both the chop and chopped
        // components on one object.
        mammt.olive.AddComponent<ChoppedOlive>();

        mammt.tunaCan = Solid(Drawn(Add("TunaCan", 0f, 2f), "TunaCanClosed"), 1.5f, 1.5f);
        mammt.tunaCan.AddComponent<OpenableTuna>().open = Sprite("TunaCanOpen");
        // The raw tuna starts hidden at the can's position.
        mammt.rawTuna = Hidden(Grabbable(Add("RawTuna", 0f, 2f), "RawTuna"));
        RawTuna tuna = mammt.rawTuna.AddComponent<RawTuna>();
        // This is the can's renderer, so RawTuna can change how the can looks.
        tuna.tunaCan = mammt.tunaCan.GetComponent<SpriteRenderer>();
        tuna.tunaCanVoid = Sprite("TunaCanEmpty");
        tuna.tunaCanPlain = Sprite("TunaCanFull");
        tuna.mctl = mammt;

        mammt.pasta = Solid(Drawn(Add("Pasta", 3f, 2f), "PastaBox"), 1.5f, 1.5f);
        mammt.pasta.AddComponent<OpenableSpaghet>();
        mammt.freeSpaghet = Grabbable(Add("Spaghetti", 3f, 2f), "Spaghetti");
        mammt.freeSpaghet.AddComponent<OpenedPasta>();

        mammt.pentola = Solid(Drawn(Add("Pot", 4f, -2.5f), "Pot"), 2f, 2f);
        mammt.pentola.tag = "Pentola";
        // The cooked pasta is a child of the pot, so it shows and hides with the pot.
        mammt.pentola.AddComponent<PentolaController>().pasta = Drawn(Add("PotPasta", 4f, -2.5f, mammt.pentola), "CookedPasta");
        mammt.boilingWater = Sprite("PotBoiling");
        mammt.Arrow = Solid(Drawn(Add("Arrow", 7f, -4f), "Arrow"), 1f, 1f);
        mammt.Arrow.AddComponent<ArrowControl>();
        mammt.Hand = Hand("Hand").gameObject;

        GameObject pan = Solid(Drawn(Add("Pan", -3f, -2.5f), "Pan"), 2.5f, 1.5f);
        pan.tag = "Pan";
        PanController cooking = pan.AddComponent<PanController>();
        // The three fillings are children of the pan, set at x offsets -0.5, 0 and +0.5 from it.
        cooking.Onions = Drawn(Add("PanOnions", -3.5f, -2.5f, pan), "CookingOnions");
        cooking.Olives = Drawn(Add("PanOlives", -3f, -2.5f, pan), "CookingOlives");
        cooking.Tuna = Drawn(Add("PanTuna", -2.5f, -2.5f, pan), "CookingTuna");
    }

    /// <summary>
    /// A new part, hidden and off the machine.
    /// </summary>
    static GameObject NewPart(string name, float y)
    {
        return Hidden(Grabbable(Add(name, -6f, y), name));
    }

    static void Repair()
    {
        MainCamera();
        // The 6 by 6 collider covers the machine. The backgrounds list holds Machine0 to Machine3
        // in order, and Machine0 is the first one drawn.
        GameObject background = Solid(Drawn(Add("Background"), "Machine0"), 6f, 6f);
        BackgroundManager manager = background.AddComponent<BackgroundManager>();
        manager.backgrounds = new List<Sprite> { Sprite("Machine0"), Sprite("Machine1"), Sprite("Machine2"), Sprite("Machine3") };

        manager.tappo = Grabbable(Add("Cap", 0f, 1f), "Cap");
        manager.tappo.AddComponent<GrabbedTappo>();
        // The bad bolt and bad screw start hidden, under the cap's column.
        manager.badBolt = Hidden(Grabbable(Add("BadBolt", 0f, 0f), "BadBolt"));
        manager.badBolt.AddComponent<GrabbedBolt>();
        manager.badScrew = Hidden(Grabbable(Add("BadScrew", 0f, -1f), "BadScrew"));
        manager.badScrew.AddComponent<GrabbedScrew>();
        // Both reflex pieces sit 0.5 to the right of the matching bad part.
        manager.reflexBolt = Hidden(Drawn(Add("ReflexBolt", 0.5f, 0f), "ReflexBolt"));
        manager.reflexScrew = Hidden(Drawn(Add("ReflexScrew", 0.5f, -1f), "ReflexScrew"));
        manager.upGoodScrew = Hidden(Drawn(Add("FittedScrew", 0f, -1f), "FittedScrew"));

        manager.goodScrew = NewPart("NewScrew", 3f);
        GrabbedNewScrew screw = manager.goodScrew.AddComponent<GrabbedNewScrew>();
        // For each new part, sprite1 is the held look and sprite2 the resting look.
        screw.sprite1 = Sprite("NewScrewHeld");
        screw.sprite2 = Sprite("NewScrew");
        manager.goodBolt = NewPart("NewBolt", 0f);
        GrabbedNewBolt bolt = manager.goodBolt.AddComponent<GrabbedNewBolt>();
        bolt.sprite1 = Sprite("NewBoltHeld");
        bolt.sprite2 = Sprite("NewBolt");
        manager.goodTappo = NewPart("GoodCap", -3f);
        GrabbedGoodTappo cap = manager.goodTappo.AddComponent<GrabbedGoodTappo>();
        cap.sprite1 = Sprite("GoodCapHeld");
        cap.sprite2 = Sprite("GoodCap");
        manager.secondSprite = Sprite("FittedScrewAndBolt");
        manager.thirdSprite = Sprite("FittedAll");
        manager.hand = Hand("Hand").gameObject;
    }
}
