namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// The order the server opened for a recharge, with what the platform's payment needs: the
    /// platform's own order id, the server's signature and the time the order was made.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CMakeOrder)]
    public class MakeOrderResponse : ResponseBodyBase
    {
        public string OrderId { get; set; }

        public string ThirdPartyOrderId { get; set; }

        public string PaySecret { get; set; }

        public string SubmitTime { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            OrderId = reader.ReadString();
            ThirdPartyOrderId = reader.ReadString();
            PaySecret = reader.ReadString();
            SubmitTime = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(OrderId);
            writer.Write(ThirdPartyOrderId);
            writer.Write(PaySecret);
            writer.Write(SubmitTime);
        }
    }
}
