namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// Shared by the activity and feed-daldedor basic data commands. The whole payload is one
    /// string.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetActivityBasicData, CommandCodes.CGetFeedDaldedorBasicData)]
    public class GetActivityBasicDataResponse : ResponseBodyBase
    {
        public string DataString { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            DataString = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(DataString);
        }
    }
}
