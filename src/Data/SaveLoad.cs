/*
 * The player's data, kept between runs in one file under Application.persistentDataPath; with no
 * file there, it is a new player's.
 */
using System;
using System.IO;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class UserData
    {
        public string name = "Username";
        public long coin = 1000;
        public int picture_index = 0;
        public Settings settings = new Settings();
        public long experience = 0;
        // When the last daily bonus was accepted, in ticks.
        public long lastBonus = 0;

        public int getLevel()
        {
            int level = 1;
            while (experience >= getExpForLevel(level + 1))
                level++;
            return level;
        }

        // The experience at which a level starts: 0 for level 1, 100 for 2, 300 for 3, 600 for 4.
        public long getExpForLevel(int level)
        {
            return 50L * level * (level - 1);
        }

        public long calculateBonus()
        {
            if (DateTime.Now.Ticks - lastBonus < TimeSpan.TicksPerDay)
                return 0;
            return 100L * getLevel();
        }

        public void acceptBonus(long bonus)
        {
            coin += bonus;
            lastBonus = DateTime.Now.Ticks;
        }
    }

    public static class SaveLoad
    {
        public static UserData userData;

        static string path()
        {
            return Path.Combine(Application.persistentDataPath, "player.json");
        }

        public static void Load()
        {
            if (File.Exists(path()))
                userData = JsonUtility.FromJson<UserData>(File.ReadAllText(path()));
            else
                userData = new UserData();
        }

        public static void Save()
        {
            File.WriteAllText(path(), JsonUtility.ToJson(userData));
        }
    }
}
