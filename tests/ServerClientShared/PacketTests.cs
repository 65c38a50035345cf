/*
 * Tests the Packet wire format. A request and a response survive Pack or ToBytes and then Unpack
 * with header fields and body intact. Large bodies are compressed past CompressThreshold unless
 * NeverCompress is set. Truncated input and buffers that are too short are rejected, and
 * CreateResponseBody maps commands to response body types. Unpack's last argument is true where a
 * request body is read and false for the response.
 */
using System;
using System.IO;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Xunit;

namespace Dalnolio.Daldedor.Tests.ServerClientShared
{
    public class PacketTests
    {
        [Fact]
        public void RequestBodyRoundTripsThroughPacket()
        {
            var packet = new Packet(CommandCodes.CLogin);
            // ClientType is set before packing and must come back as the short 7.
            packet.Header.ClientType = 7;
            // The body mixes a non-ASCII user name, an empty password and a null Imei, and each
            // must stay distinct after the round trip.
            packet.SetBody(new LoginRequest
            {
                DeviceId = "device", UserName = "用户abc", Password = "", Imei = null,
                SdkType = LoginSdkTypes.AndroidBaiduDuoku, IsCreateGuest = false, Create = true
            });
            var buffer = new byte[512];
            // Packing at offset 3 checks that offsets are honoured; ReadPacketSize at the same
            // offset returns the length Pack wrote.
            int written = packet.Pack(buffer, 3, buffer.Length - 3);

            Assert.Equal(written, Packet.ReadPacketSize(buffer, 3));
            var read = Packet.Unpack(buffer, 3, written, true);

            Assert.Equal(packet.Header.Identifier, read.Header.Identifier);
            Assert.Equal(CommandCodes.CLogin, read.Header.Command);
            Assert.Equal((short)7, read.Header.ClientType);
            Assert.Equal(Packet.CurrentProtocolVersion, read.Header.ProtocolVersion);
            Assert.False(read.Header.IsBodyCompressed);
            var body = Assert.IsType<LoginRequest>(read.Body);
            Assert.Equal("device", body.DeviceId);
            Assert.Equal("用户abc", body.UserName);
            Assert.Equal("", body.Password);
            Assert.Null(body.Imei);
            Assert.Equal(LoginSdkTypes.AndroidBaiduDuoku, body.SdkType);
            Assert.True(body.Create);
        }

        [Fact]
        public void ResponseBodyRoundTripsThroughPacket()
        {
            var response = new HelloResponse
            {
                Result = GameErrorCode.ServerUnderMaintaince, ServerId = 12, IsAllowConnect = true,
                ServerTime = new DateTime(2015, 3, 4, 5, 6, 7, DateTimeKind.Utc)
            };
            response.CoreSetting.MaxLevel = 80;
            response.CoreSetting.SendMessageCD = 2.5;
            response.CoreSetting.ServerId = "s12";
            response.CoreSetting.RefreshArenaShopHours.AddRange(new byte[] { 9, 21 });
            response.CoreSetting.RecoverFightCountSeconds = 600;
            var packet = new Packet(CommandCodes.CHello);
            // A non-Ok header status travels with the body rather than replacing it.
            packet.Header.StatusCode = ProtocolStatusCodes.VersionError;
            packet.SetBody(response);
            // ToBytes returns just the packet, so its length equals the header's PacketSize.
            var bytes = packet.ToBytes();

            var read = Packet.Unpack(bytes, 0, bytes.Length, false);

            Assert.Equal(ProtocolStatusCodes.VersionError, read.Header.StatusCode);
            Assert.Equal(bytes.Length, read.Header.PacketSize);
            var body = Assert.IsType<HelloResponse>(read.Body);
            Assert.Equal(GameErrorCode.ServerUnderMaintaince, body.Result);
            Assert.Equal(12, body.ServerId);
            Assert.True(body.IsAllowConnect);
            // IsAllowNewUserConnect was never set and comes back false.
            Assert.False(body.IsAllowNewUserConnect);
            Assert.Equal(response.ServerTime, body.ServerTime);
            Assert.Equal(80, body.CoreSetting.MaxLevel);
            Assert.Equal(2.5, body.CoreSetting.SendMessageCD);
            Assert.Equal("s12", body.CoreSetting.ServerId);
            Assert.Equal(new byte[] { 9, 21 }, body.CoreSetting.RefreshArenaShopHours);
            Assert.Equal(600, body.CoreSetting.RecoverFightCountSeconds);
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void LargeBodyIsCompressedUnlessNeverCompress(bool neverCompress, bool compressed)
        {
            var request = new FightWithGlobalRequest { MapNumber = 4 };
            // Two hundred copies of one Guid make a repetitive body far above the 100-byte
            // threshold.
            request.DaldedorIds.AddRange(Enumerable.Repeat(Guid.NewGuid(), 200));
            var packet = new Packet(CommandCodes.CRobGlobalIsland) { NeverCompress = neverCompress, CompressThreshold = 100 };
            packet.SetBody(request);
            var bytes = packet.ToBytes();

            var read = Packet.Unpack(bytes, 0, bytes.Length, true);

            Assert.Equal(compressed, read.Header.IsBodyCompressed);
            // The raw content is 2 bytes plus 16 per Guid: 2 + 200 × 16 = 3202.
            Assert.Equal(2 + 200 * 16, read.Header.PacketContentRawLength);
            // Only the compressed packet is smaller than the header plus the raw content.
            Assert.Equal(compressed, bytes.Length < Packet.HeaderLength + read.Header.PacketContentRawLength);
            var body = Assert.IsType<FightWithGlobalRequest>(read.Body);
            Assert.Equal(4, body.MapNumber);
            Assert.Equal(request.DaldedorIds, body.DaldedorIds);
        }

        [Fact]
        public void TruncatedPacketIsRejected()
        {
            var packet = new Packet(CommandCodes.CSelectPlayer);
            packet.SetBody(new SimpleGuidRequest { Id = Guid.NewGuid() });
            var bytes = packet.ToBytes();

            // Unpacking one byte short throws InvalidDataException, and packing into a buffer one
            // byte short throws ArgumentException.
            Assert.Throws<InvalidDataException>(() => Packet.Unpack(bytes, 0, bytes.Length - 1, true));
            Assert.Throws<ArgumentException>(() => packet.Pack(new byte[bytes.Length - 1], 0, bytes.Length - 1));
        }

        [Theory]
        [InlineData(CommandCodes.CGetMailAttachments, typeof(GetMailAttachmentResponse))]
        [InlineData(CommandCodes.CGetAllMailAttachments, typeof(GetAllMailAttachmentsResponse))]
        [InlineData(CommandCodes.CGetActivityAward, typeof(ReciveActivityAwardResponse))]
        [InlineData(CommandCodes.CRobGlobalIsland, typeof(FightInGlobalIslandResponse))]
        [InlineData(CommandCodes.CRecordDebugInfo, null)]
        public void ResponseBodyIsFoundByItsTag(CommandCodes command, Type bodyType)
        {
            // A command with no response body, like CRecordDebugInfo, makes CreateResponseBody
            // return null, which ?. passes on as a null type.
            Assert.Equal(bodyType, PacketBodyBase.CreateResponseBody(command)?.GetType());
        }
    }
}
