/*
 * Confirms an avatar save by returning one server DateTime in UploadServerTime, which is the whole
 * body after the result code.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CSaveAvatarPlayerInfo)]
    public class SaveAvatarPlayerInfoResponse : ResponseBodyBase
    {
        public SaveAvatarPlayerInfoResponse() { }

        public DateTime UploadServerTime { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            UploadServerTime = reader.ReadDateTime();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(UploadServerTime);
        }
    }
}
