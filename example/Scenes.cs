// The host's part of the scenes: builds in code what the Unity scenes would hold (named objects,
// the scripts on them, their serialized fields, the buttons' OnClick lists) with placeholder assets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cinemachine;
using com.zibra.common.SDFObjects;
using com.zibra.liquid.DataStructures;
using com.zibra.liquid.Manipulators;
using com.zibra.smoke_and_fire.Manipulators;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code: it creates named objects, adds scripts and fills their serialized
/// fields through Set. Button clicks are wired as listeners that look up their target script with
/// GetComponent when clicked, so objects can be created before the scripts they call are added.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keyed by name, so every request for a name returns one instance. A sprite put on a button's
    /// Image and the sprite of the same name handed to a script field are then the same object.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

    // A device's faceplate: the open and dicht buttons and the ON and OFF labels.
    class Faceplate
    {
        /// <summary>
        /// Filled by Device; Set spreads a faceplate into the field pairs of FaceplateFields.
        /// </summary>
        public Button open, dicht;
        public Image on, off;
    }

    public static void Register()
    {
        // Build index 0 gets the hall with tutorial true and index 1 with tutorial false. Each
        // index is registered with a builder that runs when loaded, not with ready objects, but
        // the sprite and material caches are static and keep their instances across loads.
        SceneManager.Register(0, () => Hall(true));
        SceneManager.Register(1, () => Hall(false));
        SceneManager.Register(2, EndScreen);
    }

    /// <summary>
    /// On a miss, creates the sprite and stores it; the assignment expression returns the new
    /// sprite.
    /// </summary>
    static Sprite Sprite(string name) => sprites.TryGetValue(name, out Sprite s) ? s : sprites[name] = new Sprite { name = name };
    static Material Material(string name) => materials.TryGetValue(name, out Material m) ? m : materials[name] = new Material { name = name };
    /// <summary>
    /// Not cached: every call makes a new clip.
    /// </summary>
    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    /// <summary>
    /// A null parent leaves the object at the root. Its active state is set after parenting, and
    /// objects are active by default.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    /// <summary>Fills serialized fields by name, private ones too, as the scene loader does; a faceplate or an object[] adds its pairs.</summary>
    static T Set<T>(T script, params object[] fields)
    {
        // Flattens the arguments: a Faceplate expands into its pairs, and a value whose type is
        // exactly object[] is spread. Anything else stays one item, so arrays such as a Color[] or
        // the Messages[] are passed whole as a field value.
        var pairs = fields.SelectMany(f => f is Faceplate p ? FaceplateFields(p) : f.GetType() == typeof(object[]) ? (object[])f : new[] { f }).ToArray();
        // Even positions hold field names and odd ones the values. NonPublic lets GetField reach
        // private serialized fields on the script's runtime type.
        for (int i = 0; i < pairs.Length; i += 2)
            script.GetType().GetField((string)pairs[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, pairs[i + 1]);
        return script;
    }

    /// <summary>
    /// The sprite fields come from the cache, so each faceplate receives the same instances that
    /// Device puts on its buttons and labels.
    /// </summary>
    static object[] FaceplateFields(Faceplate p) => new object[]
    {
        "knop_open", p.open, "image_aan", p.on, "image_uit", p.off, "sprite_open", Sprite("open"),
        "sprite_ON_aan", Sprite("ON_aan"), "sprite_ON_uit", Sprite("ON_uit"), "sprite_OFF_aan", Sprite("OFF_aan"), "sprite_OFF_uit", Sprite("OFF_uit"),
    };

    /// <summary>
    /// The sprite may be null, for plain buttons. Each action is added as a click listener on the
    /// new Button.
    /// </summary>
    static Button Button(string name, GameObject parent, Sprite sprite, params UnityAction[] onClick)
    {
        var o = Obj(name, parent);
        o.AddComponent<Image>().sprite = sprite;
        var button = o.AddComponent<Button>();
        foreach (UnityAction a in onClick) button.onClick.AddListener(a);
        return button;
    }

    static Image Label(string name, GameObject parent, string sprite)
    {
        var image = Add<Image>(name, parent);
        image.sprite = Sprite(sprite);
        return image;
    }

    /// <summary>Open puts sprite_open on the open button's image, dicht another sprite; then each calls the handler.</summary>
    static Faceplate Device(string device, GameObject parent, bool on, Action handler, Action alsoOnOpen = null)
    {
        var p = new Faceplate();
        // The lambdas capture p and read p.open only when clicked, after it is set. The open
        // button starts with the open sprite when on and open_uit when off; a click shows open,
        // calls the handler, then alsoOnOpen if given.
        p.open = Button(device + "Open", parent, Sprite(on ? "open" : "open_uit"), () => { p.open.GetComponent<Image>().sprite = Sprite("open"); handler(); alsoOnOpen?.Invoke(); });
        // Dicht resets the open button to open_uit and calls the same handler as open, so that
        // handler runs for both buttons.
        p.dicht = Button(device + "Dicht", parent, Sprite("dicht"), () => { p.open.GetComponent<Image>().sprite = Sprite("open_uit"); handler(); });
        // The labels start ON_aan and OFF_uit when on, and ON_uit and OFF_aan when off.
        p.on = Label(device + "ON", parent, on ? "ON_aan" : "ON_uit");
        p.off = Label(device + "OFF", parent, on ? "OFF_uit" : "OFF_aan");
        return p;
    }

    /// <summary>A hand button shows the hand sprite once clicked.</summary>
    static Button Hand(string name, GameObject parent)
    {
        // Declared before the call so the listener can capture the variable; it is assigned before
        // any click can happen.
        Button hand = null;
        return hand = Button(name, parent, Sprite("auto"), () => hand.GetComponent<Image>().sprite = Sprite("hand"));
    }

    /// <summary>
    /// The button has no sprite; a click sets the target's active state to show.
    /// </summary>
    static Button Toggle(string name, GameObject parent, GameObject target, bool show) => Button(name, parent, null, () => target.SetActive(show));

    static TextMeshProUGUI Text(string name, GameObject parent = null, string text = "")
    {
        var t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>Block B has lines "B.L"; the counts are those the scripts index.</summary>
    static Messages[] Blocks()
    {
        // Makes 25 blocks of one line each before the overrides below. Block 1 thus gets 12 lines,
        // "1.0" to "1.11", while block 0 keeps its single line "0.0".
        var lines = Enumerable.Repeat(1, 25).ToArray();
        lines[1] = 12; lines[9] = 9; lines[10] = 10; lines[11] = 8; lines[12] = 6; lines[13] = 3;
        lines[14] = lines[15] = lines[16] = lines[18] = 2;
        // Block b, line l reads "b.l", so printed dialogue shows which block and line a script
        // picked.
        return lines.Select((n, b) => new Messages { message = Enumerable.Range(0, n).Select(l => b + "." + l).ToArray() }).ToArray();
    }

    static Color[] Colours() => new[] { new Color(0.2f, 0.4f, 1f), new Color(0.6f, 0.2f, 0.8f), new Color(1f, 0.2f, 0.1f) };

    /// <summary>Build index 0, the tutorial hall, or 1, the level-1 hall: the same installation.</summary>
    static void Hall(bool tutorial)
    {
        // Dialogue
        var bar = Obj("DialoogBalk", null, false);
        var text = Text("DialoogTekst", bar);
        // Starts null because the Verder listener captures this variable; it holds the real
        // manager once Set returns, before any click.
        DialogueManager manager = null;
        var next = Button("Verder", bar, null, () => manager.ButtonNextClick());
        var circle = Obj("Cirkel", null, false);
        // The dialogue bar, the Cirkel object and the Verder button's object go to
        // DialogueManager, together with the text and the blocks.
        manager = Set(Add<DialogueManager>("DialogueManager"), "dialoogBalk", bar, "nextButton", next.gameObject, "cirkel", circle, "messages", Blocks(), "textComponent", text);

        // Tasks, warning and player
        var taskList = Obj("Takenlijst", null, false);
        // The close button sits inside the task list and hides it; the clipboard button at the
        // root shows it.
        Toggle("TakenlijstSluiten", taskList, taskList, false);
        var clipboard = Toggle("Takenclipbord", null, taskList, true).gameObject;
        // The clipboard shows only in the level-1 hall.
        clipboard.SetActive(!tutorial);
        var warning = Obj("WaarschuwingDrainklep", null, false);
        // The OK button sits inside the warning and hides it; the warning is handed to
        // VulReactorScript and the tutorial triggers.
        Toggle("WaarschuwingOk", warning, warning, false);
        var player = Obj("Speler");
        player.AddComponent<BoxCollider>();
        // The head is the transform of a Hoofd child of the player. The movement text starts as
        // "Tab: rondkijken", and the speeds are 3 walking and 6 running.
        Set(player.AddComponent<PlayerController>(), "Takenlijst", taskList, "bewegingTekst", Text("BewegingTekst", null, "Tab: rondkijken"),
            "rb", player.AddComponent<Rigidbody>(), "head", Obj("Hoofd", player).transform, "walkSpeed", 3f, "runSpeed", 6f);
        Add<Camera>("MainCamera");
        var vcam1 = Add<CinemachineVirtualCamera>("Vcam1");
        // Vcam1 starts above Vcam2, priority 1 against 0. SwitchCamera receives both cameras, an
        // action built from KeyCode.C, and the player.
        vcam1.Priority = 1;
        var vcam2 = Add<CinemachineVirtualCamera>("Vcam2");
        vcam2.Priority = 0;
        var switchCamera = Set(Add<SwitchCamera>("CameraWissel"), "action", new InputAction(KeyCode.C), "vcam1", vcam1, "vcam2", vcam2, "player", player);
        // This one Roerder object is shared by RoerderRegelaarScript and KillerKlepRegelaarScript.
        var stirrer = Obj("Roerder");

        // Faceplates that the tutorial opens and closes
        var drainPanel = Obj("DrainklepPaneel", null, false);
        Toggle("DrainklepTonen", null, drainPanel, true);
        Toggle("DrainklepSluiten", drainPanel, drainPanel, false);
        var drainHand = Hand("DrainHand", drainPanel);
        var valvePanel = Obj("Regelklep2Paneel", null, false);
        Toggle("Regelklep2Tonen", null, valvePanel, true);
        Toggle("Regelklep2Sluiten", valvePanel, valvePanel, false);
        var valveInput = Add<InputField>("InputRegelklep2", valvePanel);

        // Liquids: the emitters and voids under one parent are one liquid
        var reactor = Obj("Reactorvloeistof");
        var emitterReactor = Add<ZibraLiquidEmitter>("EmitterReactor", reactor);
        var voidReactor = Add<ZibraLiquidVoid>("VoidReactor", reactor);
        var reactorMaterial = reactor.AddComponent<ZibraLiquidMaterialParameters>();
        var solver = reactor.AddComponent<ZibraLiquidSolverParameters>();
        var left = Obj("VloeistofLinks");
        var emitterLeftTank = Add<ZibraLiquidEmitter>("EmitterLinkerklep", left);
        var voidLeft = Add<ZibraLiquidVoid>("VoidLinks", left);
        var liquidB = Obj("VloeistofB");
        var emitterRightTank = Add<ZibraLiquidEmitter>("EmitterRechterklep", liquidB);
        var voidRight = Add<ZibraLiquidVoid>("VoidRechts", liquidB);
        var liquidA = Obj("VloeistofA", null, false);
        var emitterA = Add<ZibraLiquidEmitter>("EmitterA", liquidA);
        var emitterInflow = Add<ZibraLiquidEmitter>("EmitterReactievat", liquidA);
        var voidInflow = Add<ZibraLiquidVoid>("VoidReactievat", liquidA);
        var liquidC3 = Obj("VloeistofC3", null, false);
        var emitterRight = Add<ZibraLiquidEmitter>("EmitterRechts", liquidC3);
        var emitterInflow2 = Add<ZibraLiquidEmitter>("EmitterReactievat2", liquidC3);
        var liquidD1 = Obj("VloeistofD1", null, false);
        var emitterD1 = Add<ZibraLiquidEmitter>("EmitterD1", liquidD1);
        var voidD1 = Add<ZibraLiquidVoid>("VoidD1", liquidD1);
        var liquidD2 = Obj("VloeistofD2", null, false);
        var emitterD2 = Add<ZibraLiquidEmitter>("EmitterD2", liquidD2);
        var voidD2 = Add<ZibraLiquidVoid>("VoidD2", liquidD2);
        var liquidE1 = Obj("VloeistofE1", null, false);
        var liquidE2 = Obj("VloeistofE2", null, false);

        // Controllers with their faceplates
        var drainObject = Obj("DrainKlepRegelaar");
        var pumpObject = Obj("Rondpomp");
        var valveObject = Obj("BodemKlepRegelaar");
        var fillObject = Obj("VulReactor");
        var killerObject = Obj("KillerKlepRegelaar");
        var stirrerObject = Obj("RoerderRegelaar");
        // Only the drain faceplate starts on and sits in its panel. Its open button also calls
        // KlikDrianAan after the handler, while the other four faceplates start off at the root.
        var drain = Device("Drain", drainPanel, true, () => drainObject.GetComponent<DrainKlepRegelaarScript>().DrainKlepAanzetten(), () => drainObject.GetComponent<DrainklepKlik>().KlikDrianAan());
        var stirring = Device("Roerder", null, false, () => stirrerObject.GetComponent<RoerderRegelaarScript>().RoerderAanzetten());
        var valve = Device("Bodemklep", null, false, () => valveObject.GetComponent<BodemKlepRegelaarScript>().BodemKlepAanzetten());
        var pump = Device("Rondpomp", null, false, () => pumpObject.GetComponent<RondpompScript>().RondpompAanzetten());
        var killing = Device("Killer", null, false, () => killerObject.GetComponent<KillerKlepRegelaarScript>().Killen());
        // This shared list of pairs goes to the drain, bottom valve and pump scripts, so all three
        // hold the same D1 and D2 objects.
        object[] pipes = { "VloeistofD1", liquidD1, "VloeistofD2", liquidD2, "emitterD1", emitterD1, "emitterD2", emitterD2, "voidD1", voidD1, "voidD2", voidD2 };

        // The reactor's emitter and void are passed here as emitterC1 and voidC1.
        Set(drainObject.AddComponent<DrainKlepRegelaarScript>(), drain, pipes, "vulreactor", fillObject, "voidC1", voidReactor, "emitterC1", emitterReactor);
        // Here the field named sprite_open gets the open_uit sprite, and sprite_open_drain gets
        // the open sprite.
        Set(drainObject.AddComponent<DrainklepKlik>(), "knop_open_drain", drain.open, "knop_open_bodem", valve.open, "knop_open_rondpomp", pump.open,
            "knop_dicht_bodem", valve.dicht, "knop_dicht_rondpomp", pump.dicht, "image_aan_bodem", valve.on, "image_uit_bodem", valve.off,
            "image_aan_rondpomp", pump.on, "image_uit_rondpomp", pump.off, "image_open_bodem", valve.open.GetComponent<Image>(),
            "image_dicht_bodem", valve.dicht.GetComponent<Image>(), "image_open_rondpomp", pump.open.GetComponent<Image>(),
            "image_dicht_rondpomp", pump.dicht.GetComponent<Image>(), "sprite_open_drain", Sprite("open"), "sprite_open", Sprite("open_uit"),
            "sprite_dicht", Sprite("dicht"), "sprite_ON_aan", Sprite("ON_aan"), "sprite_ON_uit", Sprite("ON_uit"), "sprite_OFF_aan", Sprite("OFF_aan"), "sprite_OFF_uit", Sprite("OFF_uit"));
        // The same looping source is VulReactorScript's audioSourceWater and AudioScriptWater's
        // audioSourceWaterVullen.
        var fillSound = Source("WaterVullen");
        // The warning clip is 1.5 long; every other clip made with Clip or Source has its own
        // length.
        var fill = Set(fillObject.AddComponent<VulReactorScript>(), "waarschuwingAudio", Clip("waarschuwing", 1.5f), "emitterReactor", emitterReactor,
            "voidReactor", voidReactor, "drainklep", drainObject, "waarschuwingDrainklep", warning, "player", player, "audioSourceWater", fillSound);
        // The field named voids gets one ZibraLiquidVoid, the void of the same liquid as the
        // emitter.
        var leftValve = Set(Add<LinkerKlepRegelaarScript>("LinkerKlepRegelaar"), "emitter", emitterLeftTank, "voids", voidLeft);
        var rightValve = Set(Add<RechterKlepRegelaar>("RechterKlepRegelaar"), "emitter", emitterRightTank, "voids", voidRight);
        Set(stirrerObject.AddComponent<RoerderRegelaarScript>(), stirring, "roerder", stirrer, "killerobject", killerObject);
        object[] circuit = { "emitterReactor", emitterReactor, "voidReactor", voidReactor, "drainKlep", drainObject };
        // The bottom valve and the pump share the circuit pairs and refer to each other through
        // rondPomp and bodemKlep.
        Set(valveObject.AddComponent<BodemKlepRegelaarScript>(), valve, pipes, circuit, "rondPomp", pumpObject);
        Set(pumpObject.AddComponent<RondpompScript>(), pump, pipes, circuit, "bodemKlep", valveObject, "vulreactor", fillObject);
        var cooler = Obj("KoelerRegelaar");
        var coolerInput = Add<InputField>("InputKoeler");
        // KoelerIn is created under VloeistofE1 and KoelerUit under VloeistofE2, so each is
        // grouped with its liquid. SP, OUT and the set-point input are InputFields, and
        // KoelerBevestigen and KoelerAan call the script's methods when clicked.
        Set(cooler.AddComponent<KoelerRegelaarScript>(), "VloeistofE1", liquidE1, "VloeistofE2", liquidE2, "koelerIn", Add<ZibraLiquidEmitter>("KoelerIn", liquidE1),
            "koelerUit", Add<ZibraLiquidEmitter>("KoelerUit", liquidE2), "knop_hand", Hand("KoelerHand", null), "inputKoeler", coolerInput,
            "spTekst", Add<InputField>("KoelerSP"), "outTekst", Add<InputField>("KoelerOUT"), "image_hand", Sprite("hand"));
        Button("KoelerBevestigen", null, null, () => cooler.GetComponent<KoelerRegelaarScript>().BevestigingKlik());
        Button("KoelerAan", null, null, () => cooler.GetComponent<KoelerRegelaarScript>().KoelerAan());
        var dosing = Obj("Dosering");
        // The void passed as voidLinks is VoidLinks, the same void the left valve gets. materialB
        // is the reactor's material, materialC is new on VloeistofLinks, and the three colours go
        // to colors.
        Set(dosing.AddComponent<DoseringScript>(), "VloeistofA", liquidA, "emitterLinks", emitterA, "voidLinks", voidLeft, "emitterReactievat", emitterInflow,
            "voidReactievat", voidInflow, "knop_hand", Hand("DoseringHand", null), "inputKlep1", Add<InputField>("InputDosering"),
            "spTekst", Add<InputField>("DoseringSP"), "outTekst", Add<InputField>("DoseringOUT"), "image_hand", Sprite("hand"),
            "materialA", liquidA.AddComponent<ZibraLiquidMaterialParameters>(), "materialB", reactorMaterial,
            "materialC", left.AddComponent<ZibraLiquidMaterialParameters>(), "colors", Colours(), "time", 1f);
        Button("DoseringBevestigen", null, null, () => dosing.GetComponent<DoseringScript>().BevestigingKlik());
        Button("Doseren", null, null, () => dosing.GetComponent<DoseringScript>().Doseren());
        // The killer gets the reactor's material and solver parameters, and a two-colour array as
        // colors.
        Set(killerObject.AddComponent<KillerKlepRegelaarScript>(), killing, "VloeistofB", liquidB, "VloeistofC3", liquidC3, "voidRechts", voidRight,
            "voidReactievat", voidInflow, "voidD1", voidD1, "voidD2", voidD2, "emitterRechts", emitterRight, "emitterReactievat1", emitterInflow,
            "emitterReactievat2", emitterInflow2, "emitterD1", emitterD1, "emitterD2", emitterD2, "roerder", stirrer, "material", reactorMaterial,
            "parameters", solver, "colors", new[] { new Color(1f, 0.2f, 0.1f), new Color(0.3f, 0.8f, 0.3f) }, "time", 1f);

        // Fire and sound
        var soundFX = Add<AudioSource>("SoundFX");
        Set(Add<SoundFXManager>("SoundFXManager"), "soundFXObject", soundFX);
        // The fire emitter's own object also carries the emitter's SDFObject; the void's SDFObject
        // sits on a separate object. VuurScript receives the controller objects it reads, plus six
        // clips and its own source.
        var fireEmitter = Add<ZibraSmokeAndFireEmitter>("VuurEmitter");
        var fire = Obj("Vuur");
        Set(fire.AddComponent<VuurScript>(), "fireEmitter", fireEmitter, "fireVoid", Add<ZibraSmokeAndFireVoid>("VuurVoid"),
            "sDFObjectEmitter", fireEmitter.gameObject.AddComponent<SDFObject>(), "sdfObjectVoid", Add<SDFObject>("SDFVoid"), "doseren", dosing, "koeler", cooler,
            "rondpomp", pumpObject, "bodemklep", valveObject, "drainklep", drainObject, "killer", killerObject, "veelVuurAudio", Clip("veelVuur", 8f),
            "explosieAudio", Clip("explosie", 3f), "sizzleAudio", Clip("sizzle", 2f), "beginVuurAudio", Clip("beginVuur", 2f), "woosh1Audio", Clip("woosh1", 1f),
            "woosh2Audio", Clip("woosh2", 1f), "audioSourceFire", Add<AudioSource>("VuurBron"));
        Set(Add<AudioScriptVuur>("AudioVuur"), "audioSource1Alarm1", Source("Alarm1"), "audioSource2Alarm2", Source("Alarm2"), "audioSource3Vuur", Source("VuurGeluid"), "vuur", fire);
        Set(Add<AudioScriptWater>("AudioWater"), "audioSourceWaterVullen", fillSound, "audioSourceWaterPour", Source("WaterPour"),
            "audioSourceWaterPomp", Source("WaterPomp"), "audioSourceWaterDoseren", Source("WaterDoseren"), "audioSourceWaterDrain", Source("WaterDrain"),
            "reactorvat", fillObject, "linkerklep", leftValve.gameObject, "rechterklep", rightValve.gameObject, "rondpomp", pumpObject,
            "bodemklep", valveObject, "drainklep", drainObject, "doseer", dosing);

        // Clock, score, grid, next and restart
        var points = Text("PuntenTekst", null, "0");
        // The score text starts at "0" and shows only in the level-1 hall.
        points.gameObject.SetActive(!tutorial);
        Set(Add<PointsScript>("Punten"), "tijdTekst", Text("TijdTekst"), "pointsText", points);
        var grid = Add<UIGridRenderer>("Grid");
        // A 3 by 2 grid in a 300 by 200 rectangle.
        grid.gridSize = new Vector2Int(3, 2);
        grid.rectTransform.rect = new Rect(0, 0, 300, 200);
        var nextLevel = Add<VolgendeScript>("VolgendeScript");
        Button("Volgende", null, null, nextLevel.Volgende);
        // Both halls and the end screen get the Opnieuw button.
        Restart();

        // Tutorial triggers, or the level-1 tasks and questions
        if (tutorial)
        {
            Set(Add<DialogueTriggerBesturing>("TriggersBesturing"), "manager", manager, "cirkel", circle, "drainklepKnop", drainPanel,
                "regelklep2Knop", valvePanel, "dialoogBalk", bar, "inputRegelKlep2", valveInput, "drainHandKnop", drainHand, "drainHandSprite", Sprite("hand"));
            Set(Add<DialogueTriggerTaken>("TriggersTaken"), "manager", manager, "maincamera", switchCamera, "reactor", fill, "dialoogBalk", bar,
                "regelklep", valvePanel, "takenclipBord", clipboard, "takenlijst", taskList, "puntenTekst", points.gameObject, "cirkel", circle, "waarschuwing", warning);
            Tour(manager, bar);
            var area = Obj("Glasreactor");
            // The trigger box is 4 on each side on an object placed at z 10. DialogueTriggers
            // receives this object as glasreactor.
            area.transform.position = new Vector3(0, 0, 10);
            var box = area.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(4, 4, 4);
            Set(area.AddComponent<DialogueTriggers>(), "manager", manager, "textComponent", text, "dialogueBox", bar, "glasreactor", area);
        }
        else
        {
            var tasks = Set(Add<TakenLevel1Script>("TakenLevel1"), "vulreactor", fillObject, "linkerklep", leftValve.gameObject, "rechterklep", rightValve.gameObject,
                "roerder", stirrerObject, "rondpomp", pumpObject, "dosering", dosing);
            var answers = Obj("Antwoorden", null, false);
            VragenScript questions = null;
            // ToArray runs the query now, so the four answer buttons and their texts exist before
            // Set. Each AntwoordN button sits under the hidden Antwoorden parent with an
            // AntwoordNTekst child, and its listener reaches the VragenScript assigned on the next
            // line.
            var texts = Enumerable.Range(1, 4).Select(i => Text("Antwoord" + i + "Tekst", Button("Antwoord" + i, answers, null, () => questions.Beantwoorden()).gameObject)).ToArray();
            questions = Set(Add<VragenScript>("Vragen"), "takenlevel", tasks.gameObject, "dialoogbalk", bar, "vragen", answers, "volgendeKnop", nextLevel.gameObject,
                "textComponent", text, "textAntwoord1", texts[0], "textAntwoord2", texts[1], "textAntwoord3", texts[2], "textAntwoord4", texts[3], "manager", manager);
        }
    }

    /// <summary>
    /// The clip is named after the source, is 4 long, and loops.
    /// </summary>
    static AudioSource Source(string name)
    {
        var source = Add<AudioSource>(name);
        source.clip = Clip(name, 4f);
        source.loop = true;
        return source;
    }

    /// <summary>The parts of the reactor that the tour highlights; hidden until line 11 of block 1.</summary>
    static void Tour(DialogueManager manager, GameObject bar)
    {
        var parts = Obj("Onderdelen", null, false);
        // A shown part gets a Renderer with the cached material, and a clickable part gets a
        // BoxCollider. RoerderAs and Drainklep are clickable but not shown, so their null material
        // name never reaches Material.
        GameObject Part(string name, string material, bool clickable = true, bool shown = true)
        {
            var o = Obj(name, parts);
            if (shown) o.AddComponent<Renderer>().material = Material(material);
            if (clickable) o.AddComponent<BoxCollider>();
            return o;
        }
        // The *Mat fields come from the same cache as the parts' renderers, so a renderer's
        // material and the field of the same name are one instance. The parts text starts at
        // "0/8".
        Set(Add<DialogueTrigRunawayReactor>("Rondleiding"), "manager", manager, "dialoogBalk", bar, "onderdelen", parts,
            "reactorvat", Part("Reactorvat", "glas"), "roerderAs", Part("RoerderAs", null, true, false),
            "roerderA", Part("RoerderA", "roerder", false), "roerderB", Part("RoerderB", "roerder", false), "roerderC", Part("RoerderC", "roerder", false),
            "roerderD", Part("RoerderD", "roerder", false), "roerderE", Part("RoerderE", "roerder", false), "bodemklep", Part("Bodemklep", "bodemklep"),
            "rondpompA", Part("RondpompA", "rondpompA"), "rondpompB", Part("RondpompB", "rondpompB", false), "rondpompC", Part("RondpompC", "rondpompC", false),
            "rondpompD", Part("RondpompD", "rondpompD", false), "drainklep", Part("Drainklep", null, true, false), "drainklepA", Part("DrainklepA", "drainklep", false),
            "drainklepB", Part("DrainklepB", "drainklep", false), "koelerA", Part("KoelerA", "koeler"), "koelerB", Part("KoelerB", "glas"), "koelerC", Part("KoelerC", "glas"),
            "linkerklep", Part("Linkerklep", "glas"), "rechterklep", Part("Rechterklep", "glas"),
            "glasMat", Material("glas"), "koelerMat", Material("koeler"), "roerderMat", Material("roerder"), "bodemklepMat", Material("bodemklep"),
            "drainklepMat", Material("drainklep"), "rondpompAMat", Material("rondpompA"), "rondpompBMat", Material("rondpompB"), "rondpompCMat", Material("rondpompC"),
            "rondpompDMat", Material("rondpompD"), "selecteerHalfMat", Material("selecteerHalf"), "selecteerMat", Material("selecteer"),
            "onderdelenTekst", Text("OnderdelenTekst", null, "0/8"));
    }

    /// <summary>
    /// Each call adds a new OpnieuwScript object whose ResetGame becomes the Opnieuw button's
    /// listener.
    /// </summary>
    static void Restart() => Button("Opnieuw", null, null, Add<OpnieuwScript>("OpnieuwScript").ResetGame);

    /// <summary>Build index 2: the exit and restart buttons.</summary>
    static void EndScreen()
    {
        // Build index 2 has only Afsluiten, calling EindSchermScript.Exit, and Opnieuw.
        Button("Afsluiten", null, null, Add<EindSchermScript>("EindScherm").Exit);
        Restart();
    }
}
