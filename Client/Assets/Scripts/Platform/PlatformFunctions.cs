/*
 * Adapts shared client calls to a native mobile build, mostly by calling Android Java classes
 * through AndroidJavaClass and AndroidJavaObject or by handing work to SdkProvider.Instance. The
 * two channel lookups read the SDK type from SDKConfigHelper.GetConfig() on every call and map it
 * to a short string. A type listed with a `break` throws NotImplementedException, and a value with
 * no case at all throws ArgumentOutOfRangeException. The only state kept between calls is the
 * cached Android Wi-Fi service handle. Video playback is done by the small VideoPlayer component,
 * which removes itself once playback returns.
 */
using UnityEngine;
using Assets.Scripts.Text;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using UnityEngine.EventSystems;
using Assets.Scripts.UI.Page;

using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using System;
using Assets.Scripts.Commands;
using Assets.Scripts.Update;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.TransportDefinations.Request;
using Assets.Scripts.Common;
using Assets.Scripts.Common.ResourceManagement;
using Assets.Scripts.Common.AssetBundles;
using Assets.Scripts.UI.Page.Common.Transition;
using Dalnolio.Daldedor.ClientLibrary.Core.Resources;
using Dalnolio.Daldedor.ServerClientShared.TransportDefinations.Response;
using Dalnolio.Daldedor.ServerClientShared.Implements;
using Assets.Scripts.UI.Page.Common.Transition.I;
using Assets.Scripts.RPCCore;
using Assets.Scripts.ThirdPartySDK;
namespace Assets.Scripts.Platform
{
    /// <summary>
    /// Build for native android/ios platform.
    /// </summary>
    public class PlatformFunctions : Dalnolio.Daldedor.ClientLibrary.Core.Extensions.SingletonBase<PlatformFunctions>, IPlatformFunctions
    {
        /// <summary>
        /// The private constructor stops callers from using `new`, so the class is reached through
        /// its SingletonBase parent.
        /// </summary>
        private PlatformFunctions()
        {
        }

        /// <summary>
        /// Filled on the first GetMacAddress call and reused afterwards, so the system service is
        /// looked up only once.
        /// </summary>
        AndroidJavaObject _wifiManager;
        /// <summary>
        /// Returns the Wi-Fi MAC string that Android reports, or an empty string when the Java call
        /// returns null. It is Android-only because it goes through the Unity player activity.
        /// </summary>
        public string GetMacAddress()
        {
            
            var mac = string.Empty;

            if (_wifiManager == null)
            {
                // The `using` block disposes only the activity handle; the service object taken
                // from it is stored in the field and stays alive for later calls.
                using (var currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    _wifiManager = currentActivity.Call<AndroidJavaObject>("getSystemService", "wifi");
                }
            }

            // Each call asks for fresh connection info, so a changed connection is picked up even
            // though the service handle is cached.
            mac = _wifiManager.Call<AndroidJavaObject>("getConnectionInfo").Call<string>("getMacAddress");
            
            // Turns a null from the Java side into an empty string, so the log line and callers
            // never see null.
            mac = mac ?? string.Empty;
            DebugLog.LogDebug("MAC Address:{0}",mac);
            return mac;

        }


        public string GetUrlForWWW(string rawPath)
        {
            //若要使用WWW加载StreamingAssets（本地资源路径），需加上file://前缀
            if (!rawPath.Contains("//"))
            {
                rawPath = "file://" + rawPath;
            }
            return rawPath;
        }

        /// <summary>
        /// Creates a new GameObject for each call. When a parent is given, the object is attached
        /// under it; otherwise it stays at the scene root.
        /// </summary>
        public void PlayVideo(string videoPath, Transform parent = null)
        {
            GameObject videoPlayerObj = new GameObject("VideoPlayer");
            if (parent != null)
            {
                videoPlayerObj.transform.parent = parent;
            }
            // Playback and the component's removal both happen inside Play, so there is nothing to
            // await after this line.
            VideoPlayer videoPlayer = videoPlayerObj.AddComponent<VideoPlayer>();
            videoPlayer.Play(videoPath);
        }

        public void DebugBreak()
        {
            Debug.DebugBreak();
        }

        /// <summary>
        /// Maps the configured login SDK type to the short channel code used for recharge. Only
        /// types with a `return` have a code. For example, AndroidGooglePlay yields "GGPL", while
        /// FaceBook reaches the `break` and then the throw below.
        /// </summary>
        public string GetRechargePlatformCode()
        {
            var config = SDKConfigHelper.GetConfig();

            switch (config.SdkType)
            {
                case LoginSdkTypes.Official:
                    return "O";
                case LoginSdkTypes.FaceBook:
                    break;
                case LoginSdkTypes.BubbleMix:
                    break;
                case LoginSdkTypes.AndroidQihu360:
                    return "QH";
                case LoginSdkTypes.QQ:
                    break;
                case LoginSdkTypes.AndroidWandoujia:
                    break;
                case LoginSdkTypes.AndroidDangle:
                    return "DL";
                case LoginSdkTypes.AndroidMuzhiwan:
                    break;
                case LoginSdkTypes.AndroidXiaomi:
                    return "MI";
                case LoginSdkTypes.AndroidUc:
                    return "UC";
                case LoginSdkTypes.Gionee:
                    break;
                case LoginSdkTypes.AndroidBaidu:
                    return "BD";
                case LoginSdkTypes.AndroidHuawei:
                    return "HW";
                case LoginSdkTypes.AndroidLenovo:
                    return "LX";
                case LoginSdkTypes.AndroidOPPO:
                    return "OP";
                case LoginSdkTypes.AndroidVivo:
                    return "BBK";
                case LoginSdkTypes.AndroidPPS:
                    return "PPS";
                case LoginSdkTypes.AndroidEwan:
                    return "EW";
                case LoginSdkTypes.HY:
                    break;
                case LoginSdkTypes.LenovoNew:
                    break;
                case LoginSdkTypes.DangCai:
                    break;
                case LoginSdkTypes.AndroidSy37:
                    return "37";
                case LoginSdkTypes.Jolo:
                    break;
                case LoginSdkTypes.Sanxing:
                    return "MZ";
                case LoginSdkTypes.AndroidAnzhi:
                    return "ANZ";
                case LoginSdkTypes.AndroidAibei:
                    return "AB";
                case LoginSdkTypes.AndroidTangguo:
                    return "TG";
                case LoginSdkTypes.Android2144:
                    return "2144";
                case LoginSdkTypes.AndroidXiongmaowan:
                    return "XMW";
                case LoginSdkTypes.GuoPan:
                    return "GP";
                case LoginSdkTypes.AndroidYouku:
                    return "YK";
                case LoginSdkTypes.AndroidKupai:
                    return "KP";
                case LoginSdkTypes.AndroidJinli:
                    return "JL";
                case LoginSdkTypes.AndroidAnfeng:
                    return "AF";
                case LoginSdkTypes.Android4399:
                    return "4399";
                case LoginSdkTypes.AndroidYouyoucun:
                    return "UU";
                case LoginSdkTypes.Sdk4399_Fang:
                    break;
                case LoginSdkTypes.AndroidNduo:
                    return "ND";
                case LoginSdkTypes.AndroidOupeng:
                    return "OPR";
                case LoginSdkTypes.Oneplus:
                    break;
                case LoginSdkTypes.XY:
                    break;
                case LoginSdkTypes.AndroidAipai:
                    return "AP";
                case LoginSdkTypes.AndroidGooglePlay:
                    return "GGPL";
                // Reached only for an SdkType value that has no case in this switch.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Reached by every listed type whose case ends in `break`. The message says the
            // channel id has not been added yet.
            throw new NotImplementedException("尚未添加对应的渠道Id");
        }

        /// <summary>
        /// Shows a quit dialog built on the Java side; any result from the dialog is handled there,
        /// not returned here.
        /// </summary>
        public void ShowNativeQuitPrompt()
        {
            var dialog = new AndroidJavaClass("com.dalnolio.unity.plugin.NativeDialog");
            dialog.CallStatic("ShowQuitDialog");
        }

        /// <summary>
        /// Delegates to the SDK provider; delayMs is passed through without checks.
        /// </summary>
        public void RestartApp(int delayMs)
        {
            SdkProvider.Instance.RestartApp(delayMs);
        }

        /// <summary>
        /// Hands the download URL, version string and size to the SDK provider, which does the
        /// download and install.
        /// </summary>
        public void AutoUpdate(string url, string newVer, int size)
        {
            SdkProvider.Instance.DownloadAndInstallUpdate(url, newVer, size);
        }

        /// <summary>
        /// Always false in this build, whatever SDK type is configured.
        /// </summary>
        public bool IsUsingThirdPartyUserSystem()
        {
            return false;
        }

        /// <summary>
        /// Fixed to true because this class is only used for the native device build.
        /// </summary>
        public bool RunningOnRealMobileDevicePlatform
        {
            get { return true; }
        }

        public string TalkingDataAppId
        {
            get
            {
                return "YOUR_TALKINGDATA_APP_ID";
            }
        }

        /// <summary>
        /// Builds the analytics channel id from the same SDK type as GetRechargePlatformCode, but
        /// the strings differ. For example, AndroidQihu360 gives "360" here and "QH" there.
        /// Unmapped types throw in the same way.
        /// </summary>
        public string TalkingDataChannelId
        {
            get
            {
                var config = SDKConfigHelper.GetConfig();
                switch (config.SdkType)
                {
                    case LoginSdkTypes.Official:
                        return "AndroidDebug";
                    case LoginSdkTypes.FaceBook:
                        break;
                    case LoginSdkTypes.BubbleMix:
                        break;
                    case LoginSdkTypes.AndroidQihu360:
                        return "360";
                    case LoginSdkTypes.QQ:
                        break;
                    case LoginSdkTypes.AndroidWandoujia:
                        break;
                    case LoginSdkTypes.AndroidDangle:
                        return "DOWNJOY";
                    case LoginSdkTypes.AndroidMuzhiwan:
                        break;
                    case LoginSdkTypes.AndroidXiaomi:
                        return "MI";
                    case LoginSdkTypes.AndroidUc:
                        return "UC";
                    case LoginSdkTypes.Gionee:
                        break;
                    case LoginSdkTypes.AndroidBaidu:
                        return "BAIDU";
                    case LoginSdkTypes.AndroidHuawei:
                        return "HUAWEI";
                    case LoginSdkTypes.AndroidLenovo:
                        return "LENOVO";
                    case LoginSdkTypes.AndroidOPPO:
                        return "OPPO";
                    case LoginSdkTypes.AndroidVivo:
                        return "Vivo";
                    case LoginSdkTypes.AndroidPPS:
                        return "PPS";
                    case LoginSdkTypes.AndroidEwan:
                        return"EWan";
                    case LoginSdkTypes.HY:
                        break;
                    case LoginSdkTypes.LenovoNew:
                        break;
                    case LoginSdkTypes.DangCai:
                        break;
                    case LoginSdkTypes.AndroidSy37:
                        return "37Wan";
                    case LoginSdkTypes.Jolo:
                        break;
                    case LoginSdkTypes.Sanxing:
                        return "Muzhi";
                    case LoginSdkTypes.AndroidAnzhi:
                        return "ANZHI";
                    case LoginSdkTypes.AndroidAibei:
                        return "AndroidOfficial_IAppPay";
                    case LoginSdkTypes.AndroidTangguo:
                        return "AndroidOfficial_Tangguo";
                    case LoginSdkTypes.Android2144:
                        return "AndroidOfficial_2144";
                    case LoginSdkTypes.AndroidXiongmaowan:
                        return "AndroidOfficial_Xiongmao";
                    case LoginSdkTypes.GuoPan:
                        return "GUOPAN";
                    case LoginSdkTypes.AndroidYouku:
                        return "YOUKU";
                    case LoginSdkTypes.AndroidKupai:
                        return "KUPAI";
                    case LoginSdkTypes.AndroidJinli:
                        return "JINLI";
                    case LoginSdkTypes.AndroidAnfeng:
                        return "AndroidOfficial_Anfeng";
                    case LoginSdkTypes.Android4399:
                        return "4399";
                    case LoginSdkTypes.AndroidYouyoucun:
                        return "AndroidOfficial_UU";
                    case LoginSdkTypes.Sdk4399_Fang:
                        break;
                    case LoginSdkTypes.AndroidNduo:
                        return "AndroidOfficial_Nduoa";
                    case LoginSdkTypes.AndroidOupeng:
                        return "AndroidOfficial_Opera";
                    case LoginSdkTypes.Oneplus:
                        break;
                    case LoginSdkTypes.XY:
                        break;
                    case LoginSdkTypes.AndroidAipai:
                        return "AIPAI";
                    case LoginSdkTypes.AndroidGooglePlay:
                        return "GOOGLE";
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Same outcome as in GetRechargePlatformCode: a listed type that only breaks ends
                // here with NotImplementedException.
                throw new NotImplementedException("尚未添加对应的渠道Id");
            }
        }

        public void SDKInit()
        {
            SdkProvider.Instance.SdkInit();
            return;
        }

        /// <summary>
        /// Schedules a local notification through a static Java method. The enum is cast to int
        /// because the Java side takes a plain int for the type. Cancelling later with the same
        /// type is what matches it.
        /// </summary>
        public void AddNotificationPush(NotificationTypes type, string message, int dueTimestamp, int repeatMs)
        {
            using (var jclazz = new AndroidJavaClass("com.dalnolio.unity.plugin.Daldedor2015ActivityBase"))
            {
                // dueTimestamp and repeatMs are forwarded unchanged, so their units are whatever
                // the Java method expects.
                jclazz.CallStatic("AddNotification", (int)type, message, dueTimestamp, repeatMs);
            }
        }

        /// <summary>
        /// Cancels by type only, using the same int cast as AddNotificationPush.
        /// </summary>
        public void CancelNotificationPush(NotificationTypes type)
        {
            using (var jclazz = new AndroidJavaClass("com.dalnolio.unity.plugin.Daldedor2015ActivityBase"))
            {
                jclazz.CallStatic("CancelNotification", (int)type);
            }
        }
    }

    /// <summary>
    /// Plays a single full-screen movie and then removes this component.
    /// </summary>
    class VideoPlayer : ExtendedMonoBehaviour
    {



        /// <summary>
        /// Uses Unity's full-screen handheld playback, which fills the screen over a black
        /// background and ends when the user touches the screen.
        /// </summary>
        public void Play(string movieName)
        {
            Handheld.PlayFullScreenMovie(movieName, Color.black,
                FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);

            // Runs right after PlayFullScreenMovie returns, so the removal happens once the movie
            // call ends and not in a later frame.
            OnVideoDismiss();
        }

        private void OnVideoDismiss()
        {
            Destroy(this);
        }
    }
}
