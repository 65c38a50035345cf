/*
 * Gathers everything a player gains from a fight: daldedor and player experience, game money, new
 * items, daldedors and equipment, an extra money amount, and counts keyed by a byte.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class PlayerChangesAfterFight
    {
        /// <summary>
        /// Creates every reference-typed property up front, so callers can fill the sub-objects and
        /// add to SellCount at once. GameMoneyIncreasement is a value type and starts at 0.
        /// </summary>
        public PlayerChangesAfterFight()
        {
            DaldedorIncreaseExp = new DaldedorAddExp();
            PlayerIncreaseGameMoney = new PlayerAddGameMoney();
            PlayerAddExp = new ExpAndLevel();
            AddItems = new AddItems();
            AddDaldedors = new AddDaldedors();
            AddPlayerEquipments = new AddPlayerEquipments();
            SellCount=new Dictionary<byte, int>();
        }

        public DaldedorAddExp DaldedorIncreaseExp { get; set; }
        public PlayerAddGameMoney PlayerIncreaseGameMoney { get; set; }
        public ExpAndLevel PlayerAddExp { get; set; }

        public AddItems AddItems { get; set; }
        public AddDaldedors AddDaldedors { get; set; }
        public AddPlayerEquipments AddPlayerEquipments { get; set; }

        public ulong GameMoneyIncreasement { get; set; }
        public Dictionary<byte, int> SellCount { get; set; }
    }
}
