/*
 * Carries a sea war's rewards as experience, game money, real money and a string-to-int item map,
 * plus a public HasAward flag that starts false.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class SeaWarAwards
    {
        public bool HasAward = false;

        private uint addExp;

        public uint AddExp
        {
            get { return addExp; }
            set { addExp = value; }
        }

        private ulong gameMoney;

        public ulong GameMoney
        {
            get { return gameMoney; }
            set { gameMoney = value; }
        }

        /// <summary>
        /// Starts null because no initializer or constructor creates the dictionary, so it must be
        /// assigned before entries are added.
        /// </summary>
        private Dictionary<string, int> items;

        public Dictionary<string, int> Items
        {
            get { return items; }
            set { items = value; }
        }

        private uint realMoney;

        public uint RealMoney
        {
            get { return realMoney; }
            set { realMoney = value; }
        }
    }
}
