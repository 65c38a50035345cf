using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The game's logic made at start over the shipped templates, and a new current player.
    /// </summary>
    internal static class ClientGame
    {
        public static Player NewPlayer(byte level, CoreSettingEntity setting = null)
        {
            // Started through its boot component, at a login screen: no screen of an earlier test
            // listens to the logic's events.
            GameDriver.Start();
            OperatorBase.TemplateManager = TemplateManager.Instance;
            OperatorBase.CoreSetting = setting ?? new CoreSettingEntity();
            var entity = PlayerEntity.CreatePlayerEntityForNet();
            entity.Level = level;
            var player = Player.FromServer(entity, TutorialEntity.CreateEmptyTutorialEntity(), RechargeEntity.CreateForNet());
            player.DaldedorInventory.DaldedorBagCellCount = 50;
            player.PlayerEquipmentInventory.EquipmentBagCellCount = 50;
            ClientApplication.Instance.CurrentPlayer = player;
            GameManager.Instance.PlayerLogic.SharedPlayerOperator = new PlayerOperator(player);
            return player;
        }
    }
}
