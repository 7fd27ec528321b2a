/*
 * Plays each mode to its end by script and checks the result panels and what they store: scores,
 * accuracy, gold, the mode boards, the Challenge stage table, bought time, the fail panel, the 999
 * limit and the panel buttons. Play waits out the count down so that throws score. A basket is a
 * throw that enters PointTrigger before it hits BottomWall, and a miss only hits the wall.
 */
using System.Linq;
using Xunit;

public class ResultsTests
{
    static string Play(string mode) { return Run.ToGame(mode) + "wait 2.5\n"; }

    static string Baskets(int count)
    {
        return string.Concat(Enumerable.Repeat("throw 0 150 0.05\nenter Ball PointTrigger\nhit Ball BottomWall\n", count));
    }

    const string Miss = "throw 0 150 0.05\nhit Ball BottomWall\n";

    [Fact]
    public void TimeAttackEndsWithScoreAccuracyGoldAndItsBoard()
    {
        // Four baskets and a miss give the 80 shown as Goal and stored as AttackFG2; the score of
        // 11 goes into the board after the equal 11, pushing 5, 0 and 2 down and dropping the last
        // entry.
        var run = new Run(Play("TimeAttack") + Baskets(4) + Miss + "wait 60.5\nshow PassNormal\nwait 0.5\nshow PassNormal\nwait 1\nshow PassNormal\n", Run.Today("Attack0=20 Attack1=11 Attack2=5 Attack4=2 Attack5=1"));
        // The panel is still hidden at the first two shows, and the pass sound comes before the
        // third.
        Assert.Equal(new[] { "unknown object: PassNormal", "unknown object: PassNormal", "sound: pass" }, run.After("sound: timeup").Where(l => l.EndsWith("PassNormal") || l == "sound: pass").Take(3));
        Assert.Equal(new[] { "PassNormal", "PassBg", "Score1 sprite=1", "Score2 sprite=1", "Goal1 sprite=8", "Goal2 sprite=0" }, run.After("sound: pass").Skip(2).Take(6));
        Assert.Equal(new[] { "Gold1 sprite=0", "Gold2 sprite=8", "GoalText sprite=accuracy" }, run.After("Stage1").Take(3));
        Assert.Equal(8, run.Pref("Gold"));
        Assert.Equal(new[] { 20, 11, 11, 5, 0, 2 }, Enumerable.Range(0, 6).Select(i => run.Pref("Attack" + i)));
        Assert.Equal(80, run.Pref("AttackFG2"));
        Assert.Equal(new[] { "android: saveParam(3)", "android: saveParam(30001)" }, run.After("sound: pass").Take(2));
    }

    [Fact]
    public void SuddenDeathEndsAfterTheLastLifeWithTheBestScoreAndHalfTheGold()
    {
        string misses = string.Concat(Enumerable.Repeat(Miss, 5));
        // Two baskets and then five misses use up the lives; the score of 4 goes into the board
        // below 10, which stays the best and is shown as Goal, half of the score becomes 2 gold,
        // and PassCount rises to 10.
        var run = new Run(Play("SuddenDeath") + Baskets(2) + misses + "wait 0.9\nshow PassNormal\nwait 0.2\nshow PassNormal\n", Run.Today("Death0=10 PassCount=9"));
        Assert.Contains("unknown object: PassNormal", run.Lines);
        Assert.Equal(new[] { "android: saveParam(6)", "android: saveParam(30001)", "PassNormal", "PassBg", "Score1 sprite=0", "Score2 sprite=4", "Goal1 sprite=1", "Goal2 sprite=0" },
            run.After("sound: pass").Take(8));
        Assert.Contains("GoalText sprite=best", run.Lines);
        Assert.Equal(2, run.Pref("Gold"));
        Assert.Equal(4, run.Pref("Death1"));
        Assert.Equal(10, run.Pref("PassCount"));
    }

    /// <summary>
    /// Stage lengths in seconds, checked against each stage's opening timer.
    /// </summary>
    static readonly int[] Times = { 45, 50, 45, 40, 35, 30, 25, 40, 20, 20, 40 };

    /// <summary>Waits out a Challenge stage of the given time and one second more.</summary>
    static string TimeUp(int seconds) { return "wait " + (seconds * 1.02 + 1.5) + "\n"; }

    /// <summary>The number drawn by the digit lines that follow a line, whose names start with
    /// prefix.</summary>
    static string Number(string[] lines, string prefix)
    {
        // Takes the run of lines starting with prefix, from the first such line on, and keeps the
        // text of each after '=' up to a space, without c1-: Digit1 sprite=c1-2 then Digit2
        // sprite=c1-0 give 20.
        return string.Concat(lines.SkipWhile(l => !l.StartsWith(prefix)).TakeWhile(l => l.StartsWith(prefix)).Select(l => l.Split('=')[1].Split(' ')[0].Replace("c1-", "")));
    }

    [Fact]
    public void ChallengeStagesFollowTheTableAndNextCarriesTheScore()
    {
        string script = Run.ToGame("Chanllenge");
        foreach (int seconds in Times)
        {
            // Each stage shows its timer and score, shows its target after 1.5 seconds, scores
            // thirteen baskets, waits the time out, then passes with Next.
            script += "show Timer\nshow Score\nwait 1.5\nshow Target\nwait 1.2\n" + Baskets(13) + TimeUp(seconds) + "show PassChallenge\nclick Next\nwait 1\n";
        }
        var run = new Run(script, Run.Today());
        Assert.Equal(Times.Select(t => t.ToString()), Times.Select((t, i) => Number(new[] { "Timer" }.Concat(run.Lines.Skip(Index(run, "Timer", i) + 1)).ToArray(), "Digit")));
        Assert.Equal("c1-5 c1-6", run.Digits("Score", 1));
        Assert.Equal(new[] { "20", "50", "90", "140", "180", "220", "250", "280", "330", "380", "480" }, Times.Select((t, i) => Number(run.Lines.Skip(Index(run, "Target", i) + 1).ToArray(), "Digit")));
        // Each stage's goal on the pass panel equals the next stage's target, and the last stage
        // repeats 480; the line above shows the score carried into the second stage.
        Assert.Equal(new[] { "50", "90", "140", "180", "220", "250", "280", "330", "380", "480", "480" }, Times.Select((t, i) => Number(run.Lines.Skip(Index(run, "PassChallenge", i)).ToArray(), "Goal")));
        Assert.Equal(new[] { "01", "11" }, new[] { 0, 10 }.Select(i => Number(run.Lines.Skip(Index(run, "PassChallenge", i)).ToArray(), "Stage")));
        Assert.Equal(11, run.Pref("Stage"));
        Assert.Equal(616, run.Pref("Score"));
        Assert.Contains("android: saveParam(20011)", run.Lines);
    }

    static int Index(Run run, string name, int nth)
    {
        return Enumerable.Range(0, run.Lines.Length).Where(i => run.Lines[i].Split(' ')[0] == name).ElementAt(nth);
    }

    [Fact]
    public void AddTimeSellsTheChosenSecondsThenTheStageFails()
    {
        // With nothing scored, the 45 seconds run out into AddTime, where Add10 starts chosen;
        // buying 20 seconds takes 500 of the 600 gold, so Fail is still hidden after 15 seconds
        // and shown after 22.
        string script = Play("Chanllenge") + TimeUp(45) + "show AddTime\nclick Add20\nclick Yes\nwait 15\nshow Fail\nwait 7\nshow Fail\n";
        var run = new Run(script, Run.Today("Gold=600"));
        Assert.Contains("Add10 on", run.Lines);
        Assert.Equal(new[] { "unknown object: Fail", "android: saveParam(40001)", "Fail" }, run.Lines.Where(l => l.EndsWith("Fail") || l.StartsWith("android: saveParam(4")));
        Assert.Equal(100, run.Pref("Gold"));
    }

    [Fact]
    public void NoGivesUpAndFailCreditsTheGoldShowsTheRecordAndResetsTheStage()
    {
        // After six baskets and Next, one basket and a miss lose the second stage; No leads to the
        // fail panel, and Stage and Score are cleared in the prefs.
        string script = Play("Chanllenge") + Baskets(6) + TimeUp(45) + "click Next\nwait 3.5\n" + Baskets(1) + Miss + TimeUp(50) + "click No\nwait 0.1\nshow FailBg\n";
        var run = new Run(script, Run.Today("Gold=600"));
        string[] fail = run.After("FailBg");
        Assert.Equal("23", Number(fail, "Score"));
        Assert.Equal("21", Number(fail, "Record"));
        Assert.Equal("11", Number(fail, "Gold"));
        Assert.Equal(613, run.Pref("Gold"));
        Assert.Equal(0, run.Pref("Stage"));
        Assert.Equal(0, run.Pref("Score"));
        Assert.Contains("android: saveParam(40002)", run.Lines);
    }

    [Fact]
    public void AChallengeScoreOf999EndsTheRunAtTheMenu()
    {
        // Two hundred and five baskets in one stage put 999 on the board, and Next then returns to
        // the menu.
        var run = new Run(Play("Chanllenge") + Baskets(205) + TimeUp(45) + "click Next\nwait 0.1\n", Run.Today());
        Assert.Equal(999, run.Pref("Challenge0"));
        Assert.Equal("scene: 0", run.Lines.Last(l => l.StartsWith("scene")));
    }

    [Theory]
    [InlineData("TimeAttack", 62, "Menu", 0)]
    [InlineData("TimeAttack", 62, "ReStart", 3)]
    [InlineData("Chanllenge", 47, "Select", 1)]
    [InlineData("Chanllenge", 47, "Restart", 3)]
    public void ThePanelsButtonsLeaveWithTimeRunning(string mode, int seconds, string button, int scene)
    {
        // Each button, pressed once time has run out, loads its scene, and each check after it
        // needs time to pass there: a tick, Court2 slid into place, or the logo dropped.
        var run = new Run(Play(mode) + "wait " + seconds + "\nclick " + button + "\nwait 1.1\nshow Court2\nshow Logo\n", Run.Today());
        Assert.Equal("scene: " + scene, run.Lines.Last(l => l.StartsWith("scene")));
        string shown = scene == 3 ? "sound: tick" : scene == 1 ? "Court2 pos=(500, 0, 0) scale=(0.9, 0.9, 0.9)" : "Logo pos=(0, 4.226, 0)";
        Assert.Contains(shown, run.After("scene: " + scene));
    }
}
