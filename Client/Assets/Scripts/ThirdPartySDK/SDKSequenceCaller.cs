/*
 * Supplies fixed per-channel settings for third-party login and payment SDKs through the
 * IThirdPartySDKConfig contract. SdkConfigBase makes every subclass supply five values (CpId,
 * AppId, AppKey, PayNotifyUrl, SdkType) and gives defaults for the rest, so each concrete class
 * overrides only what its channel differs in. One intermediate concrete class holds shared payment
 * values that seven small subclasses inherit, each changing only SdkType. Every getter returns a
 * constant and no class declares fields, so instances hold no state and need no call order;
 * whichever class a caller picks decides every value it reads.
 */
using System;
using Assets.Scripts.Common.Utils;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Operations;

using UnityEngine;

namespace Assets.Scripts.ThirdPartySDK
{
    /// <summary>
    /// Base for every channel config. The five abstract members have no fallback, while the virtual
    /// ones supply defaults. No class in this file overrides ServerName, IsDebugMode, LogLevel or
    /// Orientation, so every channel here reports an empty server name, debug mode off,
    /// SdkLogLevel.LogDebug and SdkOrientation.Portrait.
    /// </summary>
    internal abstract class SdkConfigBase : IThirdPartySDKConfig
    {
        /// <summary>
        /// Each concrete subclass must override these five members, but several return string.Empty
        /// for CpId, AppId, AppKey or PayNotifyUrl, so callers cannot assume a non-empty result
        /// from any of them.
        /// </summary>
        public abstract string CpId { get; }
        public abstract string AppId { get; }
        public abstract string AppKey { get; }
        public abstract string PayNotifyUrl { get; }
        /// <summary>
        /// No two concrete classes in this file return the same LoginSdkTypes value, so SdkType
        /// tells which class supplied the settings.
        /// </summary>
        public abstract LoginSdkTypes SdkType { get; }        

        /// <summary>
        /// Only two classes override ServerId: the one for LoginSdkTypes.AndroidUc returns "0" and
        /// the one for LoginSdkTypes.AndroidDangle returns "1". Both are strings, not numbers.
        /// </summary>
        public virtual string ServerId { get { return string.Empty; } }
        public virtual string ServerName { get { return string.Empty; } }
        /// <summary>
        /// Three classes override ClientSecret; every other channel gets this empty default.
        /// </summary>
        public virtual string ClientSecret { get { return string.Empty; } }
        public virtual bool IsDebugMode { get { return false; } }
        /// <summary>
        /// Defaults to false; three channel classes below turn it on.
        /// </summary>
        public virtual bool NeedThirdPartyOrderId { get {return false;} }
        /// <summary>
        /// Defaults to true. Only DebugSdkConfig returns false, so every other channel reports that
        /// it can take payments.
        /// </summary>
        public virtual bool Payable { get { return true; } }
        /// <summary>
        /// Defaults to false. Three channels turn it on, and GoogleSDKConfig restates false
        /// explicitly.
        /// </summary>
        public virtual bool NeedPaySecret { get { return false; } }
        public virtual SdkLogLevel LogLevel { get { return SdkLogLevel.LogDebug; } }
        public virtual SdkOrientation Orientation { get { return SdkOrientation.Portrait; } }
    }

    /// <summary>
    /// Inherits CpId, AppId, AppKey, PayNotifyUrl and Payable from OIAppPaySdkConfig and changes
    /// only SdkType. The six classes that follow have the same shape, so editing the parent's
    /// values changes all eight channels at once.
    /// </summary>
    internal class O2144SdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.Android2144; }
        }
    }

    /// <summary>
    /// Like the class above, only SdkType differs from the shared parent values.
    /// </summary>
    internal class OUUSdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidYouyoucun; }
        }
    }

    internal class OAnFengSdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidAnfeng; }
        }
    }

    internal class OOperaSdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidOupeng; }
        }
    }

    /// <summary>
    /// Same pattern again: payment values come from the parent, and only the channel type is its
    /// own.
    /// </summary>
    internal class ONduoaSdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidNduo; }
        }
    }

    internal class OTangguoSdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidTangguo; }
        }
    }
    /// <summary>
    /// Last of the seven subclasses that share the parent's payment values.
    /// </summary>
    internal class OXiongMaoSdkConfig : OIAppPaySdkConfig
    {
        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidXiongmaowan; }
        }
    }

    /// <summary>
    /// Shared settings for the channels that pay through iapppay. It is a concrete class and also
    /// serves a channel on its own, as LoginSdkTypes.AndroidAibei.
    /// </summary>
    internal class OIAppPaySdkConfig : SdkConfigBase
    {
        /// <summary>
        /// Empty for this class and for all seven subclasses, since none of them override it.
        /// </summary>
        public override string CpId
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// AppId and AppKey here are read by all eight channels built on this class; a subclass
        /// that needs different values has to override these getters itself.
        /// </summary>
        public override string AppId
        {
            get
            {
                return "YOUR_IAPPPAY_APP_ID";
            }
        }

        public override string AppKey
        {
            get
            {
                return "YOUR_IAPPPAY_PRIVATE_KEY";
            }
        }

        /// <summary>
        /// A single payment notify address shared by all eight channels on this class.
        /// </summary>
        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/iapppayRecharge"; }
        }

        /// <summary>
        /// Returns the same value as the base default, so it changes nothing now; it keeps these
        /// channels payable even if the base default changes.
        /// </summary>
        public override bool Payable { get { return true; } }

        /// <summary>
        /// Each subclass overrides this getter, so only an instance of this class itself reports
        /// LoginSdkTypes.AndroidAibei.
        /// </summary>
        public override LoginSdkTypes SdkType {
            get { return LoginSdkTypes.AndroidAibei; } 
        }
    }

    /// <summary>
    /// Channel for LoginSdkTypes.Official. It has no ids, keys or notify URL, and Payable is false.
    /// </summary>
    internal class DebugSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get
            {
                return string.Empty;
            }
        }

        public override string AppId
        {
            get
            {
                return string.Empty;
            }
        }

        public override string AppKey
        {
            get
            {
                return string.Empty;
            }
        }

        public override string PayNotifyUrl
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The only override in the file that returns false, so a caller checking Payable treats
        /// this channel as unable to pay.
        /// </summary>
        public override bool Payable { get { return false; } }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.Official;
            }
        }
    }

    /// <summary>
    /// The only class that turns on both NeedThirdPartyOrderId and NeedPaySecret. Its AppKey is
    /// empty, so its channel values are CpId, AppId and the notify URL.
    /// </summary>
    internal class VivoSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return "YOUR_VIVO_CP_ID"; }
        }

        public override string AppId
        {
            get { return "YOUR_VIVO_APP_ID"; }
        }

        public override string AppKey
        {
            get { return string.Empty; }
        }

        public override bool NeedThirdPartyOrderId
        {
            get { return true; }
        }

        public override bool NeedPaySecret
        {
            get { return true; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/vivoRecharge";}
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidVivo;
            }
        }
    }

    /// <summary>
    /// CpId is the literal string "0" rather than empty, and AppKey is empty. Only AppId and the
    /// notify URL carry channel values.
    /// </summary>
    internal class Qihu360SdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return "0"; }
        }

        public override string AppId
        {
            get { return "YOUR_QIHU360_APP_ID"; }
        }

        public override string AppKey
        {
            get { return string.Empty; }
        }

        public override string PayNotifyUrl
        {
            get
            {
                return "http://payment.example/Api/qihuRecharge";
            }
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidQihu360;
            }
        }
    }

    /// <summary>
    /// Besides the required members it overrides ServerId. AppKey is empty while CpId and AppId are
    /// set.
    /// </summary>
    internal class UCSdkConfig : SdkConfigBase
    {
        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidUc;
            }
        }

        public override string ServerId
        {
            get { return "0"; }
        }

        public override string CpId
        {
            get { return "YOUR_UC_CP_ID"; }
        }

        public override string AppId
        {
            get { return "YOUR_UC_APP_ID"; }
        }

        public override string AppKey
        {
            get { return string.Empty; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/ucRecharge"; }
        }
    }

    /// <summary>
    /// Plain pattern: CpId is empty, AppId, AppKey and the notify URL are set, and no defaults are
    /// overridden. The Baidu, Lenovo, Muzhi and Youku classes below have the same shape.
    /// </summary>
    internal class MiSdkConfig : SdkConfigBase
    {
        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidXiaomi;
            }
        }

        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_MI_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_MI_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/xiaomiRecharge"; }
        }
    }

    internal class BaiduSdkConfig : SdkConfigBase
    {
        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidBaidu;
            }
        }

        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_BAIDU_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_BAIDU_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/baiduRecharge"; }
        }
    }

    internal class LenovoSdkConfig : SdkConfigBase
    {
        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidLenovo;
            }
        }

        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_LENOVO_APP_ID"; }
        }

        public override string AppKey
        {
            get
            {
                return "YOUR_LENOVO_PRIVATE_KEY";
            }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/lenovoRecharge"; }
        }
    }

    /// <summary>
    /// Sets ClientSecret as well as AppKey and turns on NeedPaySecret. It keeps the base default
    /// for NeedThirdPartyOrderId.
    /// </summary>
    internal class HuaweiSdkConfig : SdkConfigBase
    {
        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidHuawei;
            }
        }

        public override string CpId
        {
            get { return "YOUR_HUAWEI_CP_ID"; }
        }

        public override string AppId
        {
            get { return "YOUR_HUAWEI_APP_ID"; }
        }

        /// <summary>
        /// Returns the same literal as AppKey below, but the two getters are separate, so editing
        /// one does not update the other.
        /// </summary>
        public override string ClientSecret
        {
            get
            {
                return "YOUR_HUAWEI_PRIVATE_KEY";
            }
        }

        public override bool NeedPaySecret
        {
            get { return true; }
        }

        public override string AppKey
        {
            get
            {
                return "YOUR_HUAWEI_PRIVATE_KEY";
            }
        }

        public override string PayNotifyUrl
        {
            get
            {
                return "http://payment.example/Api/huaweiRecharge";
            }
        }
    }

    internal class MuzhiSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_MUZHI_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_MUZHI_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get
            {
                return "http://payment.example/Api/muzhiRecharge";
            }
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidMuzhiwan;
            }
        }
    }

    /// <summary>
    /// CpId is the literal string "1". AppId, AppKey and the notify URL are all set.
    /// </summary>
    internal class _37SdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return "1"; }
        }

        public override string AppId
        {
            get { return "YOUR_37WAN_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_37WAN_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/com37Recharge"; }
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidSy37;
            }
        }
    }

    /// <summary>
    /// AppKey is empty here, so the channel's values sit in CpId, AppId and the notify URL.
    /// </summary>
    internal class PPSSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return "YOUR_PPS_CP_ID"; }
        }

        public override string AppId
        {
            get { return "YOUR_PPS_APP_ID"; }
        }

        public override string AppKey
        {
            get { return string.Empty; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/ppsRecharge"; }
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidPPS;
            }
        }
    }

    /// <summary>
    /// CpId and AppId are empty. The channel's values are AppKey and ClientSecret, plus the notify
    /// URL.
    /// </summary>
    internal class AnzhiSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return string.Empty; }
        }

        public override string AppKey
        {
            get { return "YOUR_ANZHI_APP_KEY"; }
        }

        public override string ClientSecret
        {
            get { return "YOUR_ANZHI_CLIENT_SECRET"; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/anzhiRecharge"; }
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidAnzhi;
            }
        }
    }

    /// <summary>
    /// The only class that overrides both ServerId and ClientSecret. It sets every required string
    /// as well, so no member it overrides is empty.
    /// </summary>
    internal class DownjoySdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return "YOUR_DOWNJOY_CP_ID"; }
        }

        public override string ServerId
        {
            get { return "1"; }
        }

        public override string AppId
        {
            get { return "YOUR_DOWNJOY_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_DOWNJOY_APP_KEY"; }
        }

        public override string ClientSecret
        {
            get { return "YOUR_DOWNJOY_CLIENT_SECRET"; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/downjoyRecharge"; }
        }

        public override LoginSdkTypes SdkType
        {
            get
            {
                return LoginSdkTypes.AndroidDangle;
            }
        }
    }

    internal class YoukuSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_YOUKU_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_YOUKU_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/youkuRecharge"; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidYouku; }
        }
    }

    /// <summary>
    /// Among the required strings only AppKey has a value; CpId, AppId and PayNotifyUrl are empty.
    /// It also turns on NeedThirdPartyOrderId.
    /// </summary>
    internal class JinliSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return string.Empty; }
        }

        public override string AppKey
        {
            get { return "YOUR_JINLI_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return string.Empty; }
        }

        public override bool NeedThirdPartyOrderId
        {
            get { return true; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidJinli; }
        }
    }

    /// <summary>
    /// Like the class above, it has an empty notify URL and turns on NeedThirdPartyOrderId, but it
    /// also sets AppId.
    /// </summary>
    internal class CoolpadSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_COOLPAD_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_COOLPAD_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return string.Empty; }
        }

        public override bool NeedThirdPartyOrderId
        {
            get { return true; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidKupai; }
        }
    }

    /// <summary>
    /// The notify URL is empty and no flag is overridden, so it keeps the base defaults for
    /// NeedThirdPartyOrderId, NeedPaySecret and Payable.
    /// </summary>
    internal class GuopanSdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return "YOUR_GUOPAN_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_GUOPAN_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return string.Empty; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.GuoPan; }
        }
    }

    /// <summary>
    /// Only AppKey is set. CpId, AppId and the notify URL are empty, and all the base defaults
    /// apply.
    /// </summary>
    internal class _4399SdkConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return string.Empty; }
        }

        public override string AppKey
        {
            get { return "YOUR_4399_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return string.Empty; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.Android4399; }
        }
    }

    /// <summary>
    /// Sets CpId, AppId and AppKey and turns on NeedPaySecret, yet its notify URL is empty.
    /// </summary>
    internal class AipaiSDKConfig : SdkConfigBase
    {
        public override string CpId
        {
            get { return "YOUR_AIPAI_CP_ID"; }
        }

        public override string AppId
        {
            get { return "YOUR_AIPAI_APP_ID"; }
        }

        public override string AppKey
        {
            get { return "YOUR_AIPAI_APP_KEY"; }
        }

        public override string PayNotifyUrl
        {
            get { return string.Empty; }
        }

        public override bool NeedPaySecret
        {
            get { return true; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidAipai; }
        }
    }

    /// <summary>
    /// http://developer.android.com/google/play/billing/billing_reference.html
    /// </summary>
    internal class GoogleSDKConfig : SdkConfigBase
    {
        /// <summary>
        /// CpId, AppId and AppKey are all empty, so the notify URL is this channel's only value.
        /// </summary>
        public override string CpId
        {
            get { return string.Empty; }
        }

        public override string AppId
        {
            get { return String.Empty; }
        }

        public override string AppKey
        {
            get { return string.Empty; }
        }

        public override string PayNotifyUrl
        {
            get { return "http://payment.example/Api/googleRecharge"; }
        }

        /// <summary>
        /// Restates the base default of false, so removing this override would not change the
        /// value.
        /// </summary>
        public override bool NeedPaySecret
        {
            get { return false; }
        }

        public override LoginSdkTypes SdkType
        {
            get { return LoginSdkTypes.AndroidGooglePlay; }
        }
    }

}
