/*
 * Carries the full island map state in one reply: treasure island and master island timings,
 * treasure-hunt action points and VIP purchase data, unclaimed game money, then four collections.
 * UnpackResponseBody and PackResponseBody walk the fields in exactly the same order, which differs
 * from the order the properties are declared in. Three collections use a one-byte count and the
 * history list uses a four-byte int count. Packing replaces null collections with empty ones and
 * stores them back on the object.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CGetIslandMap)]
    public class GetIslandMapResponse : ResponseBodyBase
    {
        public GetIslandMapResponse()
        {
        }

        /// <summary>
        /// 宝藏岛刷新时间
        /// </summary>
        public DateTime TreasureShowTime { get; set; }

        /// <summary>
        /// 宝藏岛消失时间
        /// </summary>
        public DateTime TreasureDiggingTime { get; set; }

        /// <summary>
        /// 解锁地图序号
        /// </summary>
        public byte TreasureMapNumber { get; set; }

        public string TreasureId { get; set; }

        /// <summary>
        /// 大师岛刷新时间
        /// </summary>
        public DateTime MasterShowTime { get; set; }

        /// <summary>
        /// 大师岛刷新时间
        /// </summary>
        public DateTime RefreshTime { get; set; }

        /// <summary>
        /// 大师岛解锁地图序号
        /// </summary>
        public byte MasterMapNumber { get; set; }

        /// <summary>
        /// 大师岛id
        /// </summary>
        public string MasterTemplateId { get; set; }

        /// <summary>
        /// 大师岛宝可梦刷新时间
        /// </summary>
        public DateTime MasterContentRefreshTime { get; set; }

        /// <summary>
        /// 已拥有的寻宝次数
        /// </summary>
        public byte ActionPoint { get; set; }

        /// <summary>
        /// Vip已经购买的次数
        /// </summary>
        public byte VipBuyActionPointCount { get; set; }

        /// <summary>
        /// 寻宝次数的下次恢复时间
        /// </summary>
        public DateTime ActionRecoveryTime { get; set; }

        /// <summary>
        /// Vip上次购买寻宝次数的时间
        /// </summary>
        public DateTime VipLastBuyTime { get; set; }

        /// <summary>
        /// 全球岛屿解锁次数
        /// </summary>
        public byte UnlockId { get; set; }

        /// <summary>
        /// 免费刷新的时间
        /// </summary>
        public DateTime FreeRefreshTime { get; set; }

        /// <summary>
        /// 每日特殊岛屿
        /// </summary>
        public List<PrivateIsland> ChangePrivateIslands { get; set; }

        /// <summary>
        /// 小岛上所有的情报
        /// </summary>
        public Dictionary<byte, GlobalIslandEntity> GlobalIslandEntities { get; set; }

        /// <summary>
        /// 小岛上所有宝可梦
        /// </summary>
        public Dictionary<Guid, DaldedorEntity> AllDaldedorsInGlobalIsland { get; set; }

        /// <summary>
        /// 全球岛屿历史
        /// </summary>
        public List<GlobalIslandHistory> GlobalIslandHistories { get; set; }

        /// <summary>
        /// 未领取的系统奖励游戏币
        /// </summary>
        public uint UnrewardGameMoney { get; set; }

        /// <summary>
        /// Reads the fixed-size and string fields first, then each collection; every collection is
        /// created anew here, so unpacking replaces any earlier contents.
        /// </summary>
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Treasure island block: two times, the map number byte, then its id string.
            this.TreasureShowTime = reader.ReadDateTime();
            this.TreasureDiggingTime = reader.ReadDateTime();
            this.TreasureMapNumber = reader.ReadByte();
            this.TreasureId = reader.ReadString();

            this.MasterShowTime = reader.ReadDateTime();
            this.RefreshTime = reader.ReadDateTime();
            this.MasterMapNumber = reader.ReadByte();
            this.MasterTemplateId = reader.ReadString();
            this.MasterContentRefreshTime = reader.ReadDateTime();

            // Action points and the VIP purchase count are single bytes, so each ranges from 0 to
            // 255.
            this.ActionPoint = reader.ReadByte();
            this.VipBuyActionPointCount = reader.ReadByte();
            this.ActionRecoveryTime = reader.ReadDateTime();
            this.VipLastBuyTime = reader.ReadDateTime();
            // FreeRefreshTime is read before UnlockId, the reverse of their declaration order; the
            // packer uses the same order.
            this.FreeRefreshTime = reader.ReadDateTime();
            this.UnlockId = reader.ReadByte();

            // 未领取的系统所有奖励
            this.UnrewardGameMoney = reader.ReadUInt32();

            // Each daily special island is parsed on its own, with no key in front of it.
            var count = reader.ReadByte();
            this.ChangePrivateIslands = new List<PrivateIsland>();
            for (int i = 0; i < count; i++)
            {
                this.ChangePrivateIslands.Add(PacketUnity.ReadPrivateIsland(reader));
            }

            count = reader.ReadByte();
            this.GlobalIslandEntities = new Dictionary<byte, GlobalIslandEntity>();
            for (int i = 0; i < count; i++)
            {
                // The byte key is consumed before the entity because arguments evaluate left to
                // right; a repeated key makes Add throw.
                this.GlobalIslandEntities.Add(reader.ReadByte(), PacketUnity.ReadGlobalIslandEntity(reader));
            }

            count = reader.ReadByte();
            this.AllDaldedorsInGlobalIsland = new Dictionary<Guid, DaldedorEntity>();
            for (int i = 0; i < count; i++)
            {
                // Guid key first, then the entity, as the packer writes them.
                this.AllDaldedorsInGlobalIsland.Add(reader.ReadGuid(), PacketUnity.ReadDaldedorEntity(reader));
            }

            // Unlike the other three collections, the history count is a four-byte Int32, so it is
            // not limited to 255 entries.
            int histroyCount = reader.ReadInt32();
            this.GlobalIslandHistories = new List<GlobalIslandHistory>();
            for (int i = 0; i < histroyCount; i++)
            {
                this.GlobalIslandHistories.Add(PacketUnity.ReadGlobalIslandHistory(reader));
            }
        }

        /// <summary>
        /// Mirrors UnpackResponseBody field for field; changing the order or width of any write
        /// here needs the same change there.
        /// </summary>
        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.TreasureShowTime);
            writer.Write(this.TreasureDiggingTime);
            writer.Write(this.TreasureMapNumber);
            writer.Write(this.TreasureId);

            writer.Write(this.MasterShowTime);
            writer.Write(this.RefreshTime);
            writer.Write(this.MasterMapNumber);
            writer.Write(this.MasterTemplateId);
            writer.Write(this.MasterContentRefreshTime);

            writer.Write(this.ActionPoint);
            writer.Write(this.VipBuyActionPointCount);
            writer.Write(this.ActionRecoveryTime);
            writer.Write(this.VipLastBuyTime);
            writer.Write(this.FreeRefreshTime);
            writer.Write(this.UnlockId);

            writer.Write(this.UnrewardGameMoney);

            // Null collections become empty ones and are stored back, so a zero count is written
            // and the object stays usable after packing.
            this.ChangePrivateIslands = this.ChangePrivateIslands ?? new List<PrivateIsland>();
            // The byte cast pairs with the ReadByte on the reading side.
            writer.Write((byte)this.ChangePrivateIslands.Count);
            foreach (var item in this.ChangePrivateIslands)
            {
                PacketUnity.Write(writer, item);
            }

            this.GlobalIslandEntities = this.GlobalIslandEntities ?? new Dictionary<byte, GlobalIslandEntity>();
            writer.Write((byte)this.GlobalIslandEntities.Count);
            foreach (var item in this.GlobalIslandEntities)
            {
                // Key written before value, the order in which the reader consumes them.
                writer.Write(item.Key);
                PacketUnity.Write(writer, item.Value);
            }

            this.AllDaldedorsInGlobalIsland = this.AllDaldedorsInGlobalIsland ?? new Dictionary<Guid, DaldedorEntity>();
            writer.Write((byte)this.AllDaldedorsInGlobalIsland.Count);
            foreach (var item in this.AllDaldedorsInGlobalIsland)
            {
                writer.Write(item.Key);
                PacketUnity.Write(writer, item.Value);
            }

            this.GlobalIslandHistories = this.GlobalIslandHistories ?? new List<GlobalIslandHistory>();
            // Written without a byte cast, so the int count pairs with ReadInt32 in
            // UnpackResponseBody.
            writer.Write(this.GlobalIslandHistories.Count);
            foreach (var item in this.GlobalIslandHistories)
            {
                PacketUnity.Write(writer, item);
            }
        }
    }
}
