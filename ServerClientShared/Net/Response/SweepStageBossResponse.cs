/*
 * Answers a stage boss sweep with the post-fight changes followed by the eight-byte game-money
 * total.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CSweepStageBoss })]
    public class SweepStageBossResponse : ResponseBodyBase
    {


        public PlayerChangesAfterFight PlayerChangesAfterFight { get; set; }

        public ulong GameMoney { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            PlayerChangesAfterFight = PacketUnity.ReadPlayerChangesAfterFight(reader);
            GameMoney = reader.ReadUInt64();

        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // A null change set is replaced on the instance with an empty one before writing, so
            // the nested structure is still written ahead of GameMoney.
            PlayerChangesAfterFight = PlayerChangesAfterFight ?? new PlayerChangesAfterFight();
            PacketUnity.Write(writer, PlayerChangesAfterFight);
            writer.Write(GameMoney);
        }
    }
}
