/*
 * Numeric result codes kept in one uint enum: Ok is zero and each failure sits in a feature block
 * whose base looks like 0x8000X000, such as 0x80001000 for login or 0x80016000 for equipment.
 * Every member besides Ok has the top bit set, so any failure compares above 0x7FFFFFFF. Members
 * carry explicit values, so moving a line does not change its code, but two names given one value
 * would compare equal and could not be told apart. Within most blocks the low digits count in
 * decimal style, jumping from ...09 to ...10.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
using Dalnolio.Daldedor.ServerClientShared.Definations;


/// <summary>
/// The uint base lets values from 0x80000000 up be written without casts; read as a signed 32-bit
/// int, the same bits are negative, so 0x80000000 becomes -2147483648 and 0x80001000 becomes
/// -2147479552.
/// </summary>
public enum GameErrorCode : uint
{
    /// <summary>
    /// Ok is the only member below 0x80000000, and it is also the value an unassigned GameErrorCode
    /// holds, since an enum defaults to zero.
    /// </summary>
    Ok = 0,

    #region 基础错误码

    /// <summary>
    /// Basic block, 0x80000000 to 0x80000004; UnspecifiedError takes the lowest error value, the
    /// top bit alone.
    /// </summary>
    UnspecifiedError     = 0x80000000, // 2147483648
    /// <summary>
    /// ArgumentInvalid, InvalidParameter (0x80013000) and RequestArgumentError (0x80014003) are
    /// three separate values, so a check against one of them does not match the others.
    /// </summary>
    ArgumentInvalid      = 0x80000001, // 2147483649
    RequestTimedOut      = 0x80000002, // 2147483650
    NetworkError         = 0x80000003, // 2147483651
    ServerUnderMaintaince= 0x80000004, // 2147483652

    #endregion

    #region 登陆相关错误码

    /// <summary>
    /// Login block, 0x80001000 to 0x80001022, with 23 codes.
    /// </summary>
    GeneralLoginError         = 0x80001000, // 2147487744
    InvalidSession            = 0x80001001, // 2147487745
    LoginCredentialNotMatch   = 0x80001002, // 2147487746
    DeviceIdNeeded            = 0x80001003, // 2147487747
    DeviceAlreadyBinded       = 0x80001004, // 2147487748
    LoginApiVerifyFailed      = 0x80001005, // 2147487749

    EmailNotAvailable         = 0x80001006, // 2147487750

    PlayerNameNotAvailable    = 0x80001007, // 2147487751
    AlreadyRegistered         = 0x80001008, // 2147487752
    UserNameNotAvailable      = 0x80001009, // 2147487753

    /// <summary>
    /// UserIsBanned is 0x80001010, right after 0x80001009, because hex letters A to F are skipped;
    /// its decimal value, 2147487760, lies 7 above UserNameNotAvailable's 2147487753.
    /// </summary>
    UserIsBanned              = 0x80001010, // 2147487760
    NoMorePlayerCreationAllowed = 0x80001011, // 2147487761
    UserIdInvalid             = 0x80001012, // 2147487762
    /// <summary>
    /// Player names get five validation codes, 0x80001013 to 0x80001017; user names get three,
    /// 0x80001018 to 0x80001020, with no bad-word or character code of their own.
    /// </summary>
    PlayerNameHasBadWord      = 0x80001013, // 2147487763
    PlayerNameHasExist        = 0x80001014, // 2147487764
    PlayerNameTooShort        = 0x80001015, // 2147487765
    PlayerNameTooLong         = 0x80001016, // 2147487766
    PlayerNameInvalidChar     = 0x80001017, // 2147487767
    UserNameHasExist          = 0x80001018, // 2147487768
    UserNameTooShort          = 0x80001019, // 2147487769
    UserNameTooLong           = 0x80001020, // 2147487776
    TitleHasBadWord           = 0x80001021, // 2147487777
    PlayerTitleTooLong        = 0x80001022, // 2147487778

    #endregion

    /// <summary>
    /// InvalidOperation opens the 0x80002000 block outside any region; the money codes after it
    /// come as a not-enough and exceed pair for each currency, with real money at 0x80002001 and
    /// 0x80002002 and game money at 0x80002003 and 0x80002004.
    /// </summary>
    InvalidOperation                = 0x80002000, // 2147491840
    RealMoneyIsNotEnough            = 0x80002001, // 2147491841
    RealMoneyExceed                 = 0x80002002, // 2147491842
    GameMoneyIsNotEnough            = 0x80002003, // 2147491843
    GameMoneyExceed                 = 0x80002004, // 2147491844

    #region 通用的错误码
    /// <summary>
    /// The general codes continue the same 0x80002xxx block from 0x80002005 rather than opening a
    /// block of their own, so this block ends at 0x80002009.
    /// </summary>
    PlayerNotFound                  = 0x80002005, // 2147491845
    UserNotFound                    = 0x80002006, // 2147491846
    GameMasterNotFount              = 0x80002007, // 2147491847
    /// <summary>
    /// One of several level checks that have separate codes, alongside LevelNotEnoughToOpenThisSlot
    /// 0x80006006, NotReachTheGenerateLevel 0x80006046, NotReachTheLevelLimiteOfGuild 0x80018000
    /// and NotReachTheLevelLimiteOfOpenIslandMap 0x80021027.
    /// </summary>
    NotReachedTheLevelCondition     = 0x80002008, // 2147491848
    NotReachedTheVipLevelCondition  = 0x80002009, // 2147491849

    #endregion

    #region 聊天相关错误码

    /// <summary>
    /// Chat block, 0x80003000 to 0x80003005, six codes.
    /// </summary>
    TooMuchCharacters       = 0x80003000, // 2147495936
    SendTooFrequent         = 0x80003001, // 2147495937
    ReciverNotOnline        = 0x80003002, // 2147495938
    BalcklistContainPlayer  = 0x80003003, // 2147495939
    /// <summary>
    /// A chat code, separate from the friend block's HasInBlacklist 0x80005006.
    /// </summary>
    HasReachedMaxBlacklistCount = 0x80003004, // 2147495940
    CantSendEmptyMessage    = 0x80003005, // 2147495941

    #endregion

    #region  邮箱附件相关错误码

    /// <summary>
    /// Mail block, 0x80004000 to 0x80004002.
    /// </summary>
    AttachmentNotFound      = 0x80004000, // 2147500032
    MailHasGetAttachment    = 0x80004001,  // 2147500033
    MailNotFound            = 0x80004002, // 2147500034

    #endregion

    #region 好友相关错误码

    /// <summary>
    /// Friend block, 0x80005000 to 0x80005015, sixteen codes; ApplyFriendIdError sits at the base.
    /// </summary>
    ApplyFriendIdError      = 0x80005000,  // 2147504128
    HasAppliedThisFriend    = 0x80005001, // 2147504129
    HasBeenFriend           = 0x80005002, // 2147504130
    HasReachedMaxRecommendCount = 0x80005003, // 2147504131
    HasReachedMaxApplyCount = 0x80005004, // 2147504132
    HasCancelApply          = 0x80005005, // 2147504133
    /// <summary>
    /// From here on the friend block has no decimal comments: HasInBlacklist 0x80005006 is
    /// 2147504134, and the block's last code, 0x80005015, is 2147504149.
    /// </summary>
    HasInBlacklist          = 0x80005006,
    /// <summary>
    /// TreeHasRipe through CantStealSelf, 0x80005007 to 0x80005014, share the friend block rather
    /// than holding a block of their own.
    /// </summary>
    TreeHasRipe             = 0x80005007,
    HasReachMaxWaterCount   = 0x80005008,
    IsWateredByPlayer       = 0x80005009,

    TreeHasNotRipe          = 0x80005010,
    IsWateredFriend         = 0x80005011,
    HasReachMaxStealCount   = 0x80005012,
    IsStoleFriend           = 0x80005013,

    CantStealSelf           = 0x80005014,

    HasReachedMaxBeappliedCount = 0x80005015,

    #endregion


    #region 宝可梦相关错误码

    /// <summary>
    /// The daldedor group runs from 0x80006000 to 0x80006058. Because of the decimal-style hex
    /// numbering, codes ending in A to F are never used.
    /// </summary>
    DaldedorLevelGetCurrentMax   = 0x80006000,
    DaldedorExpericeGetCurrentMax = 0x80006001,
    DaldedorNotFound             = 0x80006002,
    SlotPositionInvalid         = 0x80006003,
    AllEffortAttributeGetMax    = 0x80006004,
    PlayerDonnotHasThisDaldedor = 0x80006005,
    LevelNotEnoughToOpenThisSlot = 0x80006006,
    ThisSlotHaveContainSkill = 0x80006007,  // 宝可梦已经存在该技能
    EvovleCountNotEnough = 0x80006008,
    DaldedorNotReachEvolveLevel = 0x80006009, // 宝可梦未到达进化等级 
    /// <summary>
    /// NotHasCosumeItem at 0x80006010 is 2147508240 in decimal, 7 above
    /// DaldedorNotReachEvolveLevel's 2147508233.
    /// </summary>
    NotHasCosumeItem = 0x80006010, // 没有消耗道具
    NotExpPotion = 0x80006011,
    ThisTypeSkillHasLearn = 0x80006012,
    IsNotSkillBook = 0x80006013,
    SkillTypeNotEqual = 0x80006014,
    SkillHasReachMax = 0x80006015,
    DaldedorIsLocked = 0x80006016, // 宝可梦已被上锁
    ThisSlotNotContainSkill = 0x80006017, // 该技能槽还没有技能
    DaldedorCountIsWrong = 0x80006018, // 宝可梦个数不正确
    DaldedorCountIsLocked = 0x80006019, // 宝可梦数量已经被锁定
    DaldedorNotNeedLearnEquipment = 0x80006020, // 宝可梦没有装备学习装备
    DaldedorHasGetEnoughLearnEquipment = 0x80006021, // 宝可梦已经得到足够的学习装备
    NoGenerateCountCanBuy = 0x80006022,
    NotReachTheLimitedCount = 0x80006023,
    VariantCannotGenerate = 0x80006024,
    YouHaveEnterOrCreateGenerateRoom = 0x80006025,
    HasReachMaxExpandCount = 0x80006026,
    DaldedorNotEquipThisBerry = 0x80006027, // 宝可梦没有装备此果实
	DaldedorHasEquipedBerry = 0x80006028, // 宝可梦已经装备此果实
    YouHaveAddDaldedorInGenerateRoom = 0x80006029, // 你已经在房间生放入了宝可梦

    /// <summary>
    /// Room codes such as TheRoomIsFull 0x80006030 and RoomNotFound 0x80006039 are part of the
    /// daldedor block and are interleaved with the other daldedor codes.
    /// </summary>
    TheRoomIsFull = 0x80006030,
    DefenseSlotFull = 0x80006031, // 防卫栏已满
    LoadStatusFailed = 0x80006032,

    CreateDaldedorNotFound = 0x80006033,
    CreatePlayerNotFound = 0x80006034,
    GenerateCountNotEnough = 0x80006035,
    PlayerNotHasThisDaldedor = 0x80006036,
    GenerateRoomTitleNotAllownEmpty = 0x80006037,
    TheSexIsSame = 0x80006038,
    RoomNotFound = 0x80006039,
    YouHaveAddThisDaldedorInGenerateRoom = 0x80006040,
    YouNotHaveAddThisDaldedorInGenerateRoom = 0x80006041,
    YouNotHaveAddDaldedorInGenerateRoom = 0x80006042,
    NotRoomCreator = 0x80006043,
    NotRoomAttendent = 0x80006044,

    FightCountReachedMax = 0x80006045, //战斗次数达到上限
    NotReachTheGenerateLevel = 0x80006046, //繁殖房间开启等级不够
    /// <summary>
    /// DaldedorBagIsFull is distinct from PlayerEquipmentBagIsFull 0x80016029 and
    /// PlayerEquipmentInventoryIsFull 0x80016007.
    /// </summary>
    DaldedorBagIsFull = 0x80006047,
    DaldedorInventoryNotFound = 0x80006048,
    YouDonnotHaveOwnRoom = 0x80006049,
    GalleryModelNotFound = 0x80006050,   //没有找到图鉴模板
    NotRearchRefreshEffortLimited = 0x80006051, // 没有到洗澡等级限制
    /// <summary>
    /// This code and DaldedorNotReachEvolveLevel, 0x80006009, are two separate values.
    /// </summary>
    NotRearchEvolveLimitedLevel = 0x80006052, //没有到达进化等级限制
    DaldedorIsInFight = 0x80006053, //宝可梦正在战斗中
    BerryCountIsWrong = 0x80006054, //果实的数量不正确 
    DaldedorCountIsForbiddenWonder = 0x80006055, //不能提交这个数量的宝可梦到奇迹交易所
    EvovleConsumeDaldedorCountNotMatch = 0x80006056, //进化消耗的宝可梦的数量不匹配或者不统一
    EvovleConsumeDaldedorRarityNotMatch = 0x80006057, //进化消耗的宝可梦的Rarity不匹配或者不统一
    /// <summary>
    /// 0x80006058 is the last daldedor code; under this block's counting the next values would be
    /// 0x80006059 and then 0x80006060.
    /// </summary>
    WonderTradeConsumeDaldedorRarityNotMatch = 0x80006058, //奇迹交易消耗的宝可梦的Rarity不匹配或者不统一
    #endregion

    #region 道具相关错误码
    /// <summary>
    /// Item block, 0x80008000 to 0x80008003; ItemNotEnough is distinct from the currency codes
    /// RealMoneyIsNotEnough and GameMoneyIsNotEnough in the 0x80002xxx block.
    /// </summary>
    ItemNotExist                        = 0x80008000,
    ItemNotEnough                       = 0x80008001,
    ItemCannotIncreaseFightTime         = 0x80008002,   // 一天内道具只能使用一个
    ItemInventoryNotFound               = 0x80008003,
    #endregion

    #region  竞技场相关错误码
    /// <summary>
    /// Arena block, 0x80009000 to 0x80009007.
    /// </summary>
    CantFightWithSelf                = 0x80009000, // 不能自己打自己
    NotReachedTheRankCondition       = 0x80009001, // 未解锁排行榜功能
    FightWithBossCountNotEnought     = 0x80009002, // 木桩挑战次数不够
    PlayerArenaNotFound              = 0x80009003,
    ArenaRankIsSettling              = 0x80009004,
    NoArenaRank                      = 0x80009005,
    NoAward                          = 0x80009006,
    AwardHasReceived                 = 0x80009007,
    #endregion

    #region 商城相关错误码
    /// <summary>
    /// The block number also counts in decimal style: the shop block 0x80010000 follows the arena
    /// block 0x80009000, so in decimal the two bases are 2147520512 and 2147549184, 28672 apart
    /// rather than 4096.
    /// </summary>
    CanAutoRefreshShopItems = 0x80010000,
    ShopNotFound = 0x80010001,
    ShopItemNotFound = 0x80010002,
    ShopHasRefreshed = 0x80010003,
    HonorNotEnough = 0x80010004,
    ItemIsNotSalable = 0x80010005,
    BuyGameMoneyCountReachedMax = 0x80010006,
    ShopItemHasBeenSold = 0x80010007,
    #endregion

    #region 试炼之塔 相关错误码
    /// <summary>
    /// Tower block, 0x80011000 to 0x80011003.
    /// </summary>
    DestinyTowerLayerError = 0x80011000,
    DestinyTowerNotCoolDown = 0x80011001,
    HasReachedMaxLayer = 0x80011002,
    NotReachedTheLayerCondition     = 0x80011003, // 未解开下一层
    #endregion

    #region 快速战斗相关错误码
    /// <summary>
    /// Quick fight block, 0x80012000 to 0x80012008.
    /// </summary>
    TheStageIsLocked = 0x80012000,
    NotGetTheReFreshTime = 0x80012001,
    RefreshFastFightCountNotEnought = 0x80012002,
    NoNewFight = 0x80012003,
    CanNotSweepTheStage = 0x80012004,
    VipCanBuyCountNotEnough = 0x80012005,
    NoFristStageAward = 0x80012006,
    NotRearchQuickFightLevelLimited = 0x80012007, // 没有到达快速战斗等级限制
	NotReachTheLevelOfStage = 0x80012008, // 副本没有达到解锁玩家等级
    #endregion


    #region  兑换码相关错误码

    /// <summary>
    /// Cd-key block, 0x80013000 to 0x80013014; ServerError at 0x80013010 belongs to this block and
    /// is separate from UnspecifiedError in the basic block.
    /// </summary>
    InvalidParameter                        = 0x80013000, // 2147561472
    CdKeyCanNotUsedInThisServer             = 0x80013001, // 这个Cdkey不能在该服务器使用
    CdKeyHasBeenUsed                        = 0x80013002, // 该cdkey已经使用过
    CdKeyOutOfTime                          = 0x80013003, // 已经过了cdkey的有效期
    CdKeyServerNotOk                        = 0x80013004, // cdkey的服务器无效
    NotHasAwardItemTemplate                 = 0x80013005, // 兑换的礼品可能删除了，找不到
    NotHasAwardDaldedorTemplate              = 0x80013006, // 礼品兑换的宝可梦模板没找到
    NotHasAwardEquipmentTemplate            = 0x80013007, // 礼品兑换的装备模板没找到
    WrongCdKey                              = 0x80013008, // 兑换码无效
    NotYetInForce                           = 0x80013009, // 该兑换码尚未启用。
    ServerError                             = 0x80013010, // 服务器出错。
    HasGet                                  = 0x80013011, // 你已领取该类奖励。
    YouHasGetAnotherCdKeyWhichCannotExistByThisOne     = 0x80013012, // 您已使用过其它礼品码，不能同时使用两个礼品码
    CdKeyChannelWrong                                  = 0x80013013, // cdkey的channel和玩家所在的平台不符合。
    /// <summary>
    /// CdKeyError and WrongCdKey, 0x80013008, are two separate values, so handling one does not
    /// catch the other.
    /// </summary>
    CdKeyError                              = 0x80013014, // 兑换码错误
    #endregion

    #region 活动相关
    /// <summary>
    /// Activity block, 0x80014000 to 0x80014015, sixteen codes.
    /// </summary>
    CantReciveLoginActivityAward                    = 0x80014000, // 玩家不满足领取每日登陆活动的条件，可能玩家点太快了
    LoginActivityAwardHasReceived                   = 0x80014001, // 玩家已经领取过今天的活动奖励了
    ActivityNotFound                                = 0x80014002, // 找不到这个活动
    RequestArgumentError                            = 0x80014003, // 客户端参数错误
    HasRecivedLoginActivityAward                    = 0x80014004, // 玩家已经领取过登录充值活动奖励了
    NotRecharged                                    = 0x80014005, // 玩家没有在活动时间充值过，无法领取奖励
    /// <summary>
    /// LoginActivityAwardHasReceived 0x80014001, HasRecivedLoginActivityAward 0x80014004 and this
    /// code are three separate values.
    /// </summary>
    ActivityAwardHasReceived                        = 0x80014006, // 玩家已经领取过该活动奖励了
    ActivityNotActivated                            = 0x80014007, // 该活动没有开启
    ActivityHasStopped                              = 0x80014008, // 活动已经停止
    RechargeAmountNotEnough                         = 0x80014009, // 指定时间内的充值额没有达到要求
    ContinuousRechargeCountNotEnough                = 0x80014010, // 指定时间内的连续充值次数没有达到要求
    NotReachTheFightPointLimit                      = 0x80014011, // 战力排行榜活动，没有达到战力排行榜的领奖要求
    NotReachActivityAwardTime                       = 0x80014012, // 领奖时间不在有效日期内
    NoMoreActivity                                  = 0x80014013, // 满足条件的活动已经领取完了
    NotRecivePreActivityAward                       = 0x80014014, // 没有领取上一个活动的奖励
    NotReachRechargeAmount                          = 0x80014015, // 没有达到充值额度
    #endregion

    #region  个性化相关
    /// <summary>
    /// Personalisation block, 0x80015000 to 0x80015001.
    /// </summary>
    PictureTooLarge = 0x80015000, // 头像过大
    InvalidPicture = 0x80015001, // 头像文件错误
    #endregion

    #region 装备系统相关
    /// <summary>
    /// Equipment block, 0x80016000 to 0x80016035, the largest block; it has 36 codes and takes
    /// every value in that decimal-style range.
    /// </summary>
    HasEquipmentInThisPart = 0x80016000, // 这个位置还有装备
    ThisPartDonotHaveEquiment = 0x80016001, // 没有这个部位的装备
    PartNotFixed = 0x80016002, // 装备不匹配
    OldPlayerEquipmentNotFound = 0x80016003, // 源装备没有找到
    FusionPointNotEnough = 0x80016004, // 熔炼值不足
    PlayerEquipmentInventoryNotFound       = 0x80016005, // 玩家装备背包没有找到
    PlayerEquipmentNotFound                = 0x80016006, // 玩家装备没有找到
    PlayerEquipmentInventoryIsFull         = 0x80016007, // 玩家装备背包满了    
    PlayerEquipmentHasReachedMaxLevel      = 0x80016008, // 角色装备等级达到最大等级
    PlayerEquipmentEnhanceLogicError       = 0x80016009, // 玩法系统的action错误
    PlayerEquipmentHasEquipped             = 0x80016010, // 玩家装备已被装备    
    PlayerEquipmentCantFusion              = 0x80016011, // 角色装备不能吞噬            
    CantSwallowEquipment                   = 0x80016012, // 不能吞噬该装备            
    RelicHasReachedMaxLevel                = 0x80016013, // 圣物已经升到最大等级
    PlayerEquipmentPartNotMatch        = 0x80016014,   // 玩家装备部位匹配错误   
    PlayerEquipmentIsNotRelic              = 0x80016015, // 没有选择display的圣物        
    ToPlayerEquipmentIsRelic               = 0x80016016, // 被选择display的设备没是圣物
    JewelPositionError                     = 0x80016017, // 生石槽位置错误
    JewelPositionNotOpened                 = 0x80016018, // 生石槽没有开放
    JewelPositionIsInlaid                  = 0x80016019, // 生石槽已经镶嵌了生石
    JewelPositionIsNotInlaid              = 0x80016020,  // 生石槽没有镶嵌生石
    PlayerEquipmentHasDrilled              = 0x80016021,  // 装备已经打孔过
    /// <summary>
    /// PlayerEquipmentIsEquipped and PlayerEquipmentHasEquipped, 0x80016010, are two distinct
    /// values, so code matching one will not match the other.
    /// </summary>
    PlayerEquipmentIsEquipped              = 0x80016022,  // 玩家装备已经装备
    PlayerEquipmentIsNotBelongToPlayer     = 0x80016023,  // 玩家装备不属于玩家
    PlayerEquipmentHasNotExist             = 0x80016024,  // 角色装备不存在
    JewelCantDisassemble                   = 0x80016025,  // 生石不能分解
    JewelPositionIsOpened                  = 0x80016026,  // 生石位置已经开放
    SameTypeJewelHasInlaid                 = 0x80016027,  // 玩家装备上已经镶嵌了相同类型的生石
    NothingToDigout                        = 0x80016028,  // 角色装备没有东西可以挖出
    PlayerEquipmentBagIsFull               = 0x80016029,  // 背包已经满了
    JewelHasReachedMaxLevel                = 0x80016030,  // 生石已经达到最大等级

    CantLockAllAttributes                  = 0x80016031, // 不能锁定全部属性
    PlayerEquipmentIsExist                = 0x80016032,  // 装备已经存在    
    SameEquipment                          = 0x80016033,  // 同一件装备
    PlayerEquipmentIsNotEquipped           = 0x80016034,  // 装备没有装备
        NoPlayerEquipmentWillBeChanged         = 0x80016035,  // 装备没有转变

    #endregion

    #region 技能系统相关
    /// <summary>
    /// Skill block, 0x80017000 to 0x80017006.
    /// </summary>
    SkillLevelGetMax = 0x80017000, // 技能达到最大等级
    PlayerHasLearnThisSkill = 0x80017001, // 该技能已经学习了
    PlayerCannotLearnThisSkill = 0x80017002, // 不能学习该技能
    PlayerNotRearchTheLimiteLevelOfSkill = 0x80017003, // 角色没有达到技能等级限制
    SkillNotFound = 0x80017004, // 技能没有找到    
    PlayerHasNotLearnThisSkill                = 0x80017005,// 角色没有学习该技能
    SkillLevelRearchPlayerLevel               = 0x80017006, // 技能到达了玩家的等级。
    #endregion

    #region 帮会相关错误码

    /// <summary>
    /// Guild block, 0x80018000 to 0x80018022, with 23 codes.
    /// </summary>
    NotReachTheLevelLimiteOfGuild             = 0x80018000, // 2147581952 
    GuildNotFound                             = 0x80018001, // 2147581953
    PlayerAlreadyHaveGuild                    = 0x80018002, // 2147581954
    TheGuildNameHasBeenUsed                   = 0x80018003, // 2147581955
    GuildNameTooLong                          = 0x80018004, // 2147581956
    GuildNameTooShort                         = 0x80018005, // 2147581957
    GuildNameNotAvailable                     = 0x80018006, // 2147581958
    GuildNameIsEmpty                          = 0x80018007, // 2147581959
    PlayerNotHaveGuild                        = 0x80018008, // 2147581960
    PlayerNotHasRight                         = 0x80018009, // 2147581961
    GuildNameHasBadWord                       = 0x80018010, // 2147581968
    GuildTitleHasBadWord                      = 0x80018011, // 2147581969
    GuildMemberIsFull                         = 0x80018012, // 2147581970
    NewMaterNotGuildMember                    = 0x80018013, // 2147581971
    /// <summary>
    /// NotGuildMember and PlayerNotHaveGuild, 0x80018008, are separate values.
    /// </summary>
    NotGuildMember                            = 0x80018014, // 2147581972
    InvalidTitleChange                        = 0x80018015, // 2147581973
    ViceCountIsFull                           = 0x80018016, // 2147581974
    PlayerHasGuildCheckIn                     = 0x80018017, // 2147581975
    GuildShopNotFound                         = 0x80018018, // 2147581976
    GuildContributionNotEnough                = 0x80018019, // 2147581977
    PlayerNoLeftDonationCountToday            = 0x80018020, // 2147581984
    PresidentCannotLeave                      = 0x80018021, // 2147581985
    NotReachTheFightPointLimiteOfGuild        = 0x80018022, // 2147581986

    #endregion

    #region 帮会对抗相关

    // LogicServer相关
    NotLogicServer                            = 0x80019000, // 非LS服务器
    /// <summary>
    /// Guild-competition block, 0x80019000 to 0x80019013; NotLogicServer holds the base 0x80019000.
    /// </summary>
    InCalculatingOrStartingTime               = 0x80019001, // 计算时间
    PlayerNotInGroupCompetition               = 0x80019002, // 玩家未参加帮会对抗
    NotGetTheTurnTime                         = 0x80019003, // 没有到轮次的时间
    NoNeedToBuyInvicible                      = 0x80019004, // 玩家不用购买帮会无敌
    DeadPlayerCannotBuyInvicible              = 0x80019005, // 玩家已死不能购买帮会无敌
    CompetitionWillEnd                        = 0x80019006, // 活动结束阶段无法操作
    EnemyNotFoundOrNotInSameTeam              = 0x80019007, // 同一场中未找到对手或对手与自己不在一个队伍中
    CompetitionGroupNotFound                  = 0x80019008, // 未找到正确的场次
    PlayerHasEnoughPoint                      = 0x80019009, // 玩家有足够的帮会贡献
    /// <summary>
    /// EnemyNotFound and EnemyNotFoundOrNotInSameTeam, 0x80019007, are separate values.
    /// </summary>
    EnemyNotFound                             = 0x80019010, // 未找到仇人
    YouDonnotHaveHatred                       = 0x80019011, // 玩家没有仇人
    EnemyNotHavePoint                         = 0x80019012, // 对手无积分可掠夺
    YouDonotHaveMonsterToFight = 0x80019013, //玩家没破错值宝可梦


    #endregion

    #region 礼品卡模块相关
    /// <summary>
    /// The gift-card codes start at 0x80020001 rather than at the block base and run to 0x80020007;
    /// the next region continues the same 0x80020xxx block.
    /// </summary>
    OrderIdNotFound = 0x80020001,     //"OrderId 未找到" 
    OrderPayFailure = 0x80020002,     // "OrderId 未支付成功" 
    OrderHasExchanged = 0x80020003,   // "OrderId 已兑换过" 
    VipBoxHasUsed = 0x80020004,    //"月卡领取后不能使用宝可梦王礼品卡。"
    OrderTypeIsWrong = 0x80020005,  //""OrderId对应的订单类型错误"
    OrderIdHasExist = 0x80020006, // "已经兑换过订单"
    NotHaveSecretKey = 0x80020007, // "双11加密key没有配置，请立即通知服务端"
    
    #endregion

    #region 三国战斗相关
    /// <summary>
    /// The army codes continue the gift-card block from 0x80020008 and, unlike most blocks, count
    /// through hex letters: after 0x80020009 come 0x8002000A to 0x8002000C, so WarZoneIdIsError is
    /// 2147614732 in decimal.
    /// </summary>
    ArmyDistributionFightPointError = 0x80020008, // 玩家分数是0
    ForceTypeError = 0x80020009, // 军队类型错误
    ForceIsForbidden = 0x8002000A, // 军队不允许
    PlayerHasJoinForce = 0x8002000B, // 玩家已经加入军队
    WarZoneIdIsError = 0x8002000C, // 战场id错误
    #endregion

    #region 岛屿系统相关

    /// <summary>
    /// Island block, 0x80021000 to 0x80021029, 30 codes.
    /// </summary>
    NotGetTheAwardTime = 0x80021000, // 没有到领取奖励的时间
     NotHaveTreasure = 0x80021001, // 没有CD好了的宝藏岛
     NotHaveMaster = 0x80021002, // 没有CD好了的高手岛
     PrivateIslandNotFound = 0x80021003, // 没有找到私人岛屿
     ThePrivateIslandIsYourself = 0x80021004, // 你访问的私人岛屿是你自己
     IslandActionIsFull = 0x80021005, // 岛屿行动次数已达上限
     VipIslandActionCountNotEnough=0x80021006,//VIP岛屿行动次数不够
     /// <summary>
     /// IslandActionIsFull 0x80021005, VipIslandActionCountNotEnough 0x80021006 and
     /// IslandActionNotEnough are three separate values.
     /// </summary>
     IslandActionNotEnough = 0x80021007, // 岛屿行动次数已经用完了
     GlobalIslandNotExist = 0x80021008, // 要占领的岛屿不存在
     DaldedorIsUsedOnGlobalIsland = 0x80021009, // 宝可梦已在岛上
     IsAttackByOthers = 0x80021010, // 你的岛屿已经被其他位玩家占据
     GlobalIslandIsNotOccupiedByPlayer = 0x80021011, // 玩家没有占据对应的岛屿
     IslandTypeNotRight = 0x80021012, // 岛屿类型错误
     ThisGlobalIslandIsNotYours = 0x80021013, // 这个全局岛屿不是你的
     IsYourselfGlobalIsland = 0x80021014, // 你不能抢自己的全局岛屿
     GetTheMaxOccupyCount = 0x80021015, // 你可以最大占领数的岛屿
     GetTheMaxUnlockId = 0x80021016, // 你已经可以占领最大ID的岛屿了
     NotGetTheUnlockIslandPlayerLevel = 0x80021017, // 你的等级不能解锁一个新的岛屿
     NotGetTheCollectionTime = 0x80021018, // 获取不到岛可以领取宝可梦的时间
     NothingToCollection = 0x80021019, // 没有可领取的宝可梦奖励
     DaldedorHasOccupyIsland=0x80021020, // 该宝可梦已经挂载在岛屿上
     NoGlobalIslandChange=0x80021021, // 岛屿没有发生变化
     HistoryNotFound = 0x80021022, // 没有找到历史记录
     NoRobOrAttackPlayerId = 0x80021023, // 这个单号没有抢到玩家或者打过玩家
     IslandMapNotFound = 0x80021024, // 岛屿不存在
     EnemyDontOccupyIsland = 0x80021025, // 对手不占用岛屿
     NoSelectIslandDaldedor = 0x80021026, // 岛屿宝可梦未放置
     NotReachTheLevelLimiteOfOpenIslandMap = 0x80021027, // 没有达到岛屿等级限制
     YouCannotSeeThisIsland = 0x80021028, // 整个岛屿都可能被占领了，没法访问？

    NotOpen           = 0x80021029, // 玩法系统功能未开启
    #endregion

    #region 战争相关错误码
    /// <summary>
    /// War block, 0x80022000 to 0x80022023.
    /// </summary>
    ZoneIsNotFighting                   = 0x80022000,
    PlayerNotJoinForce                  = 0x80022001,
    VoteCountNotEnough                  = 0x80022002,
    CantAttackSelfZone                  = 0x80022003,
    CantDefenceEnemyZone                = 0x80022004,
    ZoneIsNotBorder                     = 0x80022005,
    WarIsNotFighting                    = 0x80022006,
    WarZoneIsNotFighting                = 0x80022007,
    WarMonsterIsNotFound                = 0x80022008,
    PlayerCantAttackThisMonster         = 0x80022009,
    WarMonsterIsDead                    = 0x80022010,
    WarMonsterIsDisappeared             = 0x80022011,
    CantAskHelpForThisMonster           = 0x80022012,
    AskForHelpCountNotEnough            = 0x80022013,
    AttackEnemyCountIsFull              = 0x80022014,
    AttackMonsterCountIsFull            = 0x80022015,
    /// <summary>
    /// This code and FightWithWarEnemyCountNotEnough (0x80022016 and 0x80022017) differ from
    /// FightWithBossCountNotEnought 0x80009002 in the arena block.
    /// </summary>
    FightWithWarMonsterCountNotEnough   = 0x80022016,
    FightWithWarEnemyCountNotEnough     = 0x80022017,
    VoteIsFinished                      = 0x80022018,
    HasVotedThisZone                    = 0x80022019,
    /// <summary>
    /// ForceTypeNotMatch is a war-block value, separate from ForceTypeError 0x80020009 among the
    /// army codes.
    /// </summary>
    ForceTypeNotMatch                   = 0x80022020,
    WarFightIsCalculating               = 0x80022021,
    WarDistrictLost                     = 0x80022022, // 战区已失守
    CouldNotFindInformation             = 0x80022023, // 找不到相关信息
    #endregion

    #region 客户端错误码
    /// <summary>
    /// A failure the player is shown no message for.
    /// </summary>
    ErrIgnorable                        = 0x80023000,
    #endregion
}
}
