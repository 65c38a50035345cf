/*
 * Packs the server's greeting as a fixed run of fields: the id as an Int32, two booleans for
 * letting players and new players connect, the clock as a DateTime, then the core settings block
 * through PacketUnity. Unpack reads them back in exactly that order, so reordering either side
 * shifts every later field.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// The game server's greeting: its id, whether it lets players and new players in, its clock,
    /// and the core settings it runs with.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CHello)]
    public class HelloResponse : ResponseBodyBase
    {
        public HelloResponse()
        {
            // CoreSetting starts as an empty entity, so it is non-null even before Unpack replaces
            // it.
            CoreSetting = new CoreSettingEntity();
        }

        public int ServerId { get; set; }
        public bool IsAllowConnect { get; set; }
        public bool IsAllowNewUserConnect { get; set; }
        public DateTime ServerTime { get; set; }
        public CoreSettingEntity CoreSetting { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            ServerId = reader.ReadInt32();
            IsAllowConnect = reader.ReadBoolean();
            IsAllowNewUserConnect = reader.ReadBoolean();
            ServerTime = reader.ReadDateTime();
            CoreSetting = PacketUnity.ReadCoreSettingEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(ServerId);
            writer.Write(IsAllowConnect);
            writer.Write(IsAllowNewUserConnect);
            writer.Write(ServerTime);
            PacketUnity.Write(writer, CoreSetting);
        }
    }
}
