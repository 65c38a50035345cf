namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// The daily award of the player's arena rank: the rank it was given for, and the diamonds
    /// and honor added.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetArenaRankAward)]
    public class GetArenaRankAwardResponse : ResponseBodyBase
    {
        public int Rank { get; set; }

        public uint AddRealMoney { get; set; }

        public uint AddHonor { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Rank = reader.ReadInt32();
            AddRealMoney = reader.ReadUInt32();
            AddHonor = reader.ReadUInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(Rank);
            writer.Write(AddRealMoney);
            writer.Write(AddHonor);
        }
    }
}
