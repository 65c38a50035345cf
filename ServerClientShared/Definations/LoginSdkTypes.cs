namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// The base type is byte, and the channels use 0x00 to 0x3F in order. Official is 0.
    /// </summary>
    public enum LoginSdkTypes : byte
    {
        /// <summary>
        /// Every channel has an explicit value so that stored and transmitted channel ids stay
        /// fixed. A new channel takes the next free value, 0x40.
        /// </summary>
        Official                = 0x00,
        AndroidGfan             = 0x01, // Gfan
        AndroidAppChina         = 0x02, // 应用汇
        AndroidQihu360          = 0x03, // 奇虎360
        Android91               = 0x04, // 91SDK
        AndroidBaiduDuoku       = 0x05, // 百度多酷
        AndroidDangle           = 0x06, // 当乐
        AndroidWandoujia        = 0x07, // 豌豆荚
        AndroidXiaomi           = 0x08, // 小米
        AndroidUc               = 0x09, // UC
        AndroidSina             = 0x0A, // 新浪
        AndroidBaidu            = 0x0B, // 百度
        AndroidHuawei           = 0x0C, // 华为
        AndroidLenovo           = 0x0D, // 联想
        AndroidOPPO             = 0x0E,// OPPO//
        AndroidVivo             = 0x0F,// VIVO//
        AndroidPPS              = 0x10,// PPS//
        AndroidEwan             = 0x11,// 101易玩//
        IOSIwan                 = 0x12,// iwan//
        IOSPp                   = 0x13,// PP//
        IOSApp111               = 0x14,// 应用111//
        AndroidSy37             = 0x15,// 37玩//
        AndroidMuzhiwan         = 0x16,// 木蚂蚁//
        AndroidMuzhiyouwan      = 0x17,// 木蚂游玩//
        AndroidAnzhi            = 0x18,// 安智//
        AndroidAibei            = 0x19,// 爱贝//
        AndroidTangguo          = 0x1A, // 糖果壳
        Android2144             = 0x1B,// 2144//
        AndroidXiongmaowan      = 0x1C, // 熊猫玩
        AndroidChacha           = 0x1d, // 岔岔
        AndroidYouku            = 0x1e, // 优酷
        AndroidKupai            = 0x1f, // 酷派
        AndroidJinli            = 0x20, // 金立
        AndroidAnfeng           = 0x21, // 安锋
        Android4399             = 0x22, // 4399
        AndroidYouyoucun        = 0x23, // 有有村
        AndroidJiudu            = 0x24, // 九度
        AndroidNduo             = 0x25, // N多
        AndroidOupeng           = 0x26, // 欧朋
        AndroidKudong           = 0x27, // 酷动
        AndroidDianxin          = 0x28, // 电信
        AndroidAipai            = 0x29, // 爱派
        AndroidGooglePlay       = 0x2A, // 谷歌内购
        FaceBook                = 0x2B,
        BubbleMix               = 0x2C,
        QQ                      = 0x2D,
        Gionee                  = 0x2E,
        HY                      = 0x2F,
        LenovoNew               = 0x30,
        DangCai                 = 0x31,
        Jolo                    = 0x32,
        Sanxing                 = 0x33,
        GuoPan                  = 0x34,
        Sdk4399_Fang            = 0x35,
        Oneplus                 = 0x36,
        XY                      = 0x37,
        AibeiBoxDestiny         = 0x38,
        AibeiBox35              = 0x39,
        AibeiBox36              = 0x3A,
        AibeiCanvasSus          = 0x3B,
        AibeiCanvasQi           = 0x3C,
        AibeiCanvasExy          = 0x3D,
        AibeiCanvasNewExy       = 0x3E,
        Mol                     = 0x3F
    }
}
