using System;
using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public class GenerateRoomOperator : OperatorBase
    {
        public GenerateRoomOperator()
            : base()
        {
        }

        /// <summary>
        /// The out values are reset before the player check, so a caller that reads them after an
        /// error always sees false or zero.
        /// </summary>
        public GameErrorCode CanCreateGenerateRoom(PlayerOperator playerOperator, DaldedorOperator daldedorOperator, IItemInventoryEntity itemInventory, out Boolean buyGenerateCount, out UInt32 useRealMoney, out Boolean useItem, DateTime serverNow)
        {
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            buyGenerateCount = false;
            useRealMoney = 0;
            useItem = false;
            if (!playerOperator.CanCreateGenerateRoom())
            {
                return GameErrorCode.YouHaveEnterOrCreateGenerateRoom;
            }
            // The player must be allowed to create a room before the daldedor checks run, so a
            // player that cannot create gets YouHaveEnterOrCreateGenerateRoom even when the
            // daldedor would also fail.
            return CanAddDaldedor(daldedorOperator, playerOperator, itemInventory, out buyGenerateCount, out useRealMoney, out useItem, serverNow);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failing one is returned. A missing generate
        /// count is bought instead of failing, and useRealMoney carries its cost only when
        /// buyGenerateCount is true.
        /// </summary>
        private GameErrorCode CanAddDaldedor(DaldedorOperator daldedorOperator, PlayerOperator playerOperator, IItemInventoryEntity itemInventory, out Boolean buyGenerateCount, out UInt32 useRealMoney, out Boolean userItem, DateTime serverNow)
        {
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            buyGenerateCount = false;
            useRealMoney = 0;
            userItem = false;
            if (playerOperator.IsInFight(daldedorOperator.DaldedorEntity.Id))
                return GameErrorCode.DaldedorIsInFight;
            if (daldedorOperator.IsVariant())
                return GameErrorCode.VariantCannotGenerate;
            if (daldedorOperator.IsLockByGenerate(serverNow))
                return GameErrorCode.DaldedorIsLocked;
            if (!daldedorOperator.HasEnoughGenerateCount())
            {
                // If the purchase is refused, that code is returned and buyGenerateCount stays
                // false, so no later step charges the player.
                GameErrorCode code = daldedorOperator.CanBuyGenerateCount(playerOperator, out useRealMoney);
                if (code != GameErrorCode.Ok)
                    return code;
                buyGenerateCount = true;
            }
            // The level check comes after the buy check, so a daldedor that can neither buy a count
            // nor reach the level reports the buy error.
            GameErrorCode resultCode = daldedorOperator.RearchGenerateLevel();
            if (resultCode != GameErrorCode.Ok)
                return resultCode;
            if (daldedorOperator.NeedEquipment())
            {
                resultCode = HaveEnoughtMaleEquipment(itemInventory);
                if (resultCode != GameErrorCode.Ok)
                    return resultCode;
                // This only marks that one male item will be consumed. Nothing is taken from the
                // inventory until ResumeResourceForGenerateRoom or UseMaleEquipment runs.
                userItem = true;
            }
            return GameErrorCode.Ok;
        }

        public GameErrorCode CanRealCreateGenerateRoom(PlayerOperator playerOperator, DaldedorOperator daldedorOperator, IItemInventoryEntity itemInventory, out Boolean userItem, DateTime serverNow)
        {
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            userItem = false;
            if (!playerOperator.CanCreateGenerateRoom())
                return GameErrorCode.YouHaveEnterOrCreateGenerateRoom;
            return VerifyCreateDaldedor(daldedorOperator, itemInventory, out userItem, serverNow);
        }

        /// <summary>
        /// This is stricter than CanAddDaldedor: it has no in-fight check, and a missing generate
        /// count fails here instead of being bought.
        /// </summary>
        private GameErrorCode VerifyCreateDaldedor(DaldedorOperator daldedorOperator, IItemInventoryEntity itemInventory, out Boolean userItem, DateTime serverNow)
        {
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            userItem = false;
            if (daldedorOperator.IsVariant())
                return GameErrorCode.VariantCannotGenerate;
            if (daldedorOperator.IsLockByGenerate(serverNow))
                return GameErrorCode.DaldedorIsLocked;
            if (!daldedorOperator.HasEnoughGenerateCount())
            {
                return GameErrorCode.GenerateCountNotEnough;
            }
            if (daldedorOperator.NeedEquipment())
            {
                GameErrorCode resultCode = HaveEnoughtMaleEquipment(itemInventory);
                if (resultCode != GameErrorCode.Ok)
                    return resultCode;
                userItem = true;
            }
            return GameErrorCode.Ok;
        }

        public void UseMaleEquipment(IItemInventoryEntity itemInventory)
        {
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            // Exactly one item is consumed. CancelDaldedor and CancelRoom give one back for each
            // male daldedor, so the two sides must stay at one.
            itemInventory.ConsumeItem(CoreSetting.MaleGenerateItem, 1, LogEventTypes.ItemChangeReason.Generate);
        }

        public void ChangeDaldedorAndPlayerWhenRealCreateSuccess(IPlayerEntity player, IDaldedorEntity daldedor, UInt64 roomId)
        {
            if (!player.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            if (!daldedor.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            daldedor.IsLock = true;
            player.GenerateRoomId = roomId;
            player.AddDaldedor(daldedor.Id);
        }
        /// <summary>
        /// The sex and free-position checks on the room come before the player checks. A player who
        /// already entered or created a room may add here only if this is the room they created.
        /// </summary>
        public GameErrorCode CanAddRequestDaldedor(IGenerateRoomEntity generateRoomEntity, PlayerOperator playerOperator, DaldedorOperator daldedorOperator, IItemInventoryEntity itemInventory, out Boolean buyGenerateCount, out UInt32 useRealMoney, out Boolean userItem, DateTime serverNow)
        {
            if (!generateRoomEntity.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            buyGenerateCount = false;
            useRealMoney = 0;
            userItem = false;
            if(!generateRoomEntity.IsDifferentSex(daldedorOperator.IsMale()))
            {
                return GameErrorCode.TheSexIsSame;
            }
            if (!generateRoomEntity.HasEmptyPosition())
                return GameErrorCode.TheRoomIsFull;
            if (playerOperator.HasEnterOrCreateRoom())
            {
                if (!generateRoomEntity.IsCreator(playerOperator.GetPlayerId()))
                    return GameErrorCode.NotRoomCreator;
            }

            return CanAddDaldedor(daldedorOperator, playerOperator, itemInventory, out buyGenerateCount, out useRealMoney, out userItem, serverNow);
        }
        /// <summary>
        /// The flags and money must come from the Can... call for the same daldedor. Passing a true
        /// flag whose check did not pass would charge or consume without validation.
        /// </summary>
        public void ResumeResourceForGenerateRoom(PlayerOperator playerOperator, DaldedorOperator daldedorOperator, IItemInventoryEntity itemInventory, Boolean buyGenerateCount, UInt32 useRealMoney, Boolean userItem)
        {
            if (!itemInventory.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            if (buyGenerateCount)
                daldedorOperator.BuyGenerateCount(playerOperator, useRealMoney);
            if (userItem)
                UseMaleEquipment(itemInventory);
        }

        /// <summary>
        /// This does the same work as ChangeDaldedorAndPlayerWhenRealCreateSuccess, but without the
        /// client-entity guards.
        /// </summary>
        public void ChangeDaldedorAndPlayerWhenAddSuccess(IPlayerEntity player, IDaldedorEntity daldedor, UInt64 roomId)
        {
            daldedor.IsLock = true;
            player.GenerateRoomId = roomId;
            player.AddDaldedor(daldedor.Id);
        }

        public Boolean CanCancelDaldedor(PlayerOperator playerOperator, UInt64 roomId)
        {
            return playerOperator.HasEnterTheRoom(roomId);
        }
        public void CancelDaldedor(IPlayerEntity player, IDaldedorEntity daldedorEntity, IItemInventoryEntity itemInventoryEntity)
        {
            if (!daldedorEntity.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            if (!itemInventoryEntity.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            
            // The room id is cleared only when the last daldedor leaves, so a player with other
            // daldedor still in the room stays linked to it.
            player.RemoveDaldedor(daldedorEntity.Id);
            if (player.DaldedorsInGenerateRoom.Count == 0)
            {
                player.GenerateRoomId = 0;
            }
            daldedorEntity.IsLock = false;
            // Only male daldedor get an item back, which matches the item that NeedEquipment made
            // them pay when they were added.
            if (daldedorEntity.IsMale)
            {
                itemInventoryEntity.AddItem(CoreSetting.MaleGenerateItem, 1, LogEventTypes.ItemChangeReason.CancelGenerate);
            }
        }

        public Boolean CanCancelRoom(Guid playerId, IGenerateRoomEntity generateRoomEntity)
        {
            if (!generateRoomEntity.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            return generateRoomEntity.IsCreator(playerId);
        }
        /// <summary>
        /// Each daldedor passed in is unlocked and, if male, refunded one item. The player's daldedor
        /// list is then cleared as a whole, so the list passed in should match the player's
        /// daldedor.
        /// </summary>
        public void CancelRoom(IPlayerEntity player, IEnumerable<IDaldedorEntity> selfDaldedorEntities, IItemInventoryEntity itemInventoryEntity)
        {
            if (!itemInventoryEntity.IsClientEntity)
                throw new InvalidOperationException("Cannot use shared entities in Client.");
            player.GenerateRoomId = 0;
            foreach (IDaldedorEntity daldedorEntity in selfDaldedorEntities)
            {
                daldedorEntity.IsLock = false;
                if (daldedorEntity.IsMale)
                {
                    itemInventoryEntity.AddItem(CoreSetting.MaleGenerateItem, 1, LogEventTypes.ItemChangeReason.CancelRoom);
                } 
            }
            player.ClearDaldedors();
        }

        private GameErrorCode HaveEnoughtMaleEquipment(IItemInventoryEntity itemInventory)
        {
            return itemInventory.HasEnoughItem(CoreSetting.MaleGenerateItem, 1);
        }
    }
}
