/*
 * Covers the player data, the table picker, the bots file and saving. These all share static
 * state, so each test first sets SaveLoad.userData itself or calls TableInfo.initialize itself.
 */
using System;
using System.IO;
using Data;
using UnityEngine;
using Xunit;

// The player's data, the tables and the bots.
public class DataTests
{
    [Fact]
    public void LevelFollowsExperience()
    {
        UserData user = new UserData();
        // Level 2 needs 100 experience and level 4 needs 600. The loop checks each edge: 99 stays
        // at level 1, 100 reaches level 2, 299 stays at 2 and 300 reaches 3.
        Assert.Equal((0L, 100L, 600L), (user.getExpForLevel(1), user.getExpForLevel(2), user.getExpForLevel(4)));
        foreach ((long experience, int level) in new[] { (0L, 1), (99L, 1), (100L, 2), (299L, 2), (300L, 3) })
        {
            user.experience = experience;
            Assert.Equal(level, user.getLevel());
        }
    }

    [Fact]
    public void BonusIsDueADayAfterTheLastOneAccepted()
    {
        UserData user = new UserData();
        // A new user is owed 100 coins at once. Accepting them makes 1100 from the starting 1000,
        // and nothing more is due right after.
        Assert.Equal(100, user.calculateBonus());
        user.acceptBonus(100);
        Assert.Equal(1100, user.coin);
        Assert.Equal(0, user.calculateBonus());
        // Moving the last bonus 25 hours back makes a bonus due again, and at 300 experience
        // (level 3) it is 300.
        user.lastBonus = DateTime.Now.AddHours(-25).Ticks;
        user.experience = 300;
        Assert.Equal(300, user.calculateBonus());
    }

    [Fact]
    public void BestTableIsTheHighestUnlockedAndAffordable()
    {
        TableInfo.initialize();
        // Each tuple is experience, coins and the expected table index. 300 experience with 500
        // coins picks table 1; too few coins, or no experience, gives table 0.
        foreach ((long experience, long coin, int table) in new[] { (300L, 500L, 1), (2800L, 50L, 0), (0L, 1000000L, 0), (0L, 5L, 0) })
        {
            SaveLoad.userData = new UserData { experience = experience, coin = coin };
            Assert.Equal(table, TableInfo.findBestTableForPlayer().index);
        }
    }

    [Fact]
    public void ParseReadsTheBotsFile()
    {
        // parse is an iterator, so driving MoveNext to the end runs it to completion with no
        // coroutine host.
        System.Collections.IEnumerator parse = OpponentInfo.parse();
        while (parse.MoveNext())
        {
        }
        Assert.Equal(5, OpponentInfo.bots.Count);
        Assert.All(OpponentInfo.bots, bot => Assert.InRange(bot.picture_index, 0, 3));
        Assert.All(OpponentInfo.bots, bot => Assert.InRange(bot.difficulty, 1, 3));
        TableInfo.initialize();
        Assert.True(OpponentInfo.getBotForTable(TableInfo.tables[3]).coin >= 100000);
    }

    [Fact]
    public void PlayerDataIsSavedAndLoadedBack()
    {
        // A new empty folder gives Load the defaults: the name "Username" and 1000 coins.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        SaveLoad.Load();
        Assert.Equal(("Username", 1000L), (SaveLoad.userData.name, SaveLoad.userData.coin));
        SaveLoad.userData.name = "Ada";
        SaveLoad.userData.experience = 120;
        SaveLoad.userData.settings.toggleSpeed();
        SaveLoad.Save();
        // Clearing userData makes the second Load read the saved file back.
        SaveLoad.userData = null;
        SaveLoad.Load();
        Assert.Equal(("Ada", 120L, true, 0.25f), (SaveLoad.userData.name, SaveLoad.userData.experience, SaveLoad.userData.settings.speed, SaveLoad.userData.settings.timeScale));
    }
}
