using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// Before a revenge attack: the enemy's name and the global islands the enemy holds, to pick a
    /// target from.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetRevengeIslandInfo)]
    public class GetRevengeIslandInfoResponse : ResponseBodyBase
    {
        public GetRevengeIslandInfoResponse()
        {
            GlobalIslandEntities = new List<GlobalIslandEntity>();
        }

        public string EnemyPlayerName { get; set; }
        public List<GlobalIslandEntity> GlobalIslandEntities { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            EnemyPlayerName = reader.ReadString();
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
                GlobalIslandEntities.Add(PacketUnity.ReadGlobalIslandEntity(reader));
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(EnemyPlayerName);
            // One byte of count; the client shows at most six islands.
            writer.Write((byte)GlobalIslandEntities.Count);
            foreach (var island in GlobalIslandEntities)
                PacketUnity.Write(writer, island);
        }
    }
}
