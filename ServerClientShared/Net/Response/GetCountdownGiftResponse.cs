/*
 * Carries one DateTime, the award time, as the entire body. Its byte layout is set by the
 * serializer's DateTime read and write pair.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetCountdownGift)]
    public class GetCountdownGiftResponse : ResponseBodyBase
    {
        public DateTime AwardTime { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            AwardTime = reader.ReadDateTime();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(AwardTime);
        }
    }
}
