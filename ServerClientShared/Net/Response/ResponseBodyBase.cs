/*
 * Base for every response body, placing a result code ahead of the command-specific fields.
 * Subclasses only read and write what follows that code, because the result is handled before them
 * in both directions.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    public abstract class ResponseBodyBase : PacketBodyBase
    {
        protected abstract void UnpackResponseBody(IByteStreamSerializer reader);

        protected abstract void PackResponseBody(IByteStreamSerializer writer);

        protected ResponseBodyBase() { }

        public GameErrorCode Result { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            // The code is read as an unsigned 32-bit value and cast to GameErrorCode.
            Result = (GameErrorCode)reader.ReadUInt32();
            UnpackResponseBody(reader);
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(Result);
            PackResponseBody(writer);
        }
    }
}
