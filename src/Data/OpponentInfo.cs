/*
 * The bots the player meets, read from the data file Resources/bots.json: how strong each one
 * plays is the chance of a random move and the depth of its search.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    [System.Serializable]
    public class OpponentInfo
    {
        public static List<OpponentInfo> bots;

        public string name;
        public long coin;
        public int picture_index;
        public float randomProbability;
        public int difficulty;

        [System.Serializable]
        class BotList
        {
            public List<OpponentInfo> bots;
        }

        public static IEnumerator parse()
        {
            TextAsset file = Resources.Load<TextAsset>("bots");
            bots = JsonUtility.FromJson<BotList>(file.text).bots;
            yield break;
        }

        // A bot rich enough to cover the table's highest bet, at random; any bot when none is.
        public static OpponentInfo getBotForTable(TableInfo table)
        {
            List<OpponentInfo> candidates = bots.FindAll(bot => bot.coin >= table.maxCoin);
            if (candidates.Count == 0)
                candidates = bots;
            return candidates[new System.Random().Next(candidates.Count)];
        }
    }
}
