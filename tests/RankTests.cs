/*
 * Checks the rankings scene, reached from the menu by Logo then Rank: boards drawn from saved
 * prefs, moving between the three lists by swipe and by tab, and leaving by Back or Escape.
 */
using System.Linq;
using Xunit;

public class RankTests
{
    const string ToRank = "wait 1\nclick Logo\nclick Rank\nwait 0.1\n";

    [Fact]
    public void ListsShowTheSavedBoardsWithZerosHidden()
    {
        var run = new Run(ToRank + "show List\n", "Challenge0=120 ChallengeFG0=85 Challenge1=40 ChallengeFG1=9 Death0=30 DeathFG0=50 Attack0=7 AttackFG0=100");
        // Only a zero hundreds digit is hidden: score 40 prints Score1 and Score2, 7 prints Score1
        // 0 and Score2 7, FG 9 prints Fg1 0 and Fg2 9, and Fg0 appears only for 100.
        Assert.Equal(new[] { "ChallengeList", "Row1", "Fg1 sprite=8", "Fg2 sprite=5", "Score0 sprite=1", "Score1 sprite=2", "Score2 sprite=0", "Row2", "Fg1 sprite=0", "Fg2 sprite=9", "Score1 sprite=4", "Score2 sprite=0", "Row3" },
            run.After("List").Take(13));
        Assert.Equal(new[] { "SuddenDeathList pos=(900, 0, 0)", "Row1", "Fg1 sprite=5", "Fg2 sprite=0", "Score1 sprite=3", "Score2 sprite=0", "Row2" },
            run.After("List").SkipWhile(l => !l.StartsWith("SuddenDeathList")).Take(7));
        Assert.Equal(new[] { "TimeAttackList pos=(1800, 0, 0)", "Row1", "Fg0 sprite=1", "Fg1 sprite=0", "Fg2 sprite=0", "Score1 sprite=0", "Score2 sprite=7", "Row2" },
            run.After("List").SkipWhile(l => !l.StartsWith("TimeAttackList")).Take(8));
    }

    [Fact]
    public void SwipesAndTabsMoveBetweenTheLists()
    {
        var run = new Run(ToRank + "swipe left\nwait 1.1\nshow List\nshow ShowSuddenDeath\nswipe left\nswipe left\nwait 1.1\nshow List\nclick ShowChallenge\nwait 1.1\nshow List\nswipe right\nwait 1.1\nshow List\n");
        // The lists sit 900 apart, swipes stop at both ends, and a List line without a position
        // marks the first list's place.
        Assert.Equal(new[] { "List pos=(-900, 0, 0)", "List pos=(-1800, 0, 0)", "List", "List" }, run.Lines.Where(l => l.StartsWith("List")));
        Assert.Contains("ShowSuddenDeath on", run.Lines);
    }

    [Theory]
    [InlineData("click Back\n")]
    [InlineData("key Escape\n")]
    public void BackAndEscapeReturnToTheMenu(string command)
    {
        var run = new Run(ToRank + command + "wait 0.1\n");
        Assert.Equal("scene: 0", run.Lines.Last(l => l.StartsWith("scene")));
    }
}
