namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated {
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
    using Dalnolio.Daldedor.ServerClientShared.Definations;

    /// <summary>
    /// Maps server error codes to player-facing text. Each known code resolves to a localization
    /// key, and the lookup goes through the I10N singleton at call time, so the text always follows
    /// the currently loaded language.
    /// </summary>
    internal static class ErrorMessages {
        /// <summary>
        /// Precondition: the I10N singleton must be reachable through SingletonMonoBehaviourBase
        /// when this runs. Every branch, the default included, reads Instance. The result is always
        /// a localized string and never the raw enum name, except where the default message embeds
        /// it. Each code lands in exactly one branch, because a C# switch rejects duplicate case
        /// labels at compile time.
        /// </summary>
        public static string GetErrorString(GameErrorCode err) {
            switch ((GameErrorCode)err) {
                // global--
                case GameErrorCode.GE_UnspecifiedError:
                    // Rule kept throughout the switch: the key is the enum member name without its
                    // "GE_" prefix. When adding a code, keep that pattern and add the same key to
                    // the localization table, otherwise the player sees whatever I10N returns for
                    // a missing key.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UnspecifiedError");
                case GameErrorCode.GE_ArgumentInvalid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ArgumentInvalid");
                case GameErrorCode.GE_RequestTimedOut:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RequestTimedOut");
                case GameErrorCode.GE_NetworkError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NetworkError");
                case GameErrorCode.GE_ServerUnderMaintaince:
                    // Lookup keys must match the localization table character for character. Keep
                    // this spelling as it stands, and the same goes for the other keys below.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ServerUnderMaintaince");
                case GameErrorCode.GE_GeneralLoginError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GeneralLoginError");
                case GameErrorCode.GE_InvalidSession:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidSession");
                case GameErrorCode.GE_LoginCredentialNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoginCredentialNotMatch");
                case GameErrorCode.GE_DeviceIdNeeded:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DeviceIdNeeded");
                case GameErrorCode.GE_DeviceAlreadyBinded:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DeviceAlreadyBinded");
                case GameErrorCode.GE_LoginApiVerifyFailed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoginApiVerifyFailed");
                case GameErrorCode.GE_EmailNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EmailNotAvailable");
                case GameErrorCode.GE_PlayerNameNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameNotAvailable");
                case GameErrorCode.GE_AlreadyRegistered:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AlreadyRegistered");
                case GameErrorCode.GE_UserNameNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameNotAvailable");
                case GameErrorCode.GE_UserIsBanned:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserIsBanned");
                case GameErrorCode.GE_NoMorePlayerCreationAllowed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoMorePlayerCreationAllowed");
                case GameErrorCode.GE_UserIdInvalid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserIdInvalid");
                case GameErrorCode.GE_PlayerNameHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameHasBadWord");
                case GameErrorCode.GE_PlayerNameHasExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameHasExist");
                case GameErrorCode.GE_PlayerNameTooShort:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameTooShort");
                case GameErrorCode.GE_PlayerNameTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameTooLong");
                case GameErrorCode.GE_PlayerNameInvalidChar:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameInvalidChar");
                case GameErrorCode.GE_UserNameHasExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameHasExist");
                case GameErrorCode.GE_UserNameTooShort:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameTooShort");
                case GameErrorCode.GE_UserNameTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameTooLong");
                case GameErrorCode.GE_TitleHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TitleHasBadWord");
                case GameErrorCode.GE_PlayerTitleTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerTitleTooLong");
                case GameErrorCode.GE_InvalidOperation:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidOperation");
                case GameErrorCode.GE_RealMoneyIsNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RealMoneyIsNotEnough");
                case GameErrorCode.GE_RealMoneyExceed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RealMoneyExceed");
                case GameErrorCode.GE_GameMoneyIsNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GameMoneyIsNotEnough");
                case GameErrorCode.GE_GameMoneyExceed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GameMoneyExceed");
                case GameErrorCode.GE_PlayerNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotFound");
                case GameErrorCode.GE_UserNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNotFound");
                case GameErrorCode.GE_GameMasterNotFount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GameMasterNotFount");
                case GameErrorCode.GE_NotReachedTheLevelCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheLevelCondition");
                case GameErrorCode.GE_NotReachedTheVipLevelCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheVipLevelCondition");

                //social--
                case GameErrorCode.GE_TooMuchCharacters:
                    // Social codes: chat, blacklist, mail attachments and friend requests. The
                    // same key naming rule applies.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TooMuchCharacters");
                case GameErrorCode.GE_SendTooFrequent:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SendTooFrequent");
                case GameErrorCode.GE_ReciverNotOnline:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ReciverNotOnline");
                case GameErrorCode.GE_BalcklistContainPlayer:
                    // The key repeats the enum member's spelling exactly, and the table entry must
                    // use the same spelling.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("BalcklistContainPlayer");
                case GameErrorCode.GE_HasReachedMaxBlacklistCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxBlacklistCount");
                case GameErrorCode.GE_CantSendEmptyMessage:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantSendEmptyMessage");
                case GameErrorCode.GE_AttachmentNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AttachmentNotFound");
                case GameErrorCode.GE_MailHasGetAttachment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("MailHasGetAttachment");
                case GameErrorCode.GE_MailNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("MailNotFound");
                case GameErrorCode.GE_ApplyFriendIdError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ApplyFriendIdError");
                case GameErrorCode.GE_HasAppliedThisFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasAppliedThisFriend");
                case GameErrorCode.GE_HasBeenFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasBeenFriend");
                case GameErrorCode.GE_HasReachedMaxRecommendCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxRecommendCount");
                case GameErrorCode.GE_HasReachedMaxApplyCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxApplyCount");
                case GameErrorCode.GE_HasCancelApply:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasCancelApply");
                case GameErrorCode.GE_HasInBlacklist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasInBlacklist");

                //Steal--
                case GameErrorCode.GE_TreeHasRipe:
                    // These codes are grouped under the "Steal" heading, though they cover both
                    // watering and stealing from friends' trees.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TreeHasRipe");
                case GameErrorCode.GE_HasReachMaxWaterCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachMaxWaterCount");
                case GameErrorCode.GE_IsWateredByPlayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsWateredByPlayer");
                case GameErrorCode.GE_TreeHasNotRipe:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TreeHasNotRipe");
                case GameErrorCode.GE_IsWateredFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsWateredFriend");
                case GameErrorCode.GE_HasReachMaxStealCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachMaxStealCount");
                case GameErrorCode.GE_IsStoleFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsStoleFriend");
                case GameErrorCode.GE_CantStealSelf:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantStealSelf");
                case GameErrorCode.GE_HasReachedMaxBeappliedCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxBeappliedCount");

                //Daldedor--
                case GameErrorCode.GE_DaldedorLevelGetCurrentMax:
                    // Monster growth codes: level, experience, skill slots, evolution and locking.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorLevelGetCurrentMax");
                case GameErrorCode.GE_DaldedorExpericeGetCurrentMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorExpericeGetCurrentMax");
                case GameErrorCode.GE_DaldedorNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotFound");
                case GameErrorCode.GE_SlotPositionInvalid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SlotPositionInvalid");
                case GameErrorCode.GE_AllEffortAttributeGetMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AllEffortAttributeGetMax");
                case GameErrorCode.GE_PlayerDonnotHasThisDaldedor:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerDonnotHasThisDaldedor");
                case GameErrorCode.GE_LevelNotEnoughToOpenThisSlot:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LevelNotEnoughToOpenThisSlot");
                case GameErrorCode.GE_ThisSlotHaveContainSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisSlotHaveContainSkill");
                case GameErrorCode.GE_EvovleCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EvovleCountNotEnough");
                case GameErrorCode.GE_DaldedorNotReachEvolveLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotReachEvolveLevel");
                case GameErrorCode.GE_NotHasCosumeItem:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasCosumeItem");
                case GameErrorCode.GE_NotExpPotion:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotExpPotion");
                case GameErrorCode.GE_ThisTypeSkillHasLearn:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisTypeSkillHasLearn");
                case GameErrorCode.GE_IsNotSkillBook:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsNotSkillBook");
                case GameErrorCode.GE_SkillTypeNotEqual:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillTypeNotEqual");
                case GameErrorCode.GE_SkillHasReachMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillHasReachMax");
                case GameErrorCode.GE_DaldedorIsLocked:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorIsLocked");
                case GameErrorCode.GE_ThisSlotNotContainSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisSlotNotContainSkill");
                case GameErrorCode.GE_DaldedorCountIsWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorCountIsWrong");
                case GameErrorCode.GE_DaldedorCountIsLocked:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorCountIsLocked");
                case GameErrorCode.GE_DaldedorNotNeedLearnEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotNeedLearnEquipment");
                case GameErrorCode.GE_DaldedorHasGetEnoughLearnEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorHasGetEnoughLearnEquipment");

                //---Generate Daldedor
                case GameErrorCode.GE_NoGenerateCountCanBuy:
                    // Codes for the shared generate-room flow: rooms, berries and generate counts.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoGenerateCountCanBuy");
                case GameErrorCode.GE_NotReachTheLimitedCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLimitedCount");
                case GameErrorCode.GE_VariantCannotGenerate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VariantCannotGenerate");
                case GameErrorCode.GE_YouHaveEnterOrCreateGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHaveEnterOrCreateGenerateRoom");
                case GameErrorCode.GE_HasReachMaxExpandCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachMaxExpandCount");
                case GameErrorCode.GE_DaldedorNotEquipThisBerry:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotEquipThisBerry");
                case GameErrorCode.GE_DaldedorHasEquipedBerry:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorHasEquipedBerry");
                case GameErrorCode.GE_YouHaveAddDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHaveAddDaldedorInGenerateRoom");
                case GameErrorCode.GE_TheRoomIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheRoomIsFull");
                case GameErrorCode.GE_DefenseSlotFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DefenseSlotFull");
                case GameErrorCode.GE_LoadStatusFailed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoadStatusFailed");
                case GameErrorCode.GE_CreateDaldedorNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CreateDaldedorNotFound");
                case GameErrorCode.GE_CreatePlayerNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CreatePlayerNotFound");
                case GameErrorCode.GE_GenerateCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GenerateCountNotEnough");
                case GameErrorCode.GE_PlayerNotHasThisDaldedor:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotHasThisDaldedor");
                case GameErrorCode.GE_GenerateRoomTitleNotAllownEmpty:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GenerateRoomTitleNotAllownEmpty");
                case GameErrorCode.GE_TheSexIsSame:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheSexIsSame");
                case GameErrorCode.GE_RoomNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RoomNotFound");
                case GameErrorCode.GE_YouHaveAddThisDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHaveAddThisDaldedorInGenerateRoom");
                case GameErrorCode.GE_YouNotHaveAddThisDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouNotHaveAddThisDaldedorInGenerateRoom");
                case GameErrorCode.GE_YouNotHaveAddDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouNotHaveAddDaldedorInGenerateRoom");
                case GameErrorCode.GE_NotRoomCreator:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRoomCreator");
                case GameErrorCode.GE_NotRoomAttendent:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRoomAttendent");
                case GameErrorCode.GE_FightCountReachedMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightCountReachedMax");
                case GameErrorCode.GE_NotReachTheGenerateLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheGenerateLevel");

                //Daldedor Bag--
                case GameErrorCode.GE_DaldedorBagIsFull:
                    // Bag and inventory codes, plus the evolve and wonder-trade consumption
                    // checks.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorBagIsFull");
                case GameErrorCode.GE_DaldedorInventoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorInventoryNotFound");
                case GameErrorCode.GE_YouDonnotHaveOwnRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouDonnotHaveOwnRoom");
                case GameErrorCode.GE_GalleryModelNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GalleryModelNotFound");
                case GameErrorCode.GE_NotRearchRefreshEffortLimited:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRearchRefreshEffortLimited");
                case GameErrorCode.GE_NotRearchEvolveLimitedLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRearchEvolveLimitedLevel");
                case GameErrorCode.GE_DaldedorIsInFight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorIsInFight");
                case GameErrorCode.GE_BerryCountIsWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("BerryCountIsWrong");
                case GameErrorCode.GE_DaldedorCountIsForbiddenWonder:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorCountIsForbiddenWonder");
                case GameErrorCode.GE_EvovleConsumeDaldedorCountNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EvovleConsumeDaldedorCountNotMatch");
                case GameErrorCode.GE_EvovleConsumeDaldedorRarityNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EvovleConsumeDaldedorRarityNotMatch");
                case GameErrorCode.GE_WonderTradeConsumeDaldedorRarityNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WonderTradeConsumeDaldedorRarityNotMatch");

                //Item--
                case GameErrorCode.GE_ItemNotExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemNotExist");
                case GameErrorCode.GE_ItemNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemNotEnough");
                case GameErrorCode.GE_ItemCannotIncreaseFightTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemCannotIncreaseFightTime");
                case GameErrorCode.GE_ItemInventoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemInventoryNotFound");

                //Fight
                case GameErrorCode.GE_CantFightWithSelf:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantFightWithSelf");
                case GameErrorCode.GE_NotReachedTheRankCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheRankCondition");
                case GameErrorCode.GE_FightWithBossCountNotEnought:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightWithBossCountNotEnought");

                //ArenaRankings
                case GameErrorCode.GE_PlayerArenaNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerArenaNotFound");
                case GameErrorCode.GE_ArenaRankIsSettling:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ArenaRankIsSettling");
                case GameErrorCode.GE_NoArenaRank:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoArenaRank");
                case GameErrorCode.GE_NoAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoAward");
                case GameErrorCode.GE_AwardHasReceived:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AwardHasReceived");

                // Shop
                case GameErrorCode.GE_CanAutoRefreshShopItems:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CanAutoRefreshShopItems");
                case GameErrorCode.GE_ShopNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopNotFound");
                case GameErrorCode.GE_ShopItemNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopItemNotFound");
                case GameErrorCode.GE_ShopHasRefreshed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopHasRefreshed");
                case GameErrorCode.GE_HonorNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HonorNotEnough");
                case GameErrorCode.GE_ItemIsNotSalable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemIsNotSalable");
                case GameErrorCode.GE_BuyGameMoneyCountReachedMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("BuyGameMoneyCountReachedMax");
                case GameErrorCode.GE_ShopItemHasBeenSold:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopItemHasBeenSold");

                // DestinyTower
                case GameErrorCode.GE_DestinyTowerLayerError:
                    // Tower and stage codes. GE_InvalidParameter gets its own key, separate from
                    // ArgumentInvalid and RequestArgumentError, so each one can be worded
                    // differently.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DestinyTowerLayerError");
                case GameErrorCode.GE_DestinyTowerNotCoolDown:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DestinyTowerNotCoolDown");
                case GameErrorCode.GE_HasReachedMaxLayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxLayer");
                case GameErrorCode.GE_NotReachedTheLayerCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheLayerCondition");
                case GameErrorCode.GE_TheStageIsLocked:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheStageIsLocked");
                case GameErrorCode.GE_NotGetTheReFreshTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheReFreshTime");
                case GameErrorCode.GE_RefreshFastFightCountNotEnought:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RefreshFastFightCountNotEnought");
                case GameErrorCode.GE_NoNewFight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoNewFight");
                case GameErrorCode.GE_CanNotSweepTheStage:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CanNotSweepTheStage");
                case GameErrorCode.GE_VipCanBuyCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VipCanBuyCountNotEnough");
                case GameErrorCode.GE_NoFristStageAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoFristStageAward");
                case GameErrorCode.GE_NotRearchQuickFightLevelLimited:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRearchQuickFightLevelLimited");
                case GameErrorCode.GE_NotReachTheLevelOfStage:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLevelOfStage");
                case GameErrorCode.GE_InvalidParameter:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidParameter");
                    
                //CDKey--
                case GameErrorCode.GE_CdKeyCanNotUsedInThisServer:
                    // CD-key redemption codes. Some later key codes sit under the Activity
                    // heading, so both groups need checking when editing key text.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyCanNotUsedInThisServer");
                case GameErrorCode.GE_CdKeyHasBeenUsed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyHasBeenUsed");
                case GameErrorCode.GE_CdKeyOutOfTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyOutOfTime");
                case GameErrorCode.GE_CdKeyServerNotOk:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyServerNotOk");
                case GameErrorCode.GE_NotHasAwardItemTemplate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasAwardItemTemplate");
                case GameErrorCode.GE_NotHasAwardDaldedorTemplate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasAwardDaldedorTemplate");
                case GameErrorCode.GE_NotHasAwardEquipmentTemplate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasAwardEquipmentTemplate");
                case GameErrorCode.GE_WrongCdKey:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WrongCdKey");
                case GameErrorCode.GE_NotYetInForce:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotYetInForce");
                case GameErrorCode.GE_ServerError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ServerError");
                case GameErrorCode.GE_HasGet:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasGet");

                // Activity
                case GameErrorCode.GE_YouHasGetAnotherCdKeyWhichCannotExistByThisOne:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHasGetAnotherCdKeyWhichCannotExistByThisOne");
                case GameErrorCode.GE_CdKeyChannelWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyChannelWrong");
                case GameErrorCode.GE_CdKeyError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyError");
                case GameErrorCode.GE_CantReciveLoginActivityAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantReciveLoginActivityAward");
                case GameErrorCode.GE_LoginActivityAwardHasReceived:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoginActivityAwardHasReceived");
                case GameErrorCode.GE_ActivityNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityNotFound");
                case GameErrorCode.GE_RequestArgumentError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RequestArgumentError");
                case GameErrorCode.GE_HasRecivedLoginActivityAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasRecivedLoginActivityAward");
                case GameErrorCode.GE_NotRecharged:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRecharged");
                case GameErrorCode.GE_ActivityAwardHasReceived:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityAwardHasReceived");
                case GameErrorCode.GE_ActivityNotActivated:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityNotActivated");
                case GameErrorCode.GE_ActivityHasStopped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityHasStopped");
                case GameErrorCode.GE_RechargeAmountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RechargeAmountNotEnough");
                case GameErrorCode.GE_ContinuousRechargeCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ContinuousRechargeCountNotEnough");
                case GameErrorCode.GE_NotReachTheFightPointLimit:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheFightPointLimit");
                case GameErrorCode.GE_NotReachActivityAwardTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachActivityAwardTime");
                case GameErrorCode.GE_NoMoreActivity:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoMoreActivity");
                case GameErrorCode.GE_NotRecivePreActivityAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRecivePreActivityAward");
                case GameErrorCode.GE_NotReachRechargeAmount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachRechargeAmount");

                //picture
                case GameErrorCode.GE_PictureTooLarge:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PictureTooLarge");
                case GameErrorCode.GE_InvalidPicture:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidPicture");

                //Equipment
                case GameErrorCode.GE_HasEquipmentInThisPart:
                    // Equipment, relic and jewel-socket codes. This is the largest group, and each
                    // code still maps to a single key.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasEquipmentInThisPart");
                case GameErrorCode.GE_ThisPartDonotHaveEquiment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisPartDonotHaveEquiment");
                case GameErrorCode.GE_PartNotFixed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PartNotFixed");
                case GameErrorCode.GE_OldPlayerEquipmentNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OldPlayerEquipmentNotFound");
                case GameErrorCode.GE_FusionPointNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FusionPointNotEnough");
                case GameErrorCode.GE_PlayerEquipmentInventoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentInventoryNotFound");
                case GameErrorCode.GE_PlayerEquipmentNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentNotFound");
                case GameErrorCode.GE_PlayerEquipmentInventoryIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentInventoryIsFull");
                case GameErrorCode.GE_PlayerEquipmentHasReachedMaxLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasReachedMaxLevel");
                case GameErrorCode.GE_PlayerEquipmentEnhanceLogicError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentEnhanceLogicError");
                case GameErrorCode.GE_PlayerEquipmentHasEquipped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasEquipped");
                case GameErrorCode.GE_PlayerEquipmentCantFusion:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentCantFusion");
                case GameErrorCode.GE_CantSwallowEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantSwallowEquipment");
                case GameErrorCode.GE_RelicHasReachedMaxLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RelicHasReachedMaxLevel");
                case GameErrorCode.GE_PlayerEquipmentPartNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentPartNotMatch");
                case GameErrorCode.GE_PlayerEquipmentIsNotRelic:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsNotRelic");
                case GameErrorCode.GE_ToPlayerEquipmentIsRelic:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ToPlayerEquipmentIsRelic");
                case GameErrorCode.GE_JewelPositionError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionError");
                case GameErrorCode.GE_JewelPositionNotOpened:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionNotOpened");
                case GameErrorCode.GE_JewelPositionIsInlaid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionIsInlaid");
                case GameErrorCode.GE_JewelPositionIsNotInlaid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionIsNotInlaid");
                case GameErrorCode.GE_PlayerEquipmentHasDrilled:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasDrilled");
                case GameErrorCode.GE_PlayerEquipmentIsEquipped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsEquipped");
                case GameErrorCode.GE_PlayerEquipmentIsNotBelongToPlayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsNotBelongToPlayer");
                case GameErrorCode.GE_PlayerEquipmentHasNotExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasNotExist");
                case GameErrorCode.GE_JewelCantDisassemble:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelCantDisassemble");
                case GameErrorCode.GE_JewelPositionIsOpened:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionIsOpened");
                case GameErrorCode.GE_SameTypeJewelHasInlaid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SameTypeJewelHasInlaid");
                case GameErrorCode.GE_NothingToDigout:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NothingToDigout");
                case GameErrorCode.GE_PlayerEquipmentBagIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentBagIsFull");
                case GameErrorCode.GE_JewelHasReachedMaxLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelHasReachedMaxLevel");
                case GameErrorCode.GE_CantLockAllAttributes:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantLockAllAttributes");
                case GameErrorCode.GE_PlayerEquipmentIsExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsExist");
                case GameErrorCode.GE_SameEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SameEquipment");
                case GameErrorCode.GE_PlayerEquipmentIsNotEquipped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsNotEquipped");
                case GameErrorCode.GE_NoPlayerEquipmentWillBeChanged:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoPlayerEquipmentWillBeChanged");

                //Relic
                case GameErrorCode.GE_SkillLevelGetMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillLevelGetMax");
                case GameErrorCode.GE_PlayerHasLearnThisSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasLearnThisSkill");
                case GameErrorCode.GE_PlayerCannotLearnThisSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerCannotLearnThisSkill");
                case GameErrorCode.GE_PlayerNotRearchTheLimiteLevelOfSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotRearchTheLimiteLevelOfSkill");
                case GameErrorCode.GE_SkillNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillNotFound");
                case GameErrorCode.GE_PlayerHasNotLearnThisSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasNotLearnThisSkill");
                case GameErrorCode.GE_SkillLevelRearchPlayerLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillLevelRearchPlayerLevel");

                //guild--
                case GameErrorCode.GE_NotReachTheLevelLimiteOfGuild:
                    // Guild codes. Name-validation failures such as too long, too short, empty,
                    // bad word and taken each have their own key, so the player is told which rule
                    // failed.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLevelLimiteOfGuild");
                case GameErrorCode.GE_GuildNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNotFound");
                case GameErrorCode.GE_PlayerAlreadyHaveGuild:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerAlreadyHaveGuild");
                case GameErrorCode.GE_TheGuildNameHasBeenUsed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheGuildNameHasBeenUsed");
                case GameErrorCode.GE_GuildNameTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameTooLong");
                case GameErrorCode.GE_GuildNameTooShort:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameTooShort");
                case GameErrorCode.GE_GuildNameNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameNotAvailable");
                case GameErrorCode.GE_GuildNameIsEmpty:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameIsEmpty");
                case GameErrorCode.GE_PlayerNotHaveGuild:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotHaveGuild");
                case GameErrorCode.GE_PlayerNotHasRight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotHasRight");
                case GameErrorCode.GE_GuildNameHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameHasBadWord");
                case GameErrorCode.GE_GuildTitleHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildTitleHasBadWord");
                case GameErrorCode.GE_GuildMemberIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildMemberIsFull");
                case GameErrorCode.GE_NewMaterNotGuildMember:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NewMaterNotGuildMember");
                case GameErrorCode.GE_NotGuildMember:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGuildMember");
                case GameErrorCode.GE_InvalidTitleChange:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidTitleChange");
                case GameErrorCode.GE_ViceCountIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ViceCountIsFull");
                case GameErrorCode.GE_PlayerHasGuildCheckIn:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasGuildCheckIn");
                case GameErrorCode.GE_GuildShopNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildShopNotFound");
                case GameErrorCode.GE_GuildContributionNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildContributionNotEnough");
                case GameErrorCode.GE_PlayerNoLeftDonationCountToday:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNoLeftDonationCountToday");
                case GameErrorCode.GE_PresidentCannotLeave:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PresidentCannotLeave");
                case GameErrorCode.GE_NotReachTheFightPointLimiteOfGuild:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheFightPointLimiteOfGuild");


                //competition--
                case GameErrorCode.GE_NotLogicServer:
                    // Competition codes.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotLogicServer");
                case GameErrorCode.GE_InCalculatingOrStartingTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InCalculatingOrStartingTime");
                case GameErrorCode.GE_PlayerNotInGroupCompetition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotInGroupCompetition");
                case GameErrorCode.GE_NotGetTheTurnTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheTurnTime");
                case GameErrorCode.GE_NoNeedToBuyInvicible:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoNeedToBuyInvicible");
                case GameErrorCode.GE_DeadPlayerCannotBuyInvicible:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DeadPlayerCannotBuyInvicible");
                case GameErrorCode.GE_CompetitionWillEnd:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CompetitionWillEnd");
                case GameErrorCode.GE_EnemyNotFoundOrNotInSameTeam:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyNotFoundOrNotInSameTeam");
                case GameErrorCode.GE_CompetitionGroupNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CompetitionGroupNotFound");
                case GameErrorCode.GE_PlayerHasEnoughPoint:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasEnoughPoint");
                case GameErrorCode.GE_EnemyNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyNotFound");
                case GameErrorCode.GE_YouDonnotHaveHatred:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouDonnotHaveHatred");
                case GameErrorCode.GE_EnemyNotHavePoint:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyNotHavePoint");
                case GameErrorCode.GE_YouDonotHaveMonsterToFight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouDonotHaveMonsterToFight");

                //order--
                case GameErrorCode.GE_OrderIdNotFound:
                    // Codes grouped under "order". Besides payment orders, this group also holds
                    // force and war-zone codes, which share the heading but not a common topic.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderIdNotFound");
                case GameErrorCode.GE_OrderPayFailure:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderPayFailure");
                case GameErrorCode.GE_OrderHasExchanged:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderHasExchanged");
                case GameErrorCode.GE_VipBoxHasUsed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VipBoxHasUsed");
                case GameErrorCode.GE_OrderTypeIsWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderTypeIsWrong");
                case GameErrorCode.GE_OrderIdHasExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderIdHasExist");
                case GameErrorCode.GE_NotHaveSecretKey:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHaveSecretKey");
                case GameErrorCode.GE_ArmyDistributionFightPointError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ArmyDistributionFightPointError");
                case GameErrorCode.GE_ForceTypeError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ForceTypeError");
                case GameErrorCode.GE_ForceIsForbidden:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ForceIsForbidden");
                case GameErrorCode.GE_PlayerHasJoinForce:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasJoinForce");
                case GameErrorCode.GE_WarZoneIdIsError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarZoneIdIsError");

                //island--
                case GameErrorCode.GE_NotGetTheAwardTime:
                    // Island codes for private and global islands, occupation, collection and map
                    // unlocking.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheAwardTime");
                case GameErrorCode.GE_NotHaveTreasure:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHaveTreasure");
                case GameErrorCode.GE_NotHaveMaster:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHaveMaster");
                case GameErrorCode.GE_PrivateIslandNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PrivateIslandNotFound");
                case GameErrorCode.GE_ThePrivateIslandIsYourself:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThePrivateIslandIsYourself");
                case GameErrorCode.GE_IslandActionIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandActionIsFull");
                case GameErrorCode.GE_VipIslandActionCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VipIslandActionCountNotEnough");
                case GameErrorCode.GE_IslandActionNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandActionNotEnough");
                case GameErrorCode.GE_GlobalIslandNotExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GlobalIslandNotExist");
                case GameErrorCode.GE_DaldedorIsUsedOnGlobalIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorIsUsedOnGlobalIsland");
                case GameErrorCode.GE_IsAttackByOthers:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsAttackByOthers");
                case GameErrorCode.GE_GlobalIslandIsNotOccupiedByPlayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GlobalIslandIsNotOccupiedByPlayer");
                case GameErrorCode.GE_IslandTypeNotRight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandTypeNotRight");
                case GameErrorCode.GE_ThisGlobalIslandIsNotYours:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisGlobalIslandIsNotYours");
                case GameErrorCode.GE_IsYourselfGlobalIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsYourselfGlobalIsland");
                case GameErrorCode.GE_GetTheMaxOccupyCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GetTheMaxOccupyCount");
                case GameErrorCode.GE_GetTheMaxUnlockId:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GetTheMaxUnlockId");
                case GameErrorCode.GE_NotGetTheUnlockIslandPlayerLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheUnlockIslandPlayerLevel");
                case GameErrorCode.GE_NotGetTheCollectionTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheCollectionTime");
                case GameErrorCode.GE_NothingToCollection:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NothingToCollection");
                case GameErrorCode.GE_DaldedorHasOccupyIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorHasOccupyIsland");
                case GameErrorCode.GE_NoGlobalIslandChange:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoGlobalIslandChange");
                case GameErrorCode.GE_HistoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HistoryNotFound");
                case GameErrorCode.GE_NoRobOrAttackPlayerId:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoRobOrAttackPlayerId");
                case GameErrorCode.GE_IslandMapNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandMapNotFound");
                case GameErrorCode.GE_EnemyDontOccupyIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyDontOccupyIsland");
                case GameErrorCode.GE_NoSelectIslandDaldedor:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoSelectIslandDaldedor");
                case GameErrorCode.GE_NotReachTheLevelLimiteOfOpenIslandMap:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLevelLimiteOfOpenIslandMap");
                case GameErrorCode.GE_YouCannotSeeThisIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouCannotSeeThisIsland");
                case GameErrorCode.GE_NotOpen:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotOpen");

                //war--
                case GameErrorCode.GE_ZoneIsNotFighting:
                    // War codes for zones, voting and war monsters.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ZoneIsNotFighting");
                case GameErrorCode.GE_PlayerNotJoinForce:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotJoinForce");
                case GameErrorCode.GE_VoteCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VoteCountNotEnough");
                case GameErrorCode.GE_CantAttackSelfZone:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantAttackSelfZone");
                case GameErrorCode.GE_CantDefenceEnemyZone:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantDefenceEnemyZone");
                case GameErrorCode.GE_ZoneIsNotBorder:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ZoneIsNotBorder");
                case GameErrorCode.GE_WarIsNotFighting:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarIsNotFighting");
                case GameErrorCode.GE_WarZoneIsNotFighting:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarZoneIsNotFighting");
                case GameErrorCode.GE_WarMonsterIsNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarMonsterIsNotFound");
                case GameErrorCode.GE_PlayerCantAttackThisMonster:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerCantAttackThisMonster");
                case GameErrorCode.GE_WarMonsterIsDead:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarMonsterIsDead");
                case GameErrorCode.GE_WarMonsterIsDisappeared:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarMonsterIsDisappeared");
                case GameErrorCode.GE_CantAskHelpForThisMonster:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantAskHelpForThisMonster");
                case GameErrorCode.GE_AskForHelpCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AskForHelpCountNotEnough");
                case GameErrorCode.GE_AttackEnemyCountIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AttackEnemyCountIsFull");
                case GameErrorCode.GE_AttackMonsterCountIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AttackMonsterCountIsFull");
                case GameErrorCode.GE_FightWithWarMonsterCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightWithWarMonsterCountNotEnough");
                case GameErrorCode.GE_FightWithWarEnemyCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightWithWarEnemyCountNotEnough");
                case GameErrorCode.GE_VoteIsFinished:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VoteIsFinished");
                case GameErrorCode.GE_HasVotedThisZone:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasVotedThisZone");
                case GameErrorCode.GE_ForceTypeNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ForceTypeNotMatch");
                case GameErrorCode.GE_WarFightIsCalculating:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarFightIsCalculating");
                // Fallback for any code without a case, including values the enum does not define.
                // This keeps the method total, so new server codes still show something. The
                // localized text is used as a composite format string. Any translation must keep
                // {0} and {1} and must not add {2} or higher, because string.Format throws
                // FormatException for an index with no argument. {0:X8} prints the int value as
                // eight uppercase hex digits: 255 becomes "000000FF", and -1 becomes "FFFFFFFF".
                // {1} prints the enum member name if the value is defined, and the decimal number
                // otherwise. For example, 4660 with no member name gives "0x00001234:4660".
                default: return string.Format(
                                 SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("未知错误0x{0:X8}:{1} ，请重试或联系客服。"),
                                 (int)err,
                                 err);
            }
        }
    }
}
