/*
 * Checks the select scene reached from the menu: the daily reward panel and its streak, the gold
 * counter, the court carousel and buying, the bonus and video offers, the ball shop, and gold
 * added through Android notifications. A run without prefs is a first run, while Run.Today or an
 * explicit Year and Day set how long ago a reward was last claimed.
 */
using System;
using System.Linq;
using Xunit;

public class SelectTests
{
    const string ToSelect = "wait 1\nclick TimeAttack\nwait 0.5\n";

    [Fact]
    public void FirstRunGivesGoldAndClaimingTheSlotAddsItThenShowsTheTip()
    {
        // On a first run Day1 pulses, so only the start of its scale is matched; claiming it pops
        // up 100, yet gold ends at 300, and after 3.6 seconds the daily panel has given way to the
        // tip, which HideTip closes.
        var run = new Run(ToSelect + "show Day1\nclick Day1\nwait 0.1\nshow GoldGet\nwait 3.6\nshow DailyPanel\nshow TipPanel\nclick HideTip\nshow TipPanel\n");
        Assert.StartsWith("Day1 sprite=claimed scale=(1.0", run.Lines.First(l => l.StartsWith("Day1")));
        Assert.Equal(new[] { "Amount0 sprite=1", "Amount1 sprite=0", "Amount2 sprite=0" }, run.After("GoldGet").Take(3));
        Assert.Equal(new[] { "log: 1", "unknown object: DailyPanel", "TipPanel", "HideTip", "unknown object: TipPanel" }, run.After("Amount2").Where(l => l != ""));
        Assert.Equal(300, run.Pref("Gold"));
        Assert.Equal(1, run.Pref("Daily1"));
    }

    [Fact]
    public void NextDayAdvancesTheStreakAndItsSlotPaysMore()
    {
        // Claimed yesterday with a streak of 2 and days 1 to 3 taken, today's slot is Day4: the
        // streak becomes 3 and Day4 pays 400.
        string prefs = "Year=" + DateTime.Now.Year + " Day=" + (DateTime.Now.DayOfYear - 1) + " Daily=2 Daily1=1 Daily2=1 Daily3=1 PlayCount=4";
        var run = new Run(ToSelect + "click Day4\nclick GoldGet\nwait 3.6\nshow GoldGet\nshow TipPanel\n", prefs);
        Assert.Equal(3, run.Pref("Daily"));
        Assert.Equal(1, run.Pref("Daily4"));
        Assert.Equal(400, run.Pref("Gold"));
        Assert.Equal(new[] { "log: 1", "unknown object: GoldGet", "unknown object: TipPanel" }, run.After("scene: 1").Where(l => l != "" && !l.StartsWith("sound")));
    }

    [Theory]
    [InlineData(2, "Daily=3 Daily1=1 Daily2=1 Daily3=1 Daily4=1", "Day1")]
    [InlineData(1, "Daily=6 Daily1=1 Daily2=1 Daily3=1 Daily4=1 Daily5=1 Daily6=1 Daily7=1", "Day1")]
    [InlineData(0, "Daily=3 Daily1=1 Daily2=1 Daily3=1 Daily4=1", null)]
    public void AGapOrAFullWeekRestartsTheStreakAndAClaimedDayKeepsThePanelShut(int daysAgo, string daily, string pulsing)
    {
        // A two-day gap, or a full week claimed yesterday, resets Daily and the slot flags, so
        // Day1 pulses and Day2 is unclaimed; when today is already claimed, the panel never opens.
        string prefs = "Year=" + DateTime.Now.Year + " Day=" + (DateTime.Now.DayOfYear - daysAgo) + " " + daily;
        var run = new Run(ToSelect + "show DailyPanel\n", prefs);
        if (pulsing == null)
        {
            Assert.Contains("unknown object: DailyPanel", run.Lines);
            return;
        }
        Assert.Equal(0, run.Pref("Daily"));
        Assert.Equal(0, run.Pref("Daily2"));
        Assert.StartsWith(pulsing + " sprite=claimed scale=", run.Lines.First(l => l.StartsWith(pulsing)));
        Assert.Contains("Day2 sprite=day2", run.Lines);
    }

    [Fact]
    public void GoldIsDrawnByDigitsAndPlacedByTheirCountAfterAChange()
    {
        // The counter's digits end at Gold5 and it moves 20 per digit: 1000 uses Gold2 to Gold5 at
        // x -40, and after a 500 court, 500 uses Gold3 to Gold5 at -20.
        var run = new Run(ToSelect + "show GoldCounter\nswipe left\nclick Court2\nshow GoldCounter\n", Run.Today("Gold=1000"));
        Assert.Equal(new[] { "GoldCounter pos=(-40, 600, 0)", "Gold2 sprite=1", "Gold3 sprite=0", "Gold4 sprite=0", "Gold5 sprite=0" }, run.After("scene: 1").Take(5));
        Assert.Equal(new[] { "GoldCounter pos=(-20, 600, 0)", "Gold3 sprite=5", "Gold4 sprite=0", "Gold5 sprite=0" }, run.After("sound: click").Take(4));
        Assert.Equal(500, run.Pref("Gold"));
    }

    [Fact]
    public void SwipesMoveWithinTheCourtsAndATapBuysThenPlays()
    {
        // A right swipe on the first court does nothing, and one left swipe moves Courts to -500
        // and shrinks Court1; the first tap buys Court2, dropping its Lock and Price, and the
        // second loads scene 2.
        var run = new Run(ToSelect + "swipe right\nswipe left\nwait 0.6\nshow Courts\nclick Court2\nwait 0.6\nshow Court2\nclick Court2\nwait 0.1\n", Run.Today("Gold=1000"));
        Assert.Contains("Courts pos=(-500, 0, 0)", run.Lines);
        Assert.Contains("Court1 scale=(0.9, 0.9, 0.9)", run.Lines);
        Assert.Contains("Court2 pos=(500, 0, 0)", run.Lines);
        Assert.Equal(new[] { "Court2 pos=(500, 0, 0)", "Lock", "Light", "Price" }, run.After("Courts").SkipWhile(l => !l.StartsWith("Court2")).Take(4));
        Assert.Equal(new[] { "Court2 pos=(500, 0, 0)", "Light", "sound: click" }, run.After("Court6").SkipWhile(l => !l.StartsWith("Court2")).Take(3));
        Assert.Equal(1, run.Pref("Scene2"));
        Assert.Contains("scene: 2", run.Lines);
    }

    [Theory]
    [InlineData("Court2", 1, 999, 999)]
    [InlineData("Court2", 1, 1000, 500)]
    [InlineData("Court6", 5, 2999, 2999)]
    [InlineData("Court6", 5, 3000, 500)]
    public void ACourtNeedsFiveHundredPerStepHeldAndCostsOneStepLess(string court, int swipes, int gold, int left)
    {
        // Court n sells only with 500 times n gold and costs 500 times (n - 1): Court2 needs 1000
        // and leaves 500, and Court6 needs 3000 and costs 2500; one gold short buys nothing.
        string swipe = string.Concat(Enumerable.Repeat("swipe left\n", swipes));
        var run = new Run(ToSelect + swipe + "click " + court + "\n", Run.Today("Gold=" + gold));
        Assert.Equal(left, run.Pref("Gold"));
        Assert.Equal(gold == left ? 0 : 1, run.Pref("Scene" + court.Substring(5)));
    }

    [Fact]
    public void TooLittleGoldOffersTheBonusTwiceThenTheVideo()
    {
        // Without gold, four taps on Court2, with a video-ready notice after the first, store
        // Video as 2, call saveParam(8) once and leave the court unbought.
        var run = new Run(ToSelect + "swipe left\nclick Court2\nsend SystemNotify notifyVideoReady\nclick Court2\nwait 0.2\nshow ADPanel\nclick Exit\nwait 0.3\nclick Court2\nclick Exit\nwait 0.3\nclick Court2\n", Run.Today());
        Assert.Contains("ADPanel", run.Lines);
        Assert.Equal(2, run.Pref("Video"));
        Assert.Equal(1, run.Count("android: saveParam(8)"));
        Assert.Equal(0, run.Pref("Scene2"));
    }

    [Fact]
    public void BallsAreBoughtSelectedUsedInTheGameAndMarkedOnReturn()
    {
        // Ball2 costs 300 of the 400 gold; the first tap buys it and shows its tip, the second
        // selects it, and its selection and mark remain on return.
        var run = new Run(ToSelect + "click Ball\nshow Scene\nclick Ball2\nwait 0.1\nshow UnlockTip\nclick Ball2\nshow BallGrid\nclick Scene\nclick Court1\nwait 4\nshow Ball\nclick Pause\nclick Menu\nwait 0.1\n" + ToSelect + "click Ball\nwait 0.1\nshow Ball2\n", Run.Today("Gold=400"));
        Assert.Contains("Scene sprite=courts-off", run.Lines);
        Assert.Equal(100, run.Pref("Gold"));
        Assert.Equal(1, run.Pref("BallKind2"));
        Assert.Contains("TipBall sprite=ball2", run.Lines);
        Assert.Equal(new[] { "Ball1", "Select sprite=unselected", "Ball2", "Select sprite=selected", "Mark" }, run.After("BallGrid").Take(5));
        Assert.Contains("Ball material=ball2 pos=(0, -0.8, -1.5)", run.Lines);
        Assert.Equal(new[] { "Ball2", "Select sprite=selected", "Mark" }, run.After("scene: 1").Where(l => !l.StartsWith("sound")).Take(3));
    }

    [Fact]
    public void VideoBonusShowsItsButtonAndGoldComesFromTheAndroidSide()
    {
        // After the video-ready notice the bonus button appears; GetBonus calls saveParam(8) and
        // closes the panel, and the addGold notice brings 500 gold with a popup that is gone 2.1
        // seconds later.
        var run = new Run(ToSelect + "send SystemNotify notifyVideoReady\nwait 0.1\nshow Canvas\nclick ShowBonusPanel\nclick GetBonus\nwait 0.3\nshow ADPanel\nsend SystemNotify addGold 1\nwait 1.9\nshow GoldPopup\nwait 0.2\nshow GoldPopup\nkey A\n", Run.Today("Gold=0"));
        Assert.Contains("ShowBonusPanel", run.Lines);
        Assert.Contains("GoldAdd", run.Lines);
        Assert.Equal(new[] { "android: saveParam(8)", "unknown object: ADPanel", "GoldPopup", "unknown object: GoldPopup" }, run.After("SystemNotify").Where(l => l != "" && !l.StartsWith("sound")));
        Assert.Equal(500, run.Pref("Gold"));
    }
}
