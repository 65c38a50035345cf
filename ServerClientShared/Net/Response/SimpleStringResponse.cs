/*
 * Sends a single string as the whole response body for several unrelated commands, written and
 * read with the serializer's string methods.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CGetServerAnnouncement, 
                                          CommandCodes.CUpdatePlayerTitle,
                                          CommandCodes.CGetCardValidPeriod,
                                          CommandCodes.CGetFeedDaldedorAward })]
    public class SimpleStringResponse : ResponseBodyBase
    {
        // Message is the only field on the wire, so every listed command shares this layout.
        public string Message { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Message = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(Message);
        }
    }
}
