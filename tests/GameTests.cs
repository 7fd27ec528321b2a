/*
 * Drives the built game from the menu into the game scene by script and checks what it prints
 * there: the loading bar, the layout for a chosen court and ball, each mode's HUD, the count down,
 * timer sounds, the swaying hoop, pause and draw order. Output is read through Lines, After,
 * Digits and Count, which take the last matching line unless an index is given. Run.Today gives
 * the prefs of a player who has already claimed today's reward.
 */
using System.Linq;
using Xunit;

public class GameTests
{
    [Fact]
    public void LoadingFillsItsBarSpinsItsBallAndSwitchesToTheGame()
    {
        // Bar is printed alone and again inside the Canvas dump 0.15 seconds later, so exactly two
        // fill lines appear and the second must be fuller.
        var run = new Run("wait 1\nclick TimeAttack\nwait 0.5\nclick Court1\nshow Bar\nwait 0.15\nshow Canvas\nwait 0.3\n", Run.Today());
        string[] bars = run.Lines.Where(l => l.StartsWith("Bar fill=")).ToArray();
        Assert.Equal(2, bars.Length);
        Assert.True(float.Parse(bars[0].Substring(9)) < float.Parse(bars[1].Substring(9)));
        Assert.Contains("LoadingBall sprite=spin1", run.Lines);
        Assert.Contains("scene: 3", run.Lines);
    }

    [Fact]
    public void TheGameIsBuiltForTheChosenCourtAndBall()
    {
        // With ball 3 and court 5 owned through the prefs below, the script picks Ball3, goes back
        // with Scene and swipes left four times to reach Court5.
        string select = "wait 1\nclick TimeAttack\nwait 0.5\nclick Ball\nclick Ball3\nclick Scene\nswipe left\nswipe left\nswipe left\nswipe left\nclick Court5\nwait 1\nshow\nenter Ball PointTrigger\nwait 0.7\nshow MainCamera\n";
        var run = new Run(select, Run.Today("Scene5=1 BallKind3=1"));
        string[] game = run.After("scene: 3");
        Assert.Contains("MainCamera pos=(0, -0.419, -2.185)", game);
        Assert.Contains("Basket pos=(0.024, -0.85, -0.139)", game);
        Assert.Contains("Net material=net5", game);
        Assert.Contains("BottomWall pos=(0, -1.197, -1)", game);
        Assert.Contains("Ball material=ball3 pos=(0, -0.8, -1.5)", game);
        Assert.Contains("CongratulateHolder pos=(0.007, 0.932, 1.149) scale=(0.099, 0.095, 1)", game);
        Assert.Contains("Timer pos=(0.105, -1.25, -1.01)", game);
        Assert.Contains("Court5 material=court5", game);
        Assert.Contains("Digit0 sprite=c5-6", game);
        // This camera line is printed 0.7 seconds after the ball enters PointTrigger, and as the
        // last camera line it must still hold the start position.
        Assert.Equal("MainCamera pos=(0, -0.419, -2.185)", run.Lines.Last(l => l.StartsWith("MainCamera")));
    }

    /// <summary>
    /// A null expectation means the object is not printed at all, since Digits returns null when no
    /// line is named so.
    /// </summary>
    [Theory]
    [InlineData("TimeAttack", "c1-6 c1-0", null, null, "c1-0 c1-2")]
    [InlineData("SuddenDeath", null, "c1-0 c1-5", null, "c1-0 c1-2")]
    [InlineData("Chanllenge", "c1-4 c1-5", null, "c1-0 c1-1", null)]
    public void EachModeShowsItsValues(string mode, string timer, string life, string stage, string rultiplier)
    {
        var run = new Run(Run.ToGame(mode) + "show HUD\n", Run.Today());
        Assert.Equal(timer, run.Digits("Timer"));
        Assert.Equal(life, run.Digits("Life"));
        Assert.Equal(stage, run.Digits("Stage"));
        Assert.Equal(rultiplier, run.Digits("Rultiplier"));
        Assert.Equal("c1-0 c1-0", run.Digits("Score"));
        Assert.Contains("android: saveParam(20001)", run.Lines);
    }

    [Fact]
    public void ChallengeRotatesStageTargetAndMultiplier()
    {
        // Target shows 1.5 seconds in, then Rultiplier takes its place two seconds later and Stage
        // two seconds after that, each reported as unknown while hidden; Target prints only Digit1
        // and Digit2.
        var run = new Run(Run.ToGame("Chanllenge") + "wait 1.5\nshow Target\nshow Stage\nwait 2\nshow Rultiplier\nshow Target\nwait 2\nshow Stage\n", Run.Today());
        Assert.Equal(new[] { "Target", "Digit1 sprite=c1-2 pos=(0.06, 0, 0)", "Digit2 sprite=c1-0 pos=(0.12, 0, 0)", "unknown object: Stage",
            "Rultiplier", "Digit0 sprite=c1-0", "Digit1 sprite=c1-2 pos=(0.06, 0, 0)", "unknown object: Target", "Stage" }, run.After("scene: 3").Where(l => l.Length > 0 && !l.StartsWith("sound") && !l.StartsWith("android")).Take(9));
    }

    [Fact]
    public void CountDownStepsThenStartsTheTimerTheBallAndThePauseButton()
    {
        // The count down must keep stepping across the Pause click and the throw made during it,
        // and only the throw after it may sound.
        var run = new Run(Run.ToGame("TimeAttack") + "show CountDown\nwait 0.5\nshow CountDown\nclick Pause\nthrow 0 150 0.3\nwait 0.5\nshow CountDown\nwait 1.2\nshow CountDown\nshow Timer\nwait 1\nshow Timer\nthrow 0 150 0.3\nclick Pause\nwait 0.1\nshow PausePanel\n", Run.Today());
        string[] counts = run.Lines.Where(l => l.StartsWith("CountDown sprite=") || l == "unknown object: CountDown").Select(l => l.Split(' ')[1]).ToArray();
        Assert.Equal(new[] { "sprite=count3", "sprite=count2", "sprite=count1", "object:" }, counts);
        Assert.Equal("c1-6 c1-0", run.Digits("Timer", 0));
        Assert.Equal("c1-5 c1-9", run.Digits("Timer", 1));
        Assert.Equal(1, run.Count("sound: throw"));
        Assert.Equal(1, run.Count("PausePanel order=5"));
    }

    [Fact]
    public void TimerTicksTheLastFiveSecondsAndSoundsTheEndOnce()
    {
        var run = new Run(Run.ToGame("TimeAttack") + "wait 64\nshow Timer\n", Run.Today());
        Assert.Equal("c1-0 c1-0", run.Digits("Timer"));
        // Eight ticks are expected in all, and timeup sounds only once although the wait runs past
        // zero.
        Assert.Equal(3 + 5, run.Count("sound: tick"));
        Assert.Equal(1, run.Count("sound: timeup"));
    }

    [Theory]
    [InlineData("TimeAttack", 50, false)]
    [InlineData("Chanllenge", 20, false)]
    [InlineData("Chanllenge", 30, true)]
    [InlineData("SuddenDeath", 3, true)]
    public void TheHoopSwaysBelowTwentySecondsOrAtOnceInSuddenDeath(string mode, float seconds, bool sways)
    {
        // Time Attack stays still even though fewer than twenty of its sixty seconds remain, while
        // Challenge, which starts at 45, is steady after a 20 second wait and sways after 30.
        var run = new Run(Run.ToGame(mode) + "wait " + seconds + "\nshow Basket\n", Run.Today());
        Assert.Equal(sways, run.After("Basket")[1].StartsWith("FrameMove pos=("));
        // Lines trims indentation, so the raw Output is searched for the indented PointTrigger,
        // which is printed only with a swaying hoop.
        Assert.Equal(sways, run.Output.Contains("\n    PointTrigger"));
    }

    [Fact]
    public void PauseStopsTimeShowsTheValuesTogglesTheSoundAndResumes()
    {
        // Pause holds the timer at 59, GoOn lets it reach 58, and the first Escape pauses it, so
        // it stays at 58 through the next wait.
        string script = "wait 3.5\nclick Pause\nwait 2\nshow Timer\nshow PauseBox\nclick Sound\nclick Music\nwait 0.1\nshow MusicManager\nshow PausePanel\n"
            + "click GoOn\nwait 1.2\nshow Timer\nkey Escape\nwait 1\nshow Timer\nkey Escape\nwait 0.5\nclick Pause\nclick ReStart\nwait 3.5\nclick Pause\nclick Menu\nwait 0.1\n";
        var run = new Run(Run.ToGame("TimeAttack") + script, Run.Today());
        Assert.Equal("c1-5 c1-9", run.Digits("Timer", 0));
        Assert.Equal(new[] { "Score0 sprite=0", "Score1 sprite=0", "Multiplier0 sprite=0", "Multiplier1 sprite=2", "Combo0 sprite=0", "Combo1 sprite=0", "Time0 sprite=t5", "Time1 sprite=t9" },
            run.After("PauseBox").Take(8));
        Assert.Contains("MusicManager volume=0", run.Lines);
        Assert.Equal(new[] { "Sound", "SoundOffMark", "Music", "MusicOffMark" }, run.After("PausePanel").Skip(9).Take(4));
        // The pause panel's switches store 1 for muted, which matches the music volume of 0
        // printed above.
        Assert.Equal(1, run.Pref("Sound"));
        Assert.Equal(1, run.Pref("Music"));
        Assert.Equal("c1-5 c1-8", run.Digits("Timer", 1));
        Assert.Equal("c1-5 c1-8", run.Digits("Timer", 2));
        // After the four scene lines of the trip in, ReStart reloads scene 3 and Menu loads scene
        // 0.
        Assert.Equal(new[] { "scene: 3", "scene: 0" }, run.Lines.Where(l => l.StartsWith("scene")).Skip(4));
    }

    [Fact]
    public void UIDepthSetsTheOrderOfItsCanvasOrItsRenderers()
    {
        var run = new Run(Run.ToGame("TimeAttack") + "show Congratulate\nkey Escape\nwait 0.1\nshow PausePanel\n", Run.Today());
        Assert.Contains("Congratulate order=10", run.Lines);
        Assert.Contains("PausePanel order=5", run.Lines);
    }
}
