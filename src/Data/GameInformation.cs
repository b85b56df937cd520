/*
 * The game being played: its bet, opponent, table and the screen it returns to. It is active from
 * the moment the board starts it until clearGame.
 */
namespace Data
{
    public class GameInformation
    {
        private static GameInformation _ins = new GameInformation();

        public long bet;
        public OpponentInfo opponent;
        public TableInfo tableInfo;
        public Control.Screens comingScreen;
        public bool active;

        public static GameInformation getInstance()
        {
            return _ins;
        }

        public static void generateGame(long bet, OpponentInfo opponent, TableInfo tableInfo, Control.Screens comingScreen)
        {
            _ins = new GameInformation();
            _ins.bet = bet;
            _ins.opponent = opponent;
            _ins.tableInfo = tableInfo;
            _ins.comingScreen = comingScreen;
        }

        public static bool isGameActive()
        {
            return _ins.active;
        }

        public static void clearGame()
        {
            _ins = new GameInformation();
        }
    }
}
