// One test a job of ../shared/JOBS.md, driven through the example's scenes as a user drives them.
using System.Globalization;
using System.Linq;
using com.zibra.liquid.DataStructures;
using com.zibra.liquid.Manipulators;
using com.zibra.smoke_and_fire.Manipulators;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class JobTests
{
    static string Field(string name) => Get<InputField>(name).text;
    static string Sprite(string name) => Get<Image>(name).sprite.name;
    static bool Playing(string name) => Get<AudioSource>(name).isPlaying;

    [Fact]
    public void J1_IntroDialogue()
    {
        Start();
        while (!Shown("DialoogBalk")) Engine.Frame();
        Assert.InRange(Time.time, 2f, 2.05f);
        Assert.Equal("0", Text("DialoogTekst"));
        Do("wait 0.03");
        Assert.Equal("0", Text("DialoogTekst"));
        Do("wait 0.02");
        Assert.Equal("0.", Text("DialoogTekst"));
    }

    [Fact]
    public void J2_ReadingDialogue()
    {
        Start();
        Do("wait 2.02", "key Space");
        Assert.Equal("0.0", Text("DialoogTekst"));
        Assert.True(Shown("Verder"));
        Do("key Space");
        Assert.False(Shown("DialoogBalk"));
        Assert.False(Shown("Cirkel"));
        Do("axis Vertical 1", "wait 3", "axis Vertical 0", "key Space");
        Assert.Equal(1, Manager.activeLine);
        Assert.Equal("1", Text("DialoogTekst"));
        Do("wait 0.2", "button Verder");
        Assert.Equal(2, Manager.activeLine);
    }

    [Fact]
    public void J3_WalkingAndLooking()
    {
        Start(1);
        var player = Obj("Speler");
        var controller = player.GetComponent<PlayerController>();
        Do("axis Vertical 1", "wait 1");
        Assert.Equal(3f, player.transform.position.z, 2);
        Do("key LeftShift 1", "axis Vertical 0", "key Tab");
        Assert.Equal(9f, player.transform.position.z, 2);
        Assert.True(controller.rotating);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.Equal(0x7D / 255f, Get<TextMeshProUGUI>("BewegingTekst").color.g, 3);
        Do("axis Mouse X 45", "wait 0.016", "axis Mouse X 0", "axis Vertical 1", "wait 1", "axis Vertical 0", "axis Mouse Y 10", "wait 0.5");
        Assert.Equal(90f, player.transform.eulerAngles.y, 2);
        Assert.Equal(3f, player.transform.position.x, 1);
        Assert.Equal(275f, Obj("Hoofd").transform.eulerAngles.x, 2);
        Do("key Tab");
        Assert.False(controller.rotating);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.Equal(0xFF / 255f, Get<TextMeshProUGUI>("BewegingTekst").color.r, 3);
        Do("key Tab", "button Takenclipbord");
        Assert.False(controller.rotating);
    }

    [Fact]
    public void J4_CameraSwitch()
    {
        Start();
        Do("key Tab", "key C");
        Assert.Equal(0, Get<CinemachineVirtualCamera>("Vcam1").Priority);
        Assert.Equal(1, Get<CinemachineVirtualCamera>("Vcam2").Priority);
        Assert.False(Get<PlayerController>("Speler").rotating);
        Do("key C");
        Assert.Equal(1, Get<CinemachineVirtualCamera>("Vcam1").Priority);
        Assert.Equal(0, Get<CinemachineVirtualCamera>("Vcam2").Priority);
    }

    [Fact]
    public void J5_ReactorAreaTrigger()
    {
        Start();
        Do("wait 2.1", "axis Vertical 1", "wait 3", "axis Vertical 0");
        Assert.Equal(0, Manager.index);
        Assert.True(Get<BoxCollider>("Glasreactor").enabled);
        Read();
        Do("axis Vertical -1", "wait 2", "axis Vertical 1", "wait 2", "axis Vertical 0");
        Assert.Equal(1, Manager.index);
        Assert.True(Shown("DialoogBalk"));
        Assert.False(Get<BoxCollider>("Glasreactor").enabled);
    }

    [Fact]
    public void J6_PartsTour()
    {
        Start();
        Do("wait 2.1");
        Read();
        Do("axis Vertical 1", "wait 3", "axis Vertical 0");
        ReadTo(11);
        Assert.True(Shown("Onderdelen"));
        Do("click Reactorvat");
        Assert.Equal("0/8", Text("OnderdelenTekst"));
        Read();
        Assert.Equal("selecteerHalf", Get<Renderer>("Reactorvat").material.name);
        Do("click RoerderAs");
        Assert.Equal(1, Manager.index);
        Do("click Reactorvat");
        Assert.Equal("1/8", Text("OnderdelenTekst"));
        Assert.False(Get<BoxCollider>("Reactorvat").enabled);
        Assert.Equal(2, Manager.index);
        Assert.True(Shown("DialoogBalk"));
        Do("click RoerderAs");
        Assert.Equal(2, Manager.index);
        string[] parts = { "RoerderAs", "Bodemklep", "RondpompA", "Drainklep", "KoelerC", "Linkerklep", "Rechterklep" };
        for (int i = 0; i < parts.Length; i++)
        {
            Read();
            Do("click " + parts[i]);
            Assert.Equal(i + 2 + "/8", Text("OnderdelenTekst"));
        }
        Assert.Equal("drainklep", Get<Renderer>("DrainklepA").material.name);
        Assert.Equal("koeler", Get<Renderer>("KoelerA").material.name);
        Assert.True(Shown("Onderdelen"));
        Read();
        Assert.False(Shown("Onderdelen"));
        Assert.Equal("glas", Get<Renderer>("Rechterklep").material.name);
    }

    [Fact]
    public void J7_ControlsTutorial()
    {
        Start();
        ToBlock9();
        ReadTo(8);
        Do("key LeftShift", "wait 1.9");
        Assert.Equal(10, Manager.index);
        Assert.Equal(8, Manager.activeLine);
        Do("wait 0.2");
        Assert.Equal(0, Manager.activeLine);
        Assert.False(Shown("Onderdelen"));
        Assert.Equal("glas", Get<Renderer>("Rechterklep").material.name);
        ReadTo(3);
        Assert.True(Shown("Cirkel"));
        Assert.Equal("(-10.85, -3.28, 0)", Obj("Cirkel").transform.localPosition.ToString());
        Do("button DrainklepTonen");
        Read();
        Assert.Equal(11, Manager.index);
        Read();
        Do("button DrainHand");
        Assert.Equal(12, Manager.index);
        Read();
        Do("button DrainklepSluiten", "button Regelklep2Tonen");
        Assert.Equal(13, Manager.index);
        Read();
        Do("type InputRegelklep2 5.50");
        Assert.Equal(13, Manager.index);
        Do("type InputRegelklep2 5.5");
        Assert.Equal(14, Manager.index);
    }

    [Fact]
    public void J8_TasksTutorial()
    {
        Start();
        ToBlock14();
        Read();
        Do("button Regelklep2Sluiten");
        Assert.Equal(15, Manager.index);
        ReadTo(1);
        Assert.True(Shown("Takenclipbord"));
        Read();
        Do("button Takenclipbord");
        Assert.Equal(16, Manager.index);
        ReadTo(1);
        Do("wait 0.2", "key Alpha1");
        Assert.False(Shown("DialoogBalk"));
        Assert.True(Shown("WaarschuwingDrainklep"));
        Do("button WaarschuwingOk");
        Assert.Equal(17, Manager.index);
        Read();
        Assert.False(Shown("PuntenTekst"));
        Do("button TakenlijstSluiten");
        Assert.True(Shown("PuntenTekst"));
        Assert.Equal(18, Manager.index);
    }

    [Fact]
    public void J9_Level1Questions()
    {
        Start(1);
        Do("wait 2.1");
        Read();
        FillReactor();
        Do("key Alpha2", "wait 7");
        Assert.False(Shown("Antwoorden"));
        Do("key Alpha3", "wait 1", "key Space", "key Space", "key Space");
        Assert.Equal(19, Manager.index);
        Assert.True(Shown("DialoogBalk"));
        Assert.Equal(new[] { "14,6 liter/minuut", "5 liter/minuut", "10 liter/minuut", "20,5 liter/minuut" },
            Enumerable.Range(1, 4).Select(i => Text("Antwoord" + i + "Tekst")));
        Do("button Antwoord1");
        Assert.Equal(20, Manager.index);
        Assert.Equal(20, PointsScript.punten);
        Assert.False(Shown("Antwoorden"));
        Read();
        Do("button RoerderOpen", "button BodemklepOpen", "button RondpompOpen", "type InputDosering 5", "button Doseren", "wait 10");
        Assert.Equal(22, Manager.index);
        Assert.Equal("Energie komt vrij", Text("Antwoord4Tekst"));
        Do("button Antwoord4");
        Assert.Equal(23, Manager.index);
        Assert.Equal(40, PointsScript.punten);
    }

    [Fact]
    public void J10_ClockAndScore()
    {
        Start(1);
        Do("wait 65");
        Assert.Contains(Text("TijdTekst").Trim(), new[] { "01:04", "01:05" });
        PointsScript.punten = 30;
        Do("wait 0.1");
        Assert.Equal("30", Text("PuntenTekst"));
    }

    [Fact]
    public void J11_FillingTheReactor()
    {
        Start();
        Do("button DrainklepTonen", "button DrainDicht", "key Alpha1", "wait 23");
        var fill = Get<VulReactorScript>("VulReactor");
        Assert.False(fill.ReactievatVol);
        Assert.True(fill.vullen);
        Do("wait 1");
        Assert.True(fill.ReactievatVol);
        Assert.False(fill.vullen);
        Assert.Equal(0f, Get<ZibraLiquidEmitter>("EmitterReactor").VolumePerSimTime);
        Assert.InRange(Get<ZibraLiquidEmitter>("EmitterReactor").CreatedParticlesTotal, 6950, 6960);

        Start();
        Do("key Tab", "key Alpha1");
        Assert.True(Shown("WaarschuwingDrainklep"));
        Assert.True(Get<VulReactorScript>("VulReactor").gewaarschuwd);
        Assert.False(Get<PlayerController>("Speler").rotating);
        Assert.Contains(Engine.Objects, o => o.name == "SoundFX(Clone)");
        Do("wait 0.1");
        Assert.Equal(0, Get<ZibraLiquidEmitter>("EmitterReactor").CreatedParticlesTotal);
    }

    [Fact]
    public void J12_FillingTheTanks()
    {
        Start();
        Do("key Alpha2", "wait 5.8");
        Assert.False(Get<LinkerKlepRegelaarScript>("LinkerKlepRegelaar").LinkerklepVol);
        Do("wait 0.1", "key Alpha3", "wait 1");
        Assert.True(Get<LinkerKlepRegelaarScript>("LinkerKlepRegelaar").LinkerklepVol);
        Assert.True(Get<RechterKlepRegelaar>("RechterKlepRegelaar").RechterklepVol);
        Assert.Equal(0f, Get<ZibraLiquidEmitter>("EmitterLinkerklep").VolumePerSimTime);
        Assert.Equal(0f, Get<ZibraLiquidEmitter>("EmitterRechterklep").VolumePerSimTime);
        Assert.Equal(510, Get<ZibraLiquidEmitter>("EmitterRechterklep").CreatedParticlesTotal);
    }

    [Fact]
    public void J13_Stirrer()
    {
        Start();
        var stirrer = Obj("Roerder").transform;
        Do("button RoerderOpen");
        Assert.Equal("ON_aan", Sprite("RoerderON"));
        Assert.Equal("OFF_uit", Sprite("RoerderOFF"));
        float angle = stirrer.eulerAngles.z;
        Do("wait 0.05");
        Assert.Equal(angle + 15f, stirrer.eulerAngles.z, 3);
        Do("button RoerderDicht");
        Assert.Equal("ON_uit", Sprite("RoerderON"));
        Assert.Equal("OFF_aan", Sprite("RoerderOFF"));
        Assert.False(Get<RoerderRegelaarScript>("RoerderRegelaar").RoerderStaatAan);
        angle = stirrer.eulerAngles.z;
        Do("wait 0.05");
        Assert.Equal(angle, stirrer.eulerAngles.z);
    }

    [Fact]
    public void J14_BottomValve()
    {
        Start();
        FillReactor();
        Do("button RondpompOpen", "button BodemklepOpen");
        Assert.Equal("ON_aan", Sprite("BodemklepON"));
        Assert.True(Shown("VloeistofD1"));
        Assert.True(Shown("VloeistofD2"));
        Do("wait 1");
        Assert.True(Get<BodemKlepRegelaarScript>("BodemKlepRegelaar").BodemKlepStaatAan);
        Assert.True(Get<ZibraLiquidEmitter>("EmitterD1").CreatedParticlesTotal > 5000);
        Assert.True(Get<ZibraLiquidEmitter>("EmitterD2").CreatedParticlesTotal > 500);
        Do("button BodemklepDicht", "wait 0.1");
        Assert.Equal("ON_uit", Sprite("BodemklepON"));
        Assert.Equal(0f, Get<ZibraLiquidEmitter>("EmitterD1").VolumePerSimTime);
        Assert.False(Shown("VloeistofD1"));
        Assert.False(Shown("VloeistofD2"));
    }

    [Fact]
    public void J15_CirculationPump()
    {
        Start();
        Do("button RondpompOpen", "button BodemklepOpen", "wait 0.1");
        Assert.False(Get<RondpompScript>("Rondpomp").RondpompStaatAan);
        FillReactor();
        Do("button RondpompDicht", "button RondpompOpen", "wait 0.5");
        Assert.True(Get<RondpompScript>("Rondpomp").RondpompStaatAan);
        Assert.True(Get<ZibraLiquidEmitter>("EmitterD1").CreatedParticlesTotal > 0);
        Do("button DrainOpen");
        Assert.False(Get<RondpompScript>("Rondpomp").RondpompStaatAan);
        Assert.True(Get<VulReactorScript>("VulReactor").drainen);
        Assert.False(Get<VulReactorScript>("VulReactor").ReactievatVol);
    }

    [Fact]
    public void J16_DrainValve()
    {
        Start();
        Assert.True(Get<DrainKlepRegelaarScript>("DrainKlepRegelaar").drainKlepAan);
        FillReactor();
        var fill = Get<VulReactorScript>("VulReactor");
        Assert.False(fill.drainen);
        Do("button BodemklepOpen", "button RondpompOpen", "button DrainOpen");
        Assert.True(fill.drainen);
        Assert.False(fill.ReactievatVol);
        Assert.Equal(new[] { "ON_uit", "OFF_aan", "open_uit", "dicht" }, new[] { Sprite("BodemklepON"), Sprite("BodemklepOFF"), Sprite("BodemklepOpen"), Sprite("BodemklepDicht") });
        Assert.Equal(new[] { "ON_uit", "OFF_aan", "open_uit", "dicht" }, new[] { Sprite("RondpompON"), Sprite("RondpompOFF"), Sprite("RondpompOpen"), Sprite("RondpompDicht") });
        Do("wait 1");
        Assert.False(fill.drainen);
        Assert.True(Get<ZibraLiquidEmitter>("EmitterReactor").CreatedParticlesTotal - Get<ZibraLiquidVoid>("VoidReactor").DeletedParticleCountTotal < 5);
        Do("button DrainDicht");
        Assert.False(Get<DrainKlepRegelaarScript>("DrainKlepRegelaar").drainKlepAan);
        Assert.Equal(0f, Get<ZibraLiquidVoid>("VoidReactor").DeletePercentage);
    }

    [Fact]
    public void J17_Cooler()
    {
        Start();
        Do("type InputKoeler 12,5", "button KoelerBevestigen");
        Assert.Equal(new[] { "10", "10", "10" }, new[] { Field("InputKoeler"), Field("KoelerSP"), Field("KoelerOUT") });
        Do("type InputKoeler -3", "button KoelerBevestigen");
        Assert.Equal("0", Field("KoelerSP"));
        Do("type InputKoeler 4.5", "button KoelerBevestigen", "button KoelerAan", "wait 0.5");
        Assert.Equal("4.5", Field("KoelerOUT"));
        Assert.True(Get<KoelerRegelaarScript>("KoelerRegelaar").KoelerStaatAan);
        Assert.True(Shown("VloeistofE1") && Shown("VloeistofE2"));
        Assert.True(Get<ZibraLiquidEmitter>("KoelerIn").CreatedParticlesTotal > 0 && Get<ZibraLiquidEmitter>("KoelerUit").CreatedParticlesTotal > 0);
        Assert.Contains("FormatException", Do("type InputKoeler", "button KoelerAan"));
        Assert.True(Get<KoelerRegelaarScript>("KoelerRegelaar").KoelerStaatAan);
        Do("type InputKoeler 0", "button KoelerAan");
        Assert.False(Get<KoelerRegelaarScript>("KoelerRegelaar").KoelerStaatAan);
        Assert.False(Shown("VloeistofE1"));
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Do("type InputKoeler 1.5", "button KoelerBevestigen");
        Assert.Equal("1.5", Field("KoelerSP"));
    }

    [Fact]
    public void J18_Dosing()
    {
        Start();
        Do("key Alpha2", "wait 6", "type InputDosering 20", "button DoseringBevestigen");
        Assert.Equal(new[] { "14.6", "14.6", "14.6" }, new[] { Field("InputDosering"), Field("DoseringSP"), Field("DoseringOUT") });
        Do("type InputDosering -1", "button DoseringBevestigen");
        Assert.Equal("0", Field("DoseringOUT"));
        Do("button Doseren", "wait 0.5");
        Assert.False(Shown("VloeistofA"));
        Assert.Equal(0, Get<ZibraLiquidVoid>("VoidLinks").DeletedParticleCountTotal);
        Do("type InputDosering 5", "button Doseren");
        Assert.True(Shown("VloeistofA"));
        Do("wait 6.5");
        Assert.Equal(new Color(), Get<ZibraLiquidMaterialParameters>("VloeistofA").Color);
        Do("wait 0.5");
        var colour = Get<ZibraLiquidMaterialParameters>("VloeistofA").Color;
        Do("wait 0.2");
        Assert.NotEqual(colour, Get<ZibraLiquidMaterialParameters>("VloeistofA").Color);
        Assert.False(Get<DoseringScript>("Dosering").DoserenGelukt);
        Do("wait 2");
        Assert.True(Get<DoseringScript>("Dosering").DoserenGelukt);
        Assert.False(Shown("VloeistofA"));
        Assert.Equal(new Color(1f, 0.2f, 0.1f).ToString(), Get<ZibraLiquidMaterialParameters>("Reactorvloeistof").Color.ToString());
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Do("type InputDosering 1.5", "button DoseringBevestigen");
        Assert.Equal("1.5", Field("DoseringSP"));
    }

    [Fact]
    public void J19_KillerValve()
    {
        Start();
        Do("key Alpha3", "wait 1", "button KillerOpen");
        Assert.True(Shown("VloeistofC3"));
        Assert.Equal("ON_aan", Sprite("KillerON"));
        Do("wait 2.5");
        Assert.False(Get<KillerKlepRegelaarScript>("KillerKlepRegelaar").Killer);
        Assert.NotEqual(new Color(), Get<ZibraLiquidMaterialParameters>("Reactorvloeistof").Color);
        Do("wait 0.6");
        Assert.True(Get<KillerKlepRegelaarScript>("KillerKlepRegelaar").Killer);
        Assert.Equal(0f, Get<ZibraLiquidEmitter>("EmitterRechts").VolumePerSimTime);
        Assert.Equal(0.1f, Get<ZibraLiquidSolverParameters>("Reactorvloeistof").MaximumVelocity);
        Assert.False(Shown("VloeistofB"));

        Start();
        Do("key Alpha3", "wait 1", "button KillerOpen", "button KillerDicht");
        int deleted = Get<ZibraLiquidVoid>("VoidRechts").DeletedParticleCountTotal;
        Do("wait 0.5");
        Assert.False(Shown("VloeistofC3"));
        Assert.Equal(deleted, Get<ZibraLiquidVoid>("VoidRechts").DeletedParticleCountTotal);
    }

    [Fact]
    public void J20_RunawayFire()
    {
        Start();
        var fire = Get<VuurScript>("Vuur");
        Do("key Alpha2", "key Alpha3", "wait 6", "type InputDosering 5", "button Doseren", "wait 8.5");
        Assert.True(Get<DoseringScript>("Dosering").DoserenGelukt);
        Assert.Equal(1, fire.dangerNumber);
        Do("wait 14.7");
        Assert.Equal(1, fire.dangerNumber);
        string printed = Do("wait 15.5");
        Assert.Equal(3, fire.dangerNumber);
        Assert.Contains("Gevaar erbij: 3", printed);
        Assert.Equal(1f, Get<ZibraSmokeAndFireEmitter>("VuurEmitter").transform.localScale.x);
        Assert.Contains("(woosh1)", printed);
        Do("type InputKoeler 5", "button KoelerAan", "wait 15");
        Assert.Equal(2, fire.dangerNumber);
        Do("wait 5.1");
        Assert.Equal(1, fire.dangerNumber);
        printed = Do("button KillerOpen", "wait 5");
        Assert.Equal(0, fire.dangerNumber);
        Assert.Single(printed.Split('\n'), l => l.Contains("(sizzle)") && l.Contains("started"));
        Assert.Equal(0f, Get<ZibraSmokeAndFireEmitter>("VuurEmitter").SmokeDensity);
    }

    [Fact]
    public void J21_FireSounds()
    {
        Start();
        var fire = Get<VuurScript>("Vuur");
        bool[] Sounds(int danger)
        {
            fire.dangerNumber = danger;
            Engine.Frame();
            return new[] { Playing("VuurGeluid"), Playing("Alarm1"), Playing("Alarm2") };
        }
        Assert.Equal(new[] { false, false, false }, Sounds(1));
        Assert.Equal(new[] { true, false, false }, Sounds(2));
        Assert.Equal(new[] { true, true, false }, Sounds(4));
        Assert.Equal(new[] { true, true, false }, Sounds(6));
        Assert.Equal(new[] { true, false, true }, Sounds(7));
        Assert.Equal(new[] { false, false, false }, Sounds(0));
    }

    [Fact]
    public void J22_WaterSounds()
    {
        Start();
        Do("button DrainklepTonen", "button DrainDicht", "key Alpha1");
        Assert.True(Playing("WaterVullen"));
        Do("wait 24", "key Alpha2");
        Assert.False(Playing("WaterVullen"));
        Assert.True(Playing("WaterPour"));
        Do("wait 6");
        Assert.False(Playing("WaterPour"));
        Do("button BodemklepOpen", "button RondpompOpen", "wait 0.1");
        Assert.True(Playing("WaterPomp"));
        Do("type InputDosering 5", "button Doseren", "wait 0.1");
        Assert.True(Playing("WaterDoseren"));
        Do("wait 9");
        Assert.False(Playing("WaterDoseren"));
        Do("button DrainOpen");
        Assert.False(Playing("WaterPomp"));
        Assert.True(Playing("WaterDrain"));
        Do("wait 1");
        Assert.False(Playing("WaterDrain"));
    }

    [Fact]
    public void J23_SoundEffects()
    {
        Start();
        Assert.Contains("sound started: SoundFX(Clone) (waarschuwing)", Do("key Alpha1"));
        var effect = Engine.Objects.Single(o => o.name == "SoundFX(Clone)").GetComponent<AudioSource>();
        Assert.Equal(0.6f, effect.volume);
        Assert.False(Playing("SoundFX"));
        Do("wait 1.4");
        Assert.True(effect.isPlaying);
        Do("wait 0.2");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SoundFX(Clone)");
    }

    [Fact]
    public void J24_NextRestartQuit()
    {
        Start();
        PointsScript.punten = 50;
        Do("button Volgende");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Do("button Opnieuw");
        Assert.Equal(70, PointsScript.punten);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Do("button Volgende", "button Opnieuw");
        Assert.Equal(0, PointsScript.punten);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        bool quit = false;
        Application.quitting += () => quit = true;
        Do("button Afsluiten");
        Assert.True(quit);
    }

    [Fact]
    public void J25_GridDrawing()
    {
        Start();
        var grid = Get<UIGridRenderer>("Grid");
        Assert.Equal(48, grid.mesh.currentVertCount);
        Assert.Equal(48 * 3, grid.mesh.currentIndexCount);
        var vertex = new UIVertex();
        grid.mesh.PopulateUIVertex(ref vertex, 4);
        Assert.Equal(10 / Mathf.Sqrt(2), vertex.position.x, 3);
        grid.mesh.PopulateUIVertex(ref vertex, 8 + 2);
        Assert.Equal("(200, 100, 0)", vertex.position.ToString());
        grid.gridSize = new Vector2Int(0, 2);
        Do("wait 0.02");
        Assert.Equal(0, grid.mesh.currentVertCount);
    }
}
