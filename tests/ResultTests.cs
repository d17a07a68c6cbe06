/*
 * Opens the result screen directly, with chosen end-of-run figures in the static fields the stage
 * would leave. It then checks the three labels and which rank picture gets cloned.
 */
using System.Linq;
using Xunit;

public class ResultTests : Play
{
    public ResultTests() : base("StartScene") { }

    // What the stage leaves for the result screen when a run ends.
    static void Ended(float hp, int score, float time)
    {
        HPBarCtrl.Result_HP = hp;
        PlayerController.Result_Score = score;
        TimeCtrl.TimeScore = time;
        // Host.Start builds the scene at once, so the figures must be set before the call; it
        // replaces the StartScene that the constructor loaded.
        Host.Start("ResultScene");
    }

    [Fact]
    public void The_result_screen_shows_the_run_s_HP_score_and_time()
    {
        Ended(22, 600, 190.5f);
        Keys("");
        Assert.Equal("HP: 22/30", Shown("Result_HP"));
        Assert.Equal("Score: 600", Shown("Result_Score"));
        Assert.Equal("Time: 190.50", Shown("Result_Time"));
    }

    [Theory]
    [InlineData(30, 1030, 100, "superb")]
    [InlineData(22, 900, 160, "genius")]
    [InlineData(15, 600, 190, "excellent")]
    [InlineData(5, 420, 220, "nice")]
    [InlineData(0, 0, 300, "good")]
    public void The_rank_picture_follows_the_run_s_figures(float hp, int score, float time, string rank)
    {
        Ended(hp, score, time);
        Keys("5");
        // Rank pictures are prefabs kept out of the scene, so the single object named with
        // "(Clone)" is the picture the result screen placed.
        var shown = Assert.Single(UnityEngine.Engine.Objects, o => o.name.EndsWith("(Clone)"));
        Assert.Equal(rank + "(Clone)", shown.name);
        Assert.Equal(Find("ResultRank").transform.position.y, shown.transform.position.y);
    }
}
