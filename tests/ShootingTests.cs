/*
 * Tests shooting by building a newline-separated command script, running it through Run with
 * today's date, and asserting on the text lines Run records. Every script starts from Play, which
 * adds a 2.5-second wait after whatever Run.ToGame gives for the mode. Results are read by
 * filtering Run.Lines by prefix or suffix, or through Count, After and Digits. The order of the
 * show commands in a script therefore fixes the order of the lines that are asserted on.
 */
using System.Globalization;
using System.Linq;
using Xunit;

public class ShootingTests
{
    static string Play(string mode) { return Run.ToGame(mode) + "wait 2.5\n"; }

    /// <summary>
    /// A throw, the ball entering PointTrigger and hitting BottomWall, then 0.2 seconds; the tests
    /// count each copy as one basket.
    /// </summary>
    const string Basket = "throw 0 150 0.3\nenter Ball PointTrigger\nhit Ball BottomWall\nwait 0.2\n";

    /// <summary>
    /// Reads the number after the "PowerBar fill=" prefix with the invariant culture, so a decimal
    /// point parses the same in any locale; the line must start with that prefix.
    /// </summary>
    static float Fill(string line) { return float.Parse(line.Substring("PowerBar fill=".Length), CultureInfo.InvariantCulture); }

    [Fact]
    public void AThrowIsReleasedFillsThePowerBarByItsSpeedAndPushesTheBall()
    {
        // A third throw value of 0.05 must give a fill of 0.85 to 1, and 0.3 must give 0.4 to
        // 0.75, so smaller values fill more. After 2.1 seconds the fill must be 0. Four throws
        // give three throw sounds, and the Ball line after Escape must equal the one before it.
        var run = new Run(Play("TimeAttack") + "throw 0 150 0.05\nshow PowerBar\nshow Ball\nhit Ball BottomWall\nthrow 0 150 0.3\nshow PowerBar\nhit Ball BottomWall\nthrow 0 10 1.5\nshow Ball\nwait 2.1\nshow PowerBar\nkey Escape\nthrow 0 150 0.3\nshow Ball\n", Run.Today());
        float[] fills = run.Lines.Where(l => l.StartsWith("PowerBar fill=")).Select(Fill).ToArray();
        Assert.InRange(fills[0], 0.85f, 1);
        Assert.InRange(fills[1], 0.4f, 0.75f);
        Assert.Equal(0, fills[2]);
        Assert.Equal(3, run.Count("sound: throw"));
        string[] balls = run.Lines.Where(l => l.StartsWith("Ball ")).ToArray();
        Assert.StartsWith("Ball material=ball1 velocity=(0, 1", balls[0]);
        Assert.StartsWith("Ball material=ball1 velocity=(0, ", balls[1]);
        Assert.Equal(balls[1], balls[2]);
    }

    [Fact]
    public void BasketsScoreByComboWithMessagesEffectsAndTheTrail()
    {
        string script = Play("TimeAttack") + Basket + "show Canvas\nshow Congratulate\nshow Trail\n" + Basket + "show Trail\nshow Rultiplier\n" + Basket + Basket + Basket
            + "show Score\nshow Fireworks\nshow PointTrigger\n";
        var run = new Run(script, Run.Today());
        Assert.Equal(new[] { "ScoreEffect pos=(-130, 305.878, 0)", "Times sprite=x", "Digit0 sprite=2" }, run.After("Pause").Take(3));
        Assert.StartsWith("Congratulate sprite=good", run.Lines.First(l => l.StartsWith("Congratulate")));
        // After the first basket Trail is unknown; after the second it exists.
        Assert.Equal(new[] { "unknown object: Trail", "Trail" }, run.Lines.Where(l => l.EndsWith("Trail")));
        // Rultiplier is shown after the second basket and Score after the fifth.
        Assert.Equal("c1-0 c1-3", run.Digits("Rultiplier"));
        Assert.Equal("c1-1 c1-6", run.Digits("Score"));
        Assert.Equal(1, run.Count("sound: cheer"));
        Assert.Equal(5, run.Count("sound: net"));
        Assert.Contains("Fireworks", run.Lines);
        Assert.Contains("LargeEffect", run.Lines);
    }

    [Fact]
    public void TheScoreShowsItsThirdDigitFromAHundredAndStopsAt999()
    {
        string fast = "throw 0 150 0.05\nenter Ball PointTrigger\nhit Ball BottomWall\n";
        string script = Play("SuddenDeath") + "click Pause\nclick GoOn\nwait 0.5\n" + string.Concat(Enumerable.Repeat(fast, 25)) + "show Score\n" + string.Concat(Enumerable.Repeat(fast, 180))
            + "show Score\nclick Pause\nshow PauseBox\n";
        var run = new Run(script, Run.Today());
        // The three score digits step right by 0.06 along x.
        Assert.Equal(new[] { "Score", "Digit0 sprite=c1-1 pos=(-0.066, 1.18, 1.01)", "Digit1 sprite=c1-1 pos=(-0.006, 1.18, 1.01)", "Digit2 sprite=c1-6 pos=(0.054, 1.18, 1.01)" },
            run.Lines.SkipWhile(l => l != "Score").Take(4));
        Assert.Equal("c1-9 c1-9 c1-9", run.Digits("Score"));
        Assert.Equal(new[] { "Score0 sprite=9", "Score1 sprite=9", "Score2 sprite=9" }, run.After("PauseBox").Take(3));
    }

    [Fact]
    public void AMissResetsTheComboShowsTheWallEffectAndCostsALifeInSuddenDeath()
    {
        // Two baskets, then a throw that hits BottomWall twice: four bounce sounds in all. HitWall
        // still exists 1.9 seconds later but is gone 0.2 seconds after that.
        string script = Play("SuddenDeath") + Basket + Basket + "throw 0 150 0.3\nhit Ball BottomWall\nhit Ball BottomWall\nenter Ball Frame\nwait 1.9\nshow HitWall\nshow Life\nwait 0.2\nshow HitWall\nshow Rultiplier\n";
        var run = new Run(script, Run.Today());
        Assert.Equal(new[] { "HitWall", "unknown object: HitWall" }, run.Lines.Where(l => l.EndsWith("HitWall")));
        Assert.Equal("c1-0 c1-4", run.Digits("Life"));
        Assert.Equal("c1-0 c1-2", run.Digits("Rultiplier"));
        Assert.Equal(1, run.Count("sound: rim"));
        Assert.Equal(4, run.Count("sound: bounce"));
    }

    [Theory]
    [InlineData("SuddenDeath", true)]
    [InlineData("TimeAttack", false)]
    public void OnlySuddenDeathEndsOnMisses(string mode, bool ends)
    {
        string miss = "throw 0 150 0.3\nhit Ball BottomWall\n";
        // Five misses in a row must make PassNormal appear within 1.1 seconds in SuddenDeath only.
        var run = new Run(Play(mode) + string.Concat(Enumerable.Repeat(miss, 5)) + "wait 1.1\nshow PassNormal\n", Run.Today());
        Assert.Equal(ends, run.Lines.Contains("PassNormal"));
    }

    [Fact]
    public void OneThrowCountsOneHit()
    {
        // The enter before any throw must score nothing, and a second enter in the same throw adds
        // nothing, so exactly one ScoreEffect appears.
        var run = new Run(Play("TimeAttack") + "enter Ball PointTrigger\nwait 0.2\nthrow 0 150 0.3\nenter Ball PointTrigger\nenter Ball PointTrigger\nwait 0.2\nshow Canvas\nshow Congratulate\n", Run.Today());
        Assert.Single(run.Lines, "ScoreEffect pos=(-130, 305.878, 0)");
        Assert.StartsWith("Congratulate sprite=good", run.Lines.First(l => l.StartsWith("Congratulate")));
    }
}
