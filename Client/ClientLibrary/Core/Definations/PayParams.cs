/*
 * Carries one payment's values from the game to the platform's payment call. The constructor takes
 * every value once, and every property has a private setter, so a built PayParams cannot be
 * changed. Nothing here checks or converts a value; each one is stored exactly as the caller
 * passed it.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// One payment as it is handed to the platform's payment: the product, the role paying and
    /// the game's own order, which rides along as CustomData.
    /// </summary>
    public class PayParams
    {
        /// <summary>
        /// Each argument is stored in the property with the matching name. Many neighbouring
        /// arguments are strings or ints, so an argument passed in the wrong position still
        /// compiles. Callers must keep the listed order, and named arguments make the mapping
        /// explicit.
        /// </summary>
        public PayParams(int amount, string orderId, string roleId, string roleName, string thirdPartyUid,
            string thirdPartyAccessToken, int roleLevel, string notifyUrl, string productId, string productName,
            int productCount, string serverId, string serverName, string guildName, int balance, int vipLevel,
            string paySecret, float exchangeRate, string customData, int waresId, string submitTime)
        {
            // Because Amount is in fen, a price of 6 yuan is passed as 600.
            Amount = amount;
            OrderId = orderId;
            RoleId = roleId;
            RoleName = roleName;
            ThirdPartyUid = thirdPartyUid;
            ThirdPartyAccessToken = thirdPartyAccessToken;
            RoleLevel = roleLevel;
            NotifyUrl = notifyUrl;
            ProductId = productId;
            ProductName = productName;
            ProductCount = productCount;
            ServerId = serverId;
            ServerName = serverName;
            GuildName = guildName;
            Balance = balance;
            VipLevel = vipLevel;
            PaySecret = paySecret;
            ExchangeRate = exchangeRate;
            CustomData = customData;
            WaresId = waresId;
            SubmitTime = submitTime;
        }

        /// <summary>
        /// In fen.
        /// </summary>
        public int Amount { get; private set; }

        public string OrderId { get; private set; }

        public string RoleId { get; private set; }

        public string RoleName { get; private set; }

        public string ThirdPartyUid { get; private set; }

        public string ThirdPartyAccessToken { get; private set; }

        public int RoleLevel { get; private set; }

        public string NotifyUrl { get; private set; }

        public string ProductId { get; private set; }

        public string ProductName { get; private set; }

        public int ProductCount { get; private set; }

        public string ServerId { get; private set; }

        public string ServerName { get; private set; }

        public string GuildName { get; private set; }

        /// <summary>
        /// The diamonds the role holds.
        /// </summary>
        public int Balance { get; private set; }

        public int VipLevel { get; private set; }

        public string PaySecret { get; private set; }

        public float ExchangeRate { get; private set; }

        public string CustomData { get; private set; }

        public int WaresId { get; private set; }

        public string SubmitTime { get; private set; }
    }
}
