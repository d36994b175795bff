// The rules, branches and error paths that the jobs rest on and no job test takes.
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Every test opens with a Play start, which resets the engine, the points and the culture, because
/// the tests share static state and run one at a time under the assembly-wide setting.
/// </summary>
public class RuleTests
{
    [Fact]
    public void Typewriter_writes_a_rich_text_tag_at_once_and_a_lone_bracket_ends_the_line()
    {
        Start();
        // Block 0's lines are replaced before it shows, so each typed step is known: "<b>ab</b>"
        // shows "<b>a" first, because the tag is written whole and then one character follows.
        // Each 0.05 s adds one more, and the closing tag arrives whole.
        Manager.messages[0].message = new[] { "<b>ab</b>", "a<bc" };
        while (!Shown("DialoogBalk")) Engine.Frame();
        Assert.Equal("<b>a", Text("DialoogTekst"));
        Do("wait 0.05");
        Assert.Equal("<b>ab", Text("DialoogTekst"));
        Do("wait 0.05");
        Assert.Equal("<b>ab</b>", Text("DialoogTekst"));
        Assert.True(Shown("Verder"));
        Do("key Space");
        // In "a<bc" the bracket has no closing ">", so after "a" the rest of the line appears in a
        // single step.
        Assert.Equal("a", Text("DialoogTekst"));
        Do("wait 0.05");
        Assert.Equal("a<bc", Text("DialoogTekst"));
        Assert.True(Shown("Verder"));
    }

    [Fact]
    public void An_answer_while_the_question_types_stops_its_typing()
    {
        Start(1);
        Do("wait 2.1");
        Read();
        // The 23.3 s wait puts the click on Antwoord1 while the question is still typing.
        Do("button DrainklepTonen", "button DrainDicht", "key Alpha2", "key Alpha3", "key Alpha1", "wait 23.3", "button Antwoord1", "wait 3");
        Assert.Equal(Manager.messages[20].message[0], Text("DialoogTekst"));
    }

    [Fact]
    public void RestrictAngle_maps_to_minus_180_to_180_then_clamps()
    {
        // 350 maps to -10, inside the range; 260 maps to -100 and clamps to -85; -200 maps to 160
        // and clamps to 85; 100 clamps to 85 directly.
        Assert.Equal(-10f, PlayerController.RestrictAngle(350, -85, 85));
        Assert.Equal(85f, PlayerController.RestrictAngle(100, -85, 85));
        Assert.Equal(-85f, PlayerController.RestrictAngle(260, -85, 85));
        Assert.Equal(85f, PlayerController.RestrictAngle(-200, -85, 85));
        Assert.Equal(30f, PlayerController.RestrictAngle(30, -85, 85));
    }

    [Fact]
    public void Wrong_answers_give_their_own_blocks_and_no_points()
    {
        Start(1);
        Do("wait 2.1");
        Read();
        FillReactor();
        Do("key Alpha2", "key Alpha3", "wait 7", "button Antwoord3");
        // A wrong answer leads to block 21 rather than the correct-answer block.
        Assert.Equal(21, Manager.index);
        Read();
        Do("button RoerderOpen", "button BodemklepOpen", "button RondpompOpen", "type InputDosering 5", "button Doseren", "wait 10", "button Antwoord1");
        Assert.Equal(24, Manager.index);
        // No points are given, since both answers were wrong.
        Assert.Equal(0, PointsScript.punten);
    }

    [Fact]
    public void A_drain_reset_closes_the_bottom_valve_for_the_pump()
    {
        Start(1);
        FillReactor();
        // Closing the drain after it was opened, then filling again, leaves the bottom valve shut,
        // so the later pump press does not start it.
        Do("button BodemklepOpen", "button RondpompOpen", "wait 1", "button DrainOpen", "wait 3", "button DrainDicht", "key Alpha1", "wait 24", "button RondpompOpen", "wait 1");
        Assert.False(Get<BodemKlepRegelaarScript>("BodemKlepRegelaar").BodemKlepStaatAan);
        Assert.False(Get<RondpompScript>("Rondpomp").RondpompStaatAan);
        Assert.Equal(0f, Get<com.zibra.liquid.Manipulators.ZibraLiquidEmitter>("EmitterReactor").VolumePerSimTime);
    }

    [Fact]
    public void Fire_explodes_at_eight_and_the_killer_leaves_it_once_explosie_is_set()
    {
        Start();
        var fire = Get<VuurScript>("Vuur");
        Do("key Alpha2", "key Alpha3", "wait 6", "type InputDosering 5", "button Doseren", "wait 8.5");
        // Only this call's output is captured, so the explosion sound must start within these
        // 119.7 s.
        string printed = Do("wait 119.7");
        Assert.Equal(8, fire.dangerNumber);
        // The danger level reaches 8 before explosie is set.
        Assert.False(fire.explosie);
        Assert.Contains("sound started: SoundFX(Clone) (explosie)", printed);
        Assert.True(Get<AudioSource>("VuurBron").isPlaying && Get<AudioSource>("VuurBron").loop);
        Do("wait 15");
        Assert.True(fire.explosie);
        Assert.Equal(0.5f, Get<com.zibra.smoke_and_fire.Manipulators.ZibraSmokeAndFireEmitter>("VuurEmitter").transform.localScale.x);
        Do("button KillerOpen", "wait 4");
        Assert.True(Get<KillerKlepRegelaarScript>("KillerKlepRegelaar").Killer);
        // Opening the killer valve after the explosion leaves the danger level at 8.
        Assert.Equal(8, fire.dangerNumber);
    }

    [Fact]
    public void Clock_starts_again_after_a_reload()
    {
        Start();
        Do("wait 61.5");
        // The clock shows 61.5 s of play as minutes and seconds, 01:01.
        Assert.Equal("01:01", Text("TijdTekst").Trim());
        Do("button Opnieuw");
        Assert.Equal("00:00", Text("TijdTekst").Trim());
        Do("wait 2");
        Assert.Equal("00:02", Text("TijdTekst").Trim());
    }
}
