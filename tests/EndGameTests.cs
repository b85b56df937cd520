/*
 * Starting at 90 experience, a won game raises the level to 2, both in the label and in the saved
 * data, and the level_up view gains an arrow.
 */
using UnityEngine;
using Xunit;

// The result view's experience bar.
public class EndGameTests
{
    [Fact]
    public void ExperienceBarRaisesTheLevelWhenItPassesTheNext()
    {
        Play play = new Play(null, player => player.experience = 90);
        play.Run("click play_now", "wait 1");
        Play.Board.finishGame(true, false);
        play.Run("wait 3");
        Assert.Equal("2", play.Text("experience_level"));
        Assert.NotNull(play.scene.Find("level_up").transform.FindChild("arrow"));
        Assert.Equal(2, Data.SaveLoad.userData.getLevel());
    }
}
