/*
 * Drives the whole program through Play, one test per job. Each test builds the scene on a new
 * data folder, sometimes seeding the saved player first. It then sends click, wait, key, slide and
 * type commands. Afterwards it reads texts, popups, the board layout and the saved data. Tests
 * that build a second Play on play.folder check what lasts across a restart.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, through the program's scene and the game's scripts.
public class JobTests
{
    [Fact]
    public void StartShowsTheMainScreenAndGivesAPoorPlayerCoins()
    {
        Play play = new Play();
        Assert.Equal(Control.Screens.MAIN, MainControlScript.getInstance().currentScreen);
        Assert.Equal(new[] { "Username", "1,000", "1" }, new[] { play.Text("user_name"), play.Text("user_coin"), play.Text("user_level") });
        Assert.Equal("none", play.Popup());

        // A player seeded with 5 coins gets a GIFT popup at start and 1000 more coins, 1005 in
        // all. Closing the popup leaves none.
        play = new Play(null, player => player.coin = 5);
        Assert.Equal("GIFT", play.Popup());
        Assert.Equal(1005, Data.SaveLoad.userData.coin);
        play.Run("click notification_close", "wait 1");
        Assert.Equal("none", play.Popup());
    }

    [Fact]
    public void PlayNowTakesTheBetAndSetsUpTheBoard()
    {
        Play play = new Play();
        play.Run("click play_now", "wait 1");
        Assert.Equal(Control.Screens.INGAME, MainControlScript.getInstance().currentScreen);
        // Play now takes 100 of the 1000 coins, leaving 900, and the total bet reads 200.
        Assert.Equal("900", play.Text("user_coin"));
        Assert.Contains(Data.OpponentInfo.bots, bot => bot.name == play.Text("opponent_name"));
        Assert.Equal("1", play.Text("opponent_level"));
        Assert.NotEqual("", play.Text("opponent_coin"));
        Assert.Equal("200", play.Text("total_bet"));
        int white = 0, black = 0;
        foreach (int square in play.Layout())
        {
            white += square == 1 ? 1 : 0;
            black += square == -1 ? 1 : 0;
        }
        // A new board holds 12 men a side: 1 for white and -1 for black.
        Assert.Equal((12, 12), (white, black));

        // With only 200 coins the total bet reads 110, so the bet depends on the coins held.
        play = new Play(null, player => player.coin = 200);
        play.Run("click play_now", "wait 1");
        Assert.Equal("110", play.Text("total_bet"));
    }

    [Fact]
    public void TablesShowTheirTilesAndOpenTheBet()
    {
        Play play = new Play(null, player => { player.experience = 300; player.coin = 50; });
        play.Run("click tables", "wait 1");
        // Tile 0 spans 10 to 100 and tile 1 spans 100 to 1000, while the level texts read LEVEL 5
        // and LEVEL 8.
        Assert.Equal(new[] { "10", "100", "100", "1000", "LEVEL 5", "LEVEL 8" }, new[] { play.Text("table_min_text.0"), play.Text("table_max_text.0"),
            play.Text("table_min_text.1"), play.Text("table_max_text.1"), play.Text("level_text.0"), play.Text("level_text.1") });

        // Tile 2 opens no popup. Tile 1 gives ERROR, since its minimum of 100 is above the 50
        // coins held. Tile 0 opens BET.
        play.Run("click table_tile.2", "wait 1");
        Assert.Equal("none", play.Popup());
        play.Run("click table_tile.1", "wait 1");
        Assert.Equal("ERROR", play.Popup());
        play.Run("click notification_close", "wait 1", "click table_tile.0", "wait 1");
        Assert.Equal("BET", play.Popup());
        Slider slider = play.scene.Find("bet_slider").GetComponent<Slider>();
        // The slider starts at the table minimum of 10. Sliding to 47 settles on 40, and 100 is
        // held to the 50 coins owned.
        Assert.Equal(10, slider.value);
        play.Run("slide bet_slider 47");
        Assert.Equal(40, slider.value);
        play.Run("slide bet_slider 100");
        Assert.Equal(50, slider.value);
        play.Run("click bet_play", "wait 1");
        Assert.Equal(Control.Screens.INGAME, MainControlScript.getInstance().currentScreen);
        // Betting all 50 coins leaves 0.
        Assert.Equal("0", play.Text("user_coin"));
    }

    [Fact]
    public void AMoveShowsItsSquaresAndTheBotAnswers()
    {
        Play play = new Play();
        // Squares are named x_y. Tapping the white man on 2_2 marks 1_3 and 3_3 as targets, but
        // not 3_1, which lies behind it.
        play.Run("click play_now", "wait 1", "click 2_2");
        Assert.True(play.scene.Find("1_3").transform.FindChild("turn_user").gameObject.activeSelf);
        Assert.True(play.scene.Find("3_3").transform.FindChild("turn_user").gameObject.activeSelf);
        Assert.False(play.scene.Find("3_1").transform.FindChild("turn_user").gameObject.activeSelf);

        play.Run("click 3_3");
        // The bot answers over later frames, so Until runs frames until the turn is back to 1 and
        // nothing is moving.
        play.Until(() => Play.Board.getTurn() == 1 && !Play.Board.isMoving());
        int[,] layout = play.Layout();
        Assert.Equal((0, 1), (layout[2, 2], layout[3, 3]));
        int answered = 0;
        for (int x = 0; x < 8; x++)
            answered += layout[x, 4] == -1 ? 1 : 0;
        Assert.Equal(1, answered);
    }

    [Fact]
    public void TheEndOfAGameShowsTheResultAndReturns()
    {
        Play play = new Play();
        play.Run("click play_now", "wait 1");
        // finishGame(true, false) ends the game at once as a win, with no moves played.
        Play.Board.finishGame(true, false);
        play.Run("wait 3");
        Assert.Equal("VICTORY", play.Popup());
        // A win with a 200 total bet pays + 200 and + 20 exp. The 1100 coins that result are shown
        // as 1.1K.
        Assert.Equal("+ 200", play.Text("gold_increase_text"));
        Assert.Equal("+ 20 exp", play.Text("experience_text"));
        Assert.Equal("1.1K", play.Text("gold_text"));
        Assert.Equal("1.1K", play.Text("user_coin"));
        // Closing the result goes back where the game began: MAIN here, and TABLE_SELECTION after
        // the table game below.
        play.Run("click endgame_close", "wait 1");
        Assert.Equal(Control.Screens.MAIN, MainControlScript.getInstance().currentScreen);
        Assert.False(Data.GameInformation.isGameActive());

        play.Run("click tables", "wait 1", "click table_tile.0", "wait 1", "click bet_play", "wait 1");
        Play.Board.finishGame(false, false);
        play.Run("wait 2");
        Assert.Equal("LOSS", play.Popup());
        play.Run("click endgame_close", "wait 1");
        Assert.Equal(Control.Screens.TABLE_SELECTION, MainControlScript.getInstance().currentScreen);
        // The loss adds 10 experience to the 20 from the win, 30 in all.
        Assert.Equal(30, Data.SaveLoad.userData.experience);
    }

    [Fact]
    public void UndoTakesBackTheLastMoveAndAnswer()
    {
        Play play = new Play();
        play.Run("click play_now", "wait 1");
        // Turn plays one player move, following a capture to its end, and then waits out the bot's
        // answer. So before is the layout after one full exchange.
        play.Turn();
        int[,] before = play.Layout();
        play.Turn();
        Assert.NotEqual(before, play.Layout());

        // Undo takes back both the player's move and the bot's answer. The one undo is then spent:
        // the count reads 0, its image is gone, and a second undo changes nothing.
        play.Run("click undo_button", "wait 2");
        Assert.Equal(before, play.Layout());
        Assert.Equal("0", UserBarScript.getInstance().undoCountText.text);
        Assert.False(play.Visible("undo_image"));

        play.Turn();
        int[,] after = play.Layout();
        play.Run("click undo_button", "wait 2");
        Assert.Equal(after, play.Layout());
    }

    [Fact]
    public void QuitEndsTheGameAsALoss()
    {
        Play play = new Play();
        // Escape during a game asks QUIT. Confirming keeps the 100 bet taken and adds 10
        // experience, as a loss does.
        play.Run("click play_now", "wait 1", "key escape", "wait 1");
        Assert.Equal("QUIT", play.Popup());
        play.Run("click quit_yes", "wait 1");
        Assert.Equal(Control.Screens.MAIN, MainControlScript.getInstance().currentScreen);
        Assert.Equal("none", play.Popup());
        Assert.Equal("900", play.Text("user_coin"));
        Assert.Equal(10, Data.SaveLoad.userData.experience);
    }

    [Fact]
    public void SettingsAreSavedAndAppliedAndTheGameResumes()
    {
        Play play = new Play();
        play.Run("click play_now", "wait 1", "click user_avatar", "wait 1");
        Assert.Equal(Control.Screens.SETTINGS, MainControlScript.getInstance().currentScreen);
        // Music, sound and speed are each toggled once. The mixer then reports -100 dB and -80 dB,
        // and the saved settings read 0, 0 and 0.25.
        play.Run("click music_setting", "click sound_setting", "click speed_setting", "wait 1");
        Assert.Contains("volumes: music -100 dB, sound -80 dB", play.Run("show"));
        Assert.True(play.Visible("music_off_bg"));
        Data.SaveLoad.Load();
        Assert.Equal((0f, 0f, 0.25f), (Data.SaveLoad.userData.settings.music, Data.SaveLoad.userData.settings.sound, Data.SaveLoad.userData.settings.timeScale));

        play.Run("click settings_back", "wait 1");
        Assert.Equal(Control.Screens.INGAME, MainControlScript.getInstance().currentScreen);
        // After going back to the game, a move animates with the saved 0.25 time.
        play.Run("click 2_2", "click 3_3");
        Assert.True(Play.Board.isMoving());
        Assert.Equal(0.25f, Scene.PieceAt(play.scene.Visible(), 2, 2).GetComponent<SimpleMoveAnimation>().time);
    }

    [Fact]
    public void ProfileNameAndAvatarAreSaved()
    {
        Play play = new Play();
        // A name made only of spaces leaves the name typed before it in place.
        play.Run("click settings_button", "wait 1", "type name_field Ada", "type name_field    ");
        Assert.Equal("Ada", play.Text("user_name"));
        Assert.True(play.Visible("avatar_selection_3"));
        play.Run("click avatar_selection_0", "wait 1", "click avatar_selection_2", "wait 1");
        Assert.Equal(2, Data.SaveLoad.userData.picture_index);

        // A new Play on the same folder reloads the saved data, as a restart would.
        play = new Play(play.folder);
        Assert.Equal("Ada", play.Text("user_name"));
        Assert.True(play.Visible("user_avatar_2"));
        Assert.False(play.Visible("user_avatar_0"));
    }

    [Fact]
    public void DailyBonusIsShownWhenDueAndAddedOnTap()
    {
        Play play = new Play();
        // A new player is shown a 100-coin daily bonus. Tapping it adds the coins (1100, shown as
        // 1.1K) and hides the panel, which stays hidden after a restart.
        Assert.Equal("100", play.Text("daily_bonus_coin"));
        play.Run("click daily_bonus_panel", "wait 1");
        Assert.Equal("1.1K", play.Text("user_coin"));
        Assert.False(play.Visible("daily_bonus_panel"));

        play = new Play(play.folder);
        Assert.False(play.Visible("daily_bonus_panel"));
    }

    [Fact]
    public void BackKeyClosesPopupsThenGoesBackAndQuitsOnADoubleBack()
    {
        Play play = new Play();
        // Escape first closes the BET popup and stays on the tables screen. The next escape goes
        // back to MAIN, and from settings escape also returns to MAIN.
        play.Run("click tables", "wait 1", "click table_tile.0", "wait 1", "key escape", "wait 1");
        Assert.Equal("none", play.Popup());
        Assert.Equal(Control.Screens.TABLE_SELECTION, MainControlScript.getInstance().currentScreen);
        play.Run("key escape", "wait 1");
        Assert.Equal(Control.Screens.MAIN, MainControlScript.getInstance().currentScreen);
        play.Run("click settings_button", "wait 1", "key escape", "wait 1");
        Assert.Equal(Control.Screens.MAIN, MainControlScript.getInstance().currentScreen);
        play.Run("click tables", "wait 1", "key escape", "key escape", "wait 1");
        Assert.Equal(Control.Screens.MAIN, MainControlScript.getInstance().currentScreen);
        // Host.quit stays false until the last escape here, the second of the pair sent on MAIN.
        Assert.False(Host.quit);
        play.Run("key escape");
        Assert.False(Host.quit);
        play.Run("key escape");
        Assert.True(Host.quit);
    }

    [Fact]
    public void PlayerDataLastsAcrossARestart()
    {
        Play play = new Play();
        play.Run("click play_now", "wait 1");
        play = new Play(play.folder);
        Assert.Equal("900", play.Text("user_coin"));
    }

    [Fact]
    public void AnalyticsAndAdsAreReached()
    {
        // Console output is captured, and restored in finally even if the run throws, because
        // analytics and ads report by writing lines.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            new Play().Run("click tables", "wait 1");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("Analytics: session started", output.ToString());
        Assert.Contains("Analytics: event BUTTON_EVENT / Button Click / TABLES", output.ToString());
        Assert.Contains("Analytics: screen TABLE_SELECTION", output.ToString());
        Assert.Contains("Ads: banner YOUR_AD_UNIT_ID loaded", output.ToString());
        Assert.Contains("Ads: interstitial YOUR_AD_UNIT_ID loaded", output.ToString());
    }

    [Fact]
    public void FrameRateLabelIsDrawn()
    {
        new Play();
        // After start exactly one label is drawn: the frame time in ms with the frame rate.
        Assert.Matches(new Regex(@"^\d+\.\d ms \(\d+ fps\)$"), Assert.Single(Host.labels));
    }
}
