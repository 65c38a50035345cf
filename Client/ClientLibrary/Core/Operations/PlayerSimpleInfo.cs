/*
 * Holds a snapshot of a logged-in player's identity and headline stats, copied from a
 * LoginPlayerEntity when constructed.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class PlayerSimpleInfo
    {
        /// <summary>
        /// Each value is assigned once here, so later changes to the entity's properties do not
        /// show up in this object.
        /// </summary>
        public PlayerSimpleInfo(LoginPlayerEntity playerEntity)
        {
            PlayerId = playerEntity.PlayerId;
            PlayerName = playerEntity.PlayerName;
            TemplateId = playerEntity.TemplateId;
            VipLevel = playerEntity.VipLevel;
            TotalFightPoint = playerEntity.TotalFightPoint;
            Level = playerEntity.Level;
        }

        public Guid PlayerId { get; set; }

        public string PlayerName { get; set; }

        public string TemplateId { get; set; }

        public byte Level { get; set; }

        public byte VipLevel { get; set; }

        public ulong TotalFightPoint { get; set; }
    }
}
