/*
 * Holds the result of refreshing global islands: the paid refresh count, islands keyed by a byte
 * id, the daldedors keyed by Guid, and the next free refresh time. UnpackResponseBody builds new
 * dictionaries on every call, while PackResponseBody substitutes empty ones for null so that a
 * count of zero is still written.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    /// <summary>
    /// Global island refresh reply. Wire order: refresh count (uint), islands, daldedor, then the
    /// free refresh time last.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CRefreshGlobalIsland)]
    public class GetGlobalIslandResponse : ResponseBodyBase
    {
        public GetGlobalIslandResponse()
        {
        }

        /// <summary>
        /// 玩家的全球岛屿Id和可添加的宝可梦数
        /// </summary>
        public Dictionary<byte, GlobalIslandEntity> GlobalIslandEntities { get; set; }

        /// <summary>
        /// 该岛屿上的宝可梦
        /// </summary>
        public Dictionary<Guid, DaldedorEntity> AllDaldedorsInGlobalIsland { get; set; }

        /// <summary>
        /// 使用现实货币可刷新次数
        /// </summary>
        public uint UseRealMoney { get; set; }

        /// <summary>
        /// 免费刷新时间
        /// </summary>
        public DateTime FreeRefreshTime { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.UseRealMoney = reader.ReadUInt32();

            // One-byte island count; each entry on the wire is a byte key followed by the entity.
            var count = reader.ReadByte();

            this.GlobalIslandEntities = new Dictionary<byte, GlobalIslandEntity>();
            for (int i = 0; i < count; i++)
            {
                // Arguments are evaluated left to right, so the key byte is consumed before the
                // entity; Add throws if the same key appears twice.
                this.GlobalIslandEntities.Add(reader.ReadByte(), PacketUnity.ReadGlobalIslandEntity(reader));
            }

            count = reader.ReadByte();
            this.AllDaldedorsInGlobalIsland = new Dictionary<Guid, DaldedorEntity>();
            for (int i = 0; i < count; i++)
            {
                // Same pattern as the islands: the Guid key precedes each entity on the wire.
                this.AllDaldedorsInGlobalIsland.Add(reader.ReadGuid(), PacketUnity.ReadDaldedorEntity(reader));
            }

            this.FreeRefreshTime = reader.ReadDateTime();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.UseRealMoney);

            // Null is swapped for an empty dictionary and stored back, so a count of 0 is written
            // and later reads of the property are non-null.
            this.GlobalIslandEntities = this.GlobalIslandEntities ?? new Dictionary<byte, GlobalIslandEntity>();
            writer.Write((byte)this.GlobalIslandEntities.Count);
            foreach (var item in this.GlobalIslandEntities)
            {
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

            // Written last, after both collections, matching the final read in UnpackResponseBody.
            writer.Write(this.FreeRefreshTime);
        }
    }
}
