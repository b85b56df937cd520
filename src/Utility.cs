/*
 * Static helpers for coin display text and for experience earned per game.
 */
using UnityEngine;

public class Utility
{
    public Utility()
    {

    }

    public static string FormatForCoin(long coin)
    {
        decimal billion   = new decimal(1000000000);
        decimal million   = new decimal(1000000);
        decimal thousands = new decimal(1000);

        // The comparisons are strict, so 2500 becomes 2.5K but exactly 1000 falls through to the
        // plain format.
        if (coin > billion)
        {
            return string.Format("{0:N1}B", coin / billion);
        }
        else if (coin > million)
        {
            return string.Format("{0:N1}M", coin / million);
        }
        else if (coin > thousands)
        {
            return string.Format("{0:N1}K", coin / thousands);
        }

        return string.Format("{0:N0}", coin);
    }

    public static long expCalculation(int level, bool win)
    {
        // Level 3 gives 60 for a win and 30 otherwise.
        return level * (win ? 2 : 1) * 10;
    }
}
