/*
 * The tables: the player level that unlocks each one and the range of its bets.
 */
using System.Collections.Generic;

namespace Data
{
    public class TableInfo
    {
        public static List<TableInfo> tables;

        public int index;
        public int level;
        public long minCoin;
        public long maxCoin;

        public TableInfo(int index, int level, long minCoin, long maxCoin)
        {
            this.index = index;
            this.level = level;
            this.minCoin = minCoin;
            this.maxCoin = maxCoin;
        }

        public static void initialize()
        {
            tables = new List<TableInfo>();
            tables.Add(new TableInfo(0, 1, 10, 100));
            tables.Add(new TableInfo(1, 3, 100, 1000));
            tables.Add(new TableInfo(2, 5, 1000, 10000));
            tables.Add(new TableInfo(3, 8, 10000, 100000));
        }

        // The highest table the player has unlocked and can afford, else the first.
        public static TableInfo findBestTableForPlayer()
        {
            TableInfo best = tables[0];
            foreach (TableInfo table in tables)
            {
                if (table.level <= SaveLoad.userData.getLevel() && table.minCoin <= SaveLoad.userData.coin)
                    best = table;
            }
            return best;
        }
    }
}
