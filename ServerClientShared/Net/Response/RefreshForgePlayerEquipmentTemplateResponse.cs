/*
 * Extends the forge equipment template response with the player's real money balance, which is
 * appended after everything the base class writes.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CRefreshForgePlayerEquipmentTemplate)]
    public class RefreshForgePlayerEquipmentTemplateResponse : GetForgePlayerEquipmentTemplateResponse
    {
        public RefreshForgePlayerEquipmentTemplateResponse()
        {        }
           public uint RealMoney {
            get;  set;
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // The base body must be read first because RealMoney sits after it on the wire; Pack
            // keeps the same order.
            base.UnpackResponseBody(reader);
            RealMoney = reader.ReadUInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            base.PackResponseBody(writer);
             writer.Write(RealMoney);
        }
    }
}
