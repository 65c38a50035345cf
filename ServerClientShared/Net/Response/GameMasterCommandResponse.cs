/*
 * Carries the result of a game master command as one string, which is the entire body; nothing
 * precedes or follows it.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGameMasterCommand)]
    public class GameMasterCommandResponse : ResponseBodyBase
    {
        public string Data { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Data = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(Data);
        }
    }
}
