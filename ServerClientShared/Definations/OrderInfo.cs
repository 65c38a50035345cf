/*
 * Plain record of an order: string id and type, an OrderStatus, and two unsigned real-money
 * amounts, base and increase.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class OrderInfo
    {
        public string OrderId { get; set; }

        public string OrderType { get; set; }

        public OrderStatus Status { get; set; }

        public uint IncreaseRealMoney { get; set; }

        public uint BaseRealMoney { get; set; }
    }
}
