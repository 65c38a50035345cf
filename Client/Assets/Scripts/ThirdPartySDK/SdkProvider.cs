using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Unity.EventReceivers;

namespace Assets.Scripts.ThirdPartySDK
{
    internal class SdkProvider : SingletonBase<SdkProvider>
    {
        private SdkProvider()
        {
        }

        public void SdkInit()
        {
            var callbackObject = new GameObject("SdkCallbackObject");
            callbackObject.AddComponent<Callbacks>();
            Debug.Log(callbackObject.name);

            var config = SDKConfigHelper.GetConfig();
#if UNITY_ANDROID
            CallSdkInitApi(config.CpId, config.AppId, config.AppKey, config.ClientSecret
                , config.ServerId, config.ServerName, config.Orientation,
                config.IsDebugMode, config.LogLevel);
#endif
        }

        public void Pay(PayParams payParams)
        {
#if UNITY_ANDROID

            DebugLog.LogDebug(
                "[DEBUG] Calling pay with param: orderId:{0},amount:{1},product:{2},serverId:{3},extData:{4}",
                payParams.OrderId,
                payParams.Amount,
                payParams.ProductId,
                payParams.ServerId,
                payParams.CustomData);

            CallSdkPayApi(payParams.Amount, payParams.OrderId, payParams.RoleId, payParams.RoleName,
                payParams.ThirdPartyUid, payParams.ThirdPartyAccessToken,
                payParams.RoleLevel, payParams.NotifyUrl, payParams.ProductId, payParams.ProductName,
                payParams.ProductCount,
                payParams.ServerId, payParams.ServerName, payParams.GuildName,
                payParams.Balance, payParams.VipLevel, payParams.PaySecret, payParams.ExchangeRate, payParams.CustomData,
                payParams.WaresId, payParams.SubmitTime);

#endif
        }

        public void ShowQuit()
        {
#if UNITY_ANDROID
            CallSdkShowQuitApi();
#endif
        }

        public void Dispose()
        {
#if UNITY_ANDROID
            CallSdkDisposeApi();
#endif
        }

        public void Login()
        {
#if UNITY_ANDROID
            CallSdkLoginApi();
#endif
        }

        public void Logout()
        {
#if UNITY_ANDROID
            CallSdkLogoutApi();
#endif
        }

        public string GetUserId()
        {
#if UNITY_ANDROID
            return CallSdkGetUserIdApi();
#endif
            return "";
        }

        public string GetAccessToken()
        {
#if UNITY_ANDROID
            return CallSdkGetAccessTokenApi();
#endif
            return "";
        }

        public void DownloadAndInstallUpdate(string url, string ver, int size)
        {
#if UNITY_ANDROID && ! UNITY_EDITOR
            CallAutoUpdateApi(url, ver, size);
#endif

        }

        public void RestartApp(int restartDelay)
        {
#if UNITY_ANDROID
            CallRestartApi(restartDelay);
#endif

        }

        public void SubmitExtendInfo(
            string appId,
            string roleId,
            string roleName,
            int roleLevel,
            string serverId,
            string serverName,
            string guildName,
            int balance,
            int vipLevel)
        {
#if UNITY_ANDROID
            CallSdkSubmitExtendInfo(appId, roleId, roleName, roleLevel, serverId, serverName, guildName, balance, vipLevel);
#endif
        }

        public void SubmitGameProcessInfo(
            GameProcessStages stage,
            string appId,
            string roleId,
            string roleName,
            int roleLevel,
            string serverId,
            string serverName,
            string guildName,
            int balance,
            int vipLevel)
        {
#if UNITY_ANDROID
            CallSdkSubmitGameProcessInfo((int)stage, appId, roleId, roleName, roleLevel, serverId, serverName, guildName, balance, vipLevel);
#endif
        }

        #region Android SDK调用

#if UNITY_ANDROID

        private static void CallSdkInitApi(
            string cpId, string appId, string appKey, string clientSecret, string serverId,
            string serverName, SdkOrientation orientation, bool isDebugMode, SdkLogLevel logLevel)
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling InitSDK...");
                jo.CallStatic("InitSDK"
                    , cpId, appId, appKey, clientSecret, serverId, serverName, (int) orientation, isDebugMode, (int) logLevel, false, false);
            }
        }

        private static string CallSdkGetUserIdApi()
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling GetUserId...");
                return jo.CallStatic<string>("GetUserId");
            }
        }

        private static string CallSdkGetAccessTokenApi()
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling GetAccessToken...");
                return jo.CallStatic<string>("GetAccessToken");
            }
        }

        private static void CallRestartApi(int restartTime)
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.plugin.Daldedor2015ActivityBase"))
            {
                DebugLog.LogDebug("[DEBUG] Calling Restart...");
                jo.CallStatic("restart", restartTime);
            }
        }

        private static void CallAutoUpdateApi(string url, string ver, int size)
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.plugin.Daldedor2015ActivityBase"))
            {
                DebugLog.LogDebug("[DEBUG] Calling AutoUpdate...");
                jo.CallStatic("AutoUpdate", url, ver, size);
            }
        }

        private static void CallSdkLogoutApi()
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling Logout...");
                jo.CallStatic("Logout");
            }
        }

        private static void CallSdkShowQuitApi()
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling ShowQuit...");
                jo.CallStatic("ShowQuit");
            }
        }

        private static void CallSdkDisposeApi()
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling Dispose...");
                jo.CallStatic("Dispose");
            }
        }

        private static void CallSdkLoginApi()
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling ShowLogin...");
                jo.CallStatic("ShowLogin");
            }
        }

        private static void CallSdkPayApi(
            int amount,
            string orderId,
            string roleId,
            string roleName,
            string thirdPartyUid,
            string thirdpartyAccessToken,
            int roleLevel,
            string notifyUrl,
            string productId,
            string productName,
            int productCount,
            string serverId,
            string serverName,
            string guildName,
            int balance,
            int vipLevel,
            string paySecret,
            float exchangeRate,
            string customData,
            int waresId,
            string submitTime)
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling Pay...");

                jo.CallStatic("Pay", amount, orderId, roleId, roleName,
                    thirdPartyUid, thirdpartyAccessToken,
                    roleLevel, notifyUrl, productId, productName, productCount, serverId,
                    serverName, guildName, balance,
                    vipLevel, paySecret, exchangeRate,
                    customData, waresId, submitTime
                    );

            }
        }

        private static void CallSdkSubmitExtendInfo(
            string appId,
            string roleId,
            string roleName,
            int roleLevel,
            string serverId,
            string serverName,
            string guildName,
            int balance,
            int vipLevel)
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling SubmitExtendInfo...");

                jo.CallStatic("SubmitExtendInfo", appId, roleId, roleName, roleLevel, serverId, serverName, guildName, balance, vipLevel);
            }
        }

        private static void CallSdkSubmitGameProcessInfo(
            int process,
            string appId,
            string roleId,
            string roleName,
            int roleLevel,
            string serverId,
            string serverName,
            string guildName,
            int balance,
            int vipLevel)
        {
            using (var jo = new AndroidJavaClass("com.dalnolio.unity.sdkinterface.UnityThirdPartySdk"))
            {
                DebugLog.LogDebug("[DEBUG] Calling SubmitGameProcessInfo...");

                jo.CallStatic("SubmitGameProcessInfo", process, appId, roleId, roleName, roleLevel, serverId, serverName, guildName, balance, vipLevel);
            }
        }

#endif

        #endregion
    }
}
