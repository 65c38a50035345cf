/*
 * Holds offline fight results for display: fight time in seconds, win, loss and total fight
 * counts, and the player changes after fighting. Setters store values as given, so nothing keeps
 * FightCount equal to WinCount plus LossCount.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    public class OffLineFightingUIParameter : IUIParameter
    {
        private long timeInSecond;
        public long TimeInSecond	//战斗时间
        {
            get { return timeInSecond; }
            set { timeInSecond = value; }
        }

        private int winCount;
        public int WinCount		//胜利次数
        {
            get { return winCount; }
            set { winCount = value; }
        }

        private int lossCount;
        public int LossCount	//败北次数
        {
            get { return lossCount; }
            set { lossCount = value; }
        }

        private int fightCount;
        public int FightCount	//一共进行战斗次数
        {
            get { return fightCount; }
            set { fightCount = value; }
        }

        private PlayerChangesAfterFight playChangesAfterFight;
        /// <summary>
        /// Stored as the given reference; a null passes through unchecked.
        /// </summary>
        public PlayerChangesAfterFight PlayerChangesAfterFight
        {
            get { return playChangesAfterFight; }
            set { playChangesAfterFight = value; }
        }
    }
}
