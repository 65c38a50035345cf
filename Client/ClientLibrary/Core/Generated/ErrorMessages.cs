/*
 * Turns a GameErrorCode into the text shown to the player. Control enters GetErrorString, and its
 * switch picks a fixed string key for each listed code. That key goes to GetI10NString on the I10N
 * singleton, and the method returns whatever comes back as is. Codes without a case take the
 * default branch, which fetches a localized template and fills in the code's number and name. The
 * class keeps no fields or cache, so the only shared state is the singleton read on each call, and
 * the only requirement before a call is that this singleton is reachable.
 */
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
            // The cast converts err to the type it already has, so the switch tests the argument's
            // own value. Each case label is an enum member, matched by its underlying value. Every
            // case section ends in return, because C# does not allow a non-empty section to fall
            // through. Case order therefore never changes a result, and the group headings serve
            // readers only, so moving a case between groups changes nothing.
            switch ((GameErrorCode)err) {
                // global--
                case GameErrorCode.UnspecifiedError:
                    // Rule kept throughout the switch: the key is the enum member name. When
                    // adding a code, keep that pattern and add the same key to
                    // the localization table, otherwise the player sees whatever I10N returns for
                    // a missing key.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UnspecifiedError");
                // Deleting any case here is not a compile error. That code then falls into the
                // default branch, and the player sees the generic numbered template instead of its
                // specific text.
                case GameErrorCode.ArgumentInvalid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ArgumentInvalid");
                // Codes such as this one and NetworkError go through the same single lookup as
                // every other code. The method applies no extra handling to any value.
                case GameErrorCode.RequestTimedOut:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RequestTimedOut");
                case GameErrorCode.NetworkError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NetworkError");
                case GameErrorCode.ServerUnderMaintaince:
                    // Lookup keys must match the localization table character for character. Keep
                    // this spelling as it stands, and the same goes for the other keys below.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ServerUnderMaintaince");
                // GeneralLoginError, InvalidSession, LoginCredentialNotMatch and
                // LoginApiVerifyFailed each have their own key, so changing one table entry leaves
                // the other three as they are.
                case GameErrorCode.GeneralLoginError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GeneralLoginError");
                case GameErrorCode.InvalidSession:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidSession");
                case GameErrorCode.LoginCredentialNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoginCredentialNotMatch");
                // DeviceIdNeeded and DeviceAlreadyBinded are separate members with separate keys,
                // and both entries must exist in the table.
                case GameErrorCode.DeviceIdNeeded:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DeviceIdNeeded");
                case GameErrorCode.DeviceAlreadyBinded:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DeviceAlreadyBinded");
                case GameErrorCode.LoginApiVerifyFailed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoginApiVerifyFailed");
                case GameErrorCode.EmailNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EmailNotAvailable");
                // PlayerNameNotAvailable and PlayerNameHasExist further down are distinct members
                // with distinct keys. Both table entries are needed even if the wording is the
                // same.
                case GameErrorCode.PlayerNameNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameNotAvailable");
                case GameErrorCode.AlreadyRegistered:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AlreadyRegistered");
                // The same split applies to UserNameNotAvailable and UserNameHasExist: two
                // members, two keys and two table entries.
                case GameErrorCode.UserNameNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameNotAvailable");
                case GameErrorCode.UserIsBanned:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserIsBanned");
                // Like each specific branch, this passes only a key, so the text cannot include
                // how many players are allowed. Any count would have to come from the caller.
                case GameErrorCode.NoMorePlayerCreationAllowed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoMorePlayerCreationAllowed");
                case GameErrorCode.UserIdInvalid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserIdInvalid");
                // Bad-word checks are split by field. The player name is checked here, titles by
                // TitleHasBadWord, and guild fields by GuildNameHasBadWord and
                // GuildTitleHasBadWord, each with its own key.
                case GameErrorCode.PlayerNameHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameHasBadWord");
                case GameErrorCode.PlayerNameHasExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameHasExist");
                // No argument reaches any specific lookup, so the text cannot show the real length
                // limits. A placeholder such as {0} in this entry would reach the player
                // unformatted, because string.Format runs only in the default branch.
                case GameErrorCode.PlayerNameTooShort:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameTooShort");
                case GameErrorCode.PlayerNameTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameTooLong");
                case GameErrorCode.PlayerNameInvalidChar:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNameInvalidChar");
                case GameErrorCode.UserNameHasExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameHasExist");
                case GameErrorCode.UserNameTooShort:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameTooShort");
                case GameErrorCode.UserNameTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNameTooLong");
                // TitleHasBadWord and PlayerTitleTooLong use different naming patterns, but each
                // key still equals its own member name.
                case GameErrorCode.TitleHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TitleHasBadWord");
                case GameErrorCode.PlayerTitleTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerTitleTooLong");
                case GameErrorCode.InvalidOperation:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidOperation");
                // Real money and game money each have a not-enough code and an exceed code. That
                // makes four keys, and the table must hold all four.
                case GameErrorCode.RealMoneyIsNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RealMoneyIsNotEnough");
                case GameErrorCode.RealMoneyExceed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RealMoneyExceed");
                case GameErrorCode.GameMoneyIsNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GameMoneyIsNotEnough");
                case GameErrorCode.GameMoneyExceed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GameMoneyExceed");
                // PlayerNotFound, UserNotFound and GameMasterNotFount are three separate lookups.
                // A player and a user are distinct codes, and so are their texts.
                case GameErrorCode.PlayerNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotFound");
                case GameErrorCode.UserNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("UserNotFound");
                case GameErrorCode.GameMasterNotFount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GameMasterNotFount");
                // The level and VIP level conditions here sit apart from
                // NotReachedTheRankCondition under Fight and NotReachedTheLayerCondition under
                // DestinyTower. They share a shape but use four keys.
                case GameErrorCode.NotReachedTheLevelCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheLevelCondition");
                case GameErrorCode.NotReachedTheVipLevelCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheVipLevelCondition");

                //social--
                case GameErrorCode.TooMuchCharacters:
                    // Social codes: chat, blacklist, mail attachments and friend requests. The
                    // same key naming rule applies.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TooMuchCharacters");
                // The method receives no timing data, so this text cannot state how long the
                // player must wait before sending again.
                case GameErrorCode.SendTooFrequent:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SendTooFrequent");
                case GameErrorCode.ReciverNotOnline:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ReciverNotOnline");
                case GameErrorCode.BalcklistContainPlayer:
                    // The key repeats the enum member's spelling exactly, and the table entry must
                    // use the same spelling.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("BalcklistContainPlayer");
                // HasReachedMaxBlacklistCount, BalcklistContainPlayer and HasInBlacklist are three
                // blacklist members with three keys. Editing one text does not change the others.
                case GameErrorCode.HasReachedMaxBlacklistCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxBlacklistCount");
                // CantSendEmptyMessage and TooMuchCharacters cover the two length extremes of a
                // message with separate keys.
                case GameErrorCode.CantSendEmptyMessage:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantSendEmptyMessage");
                // AttachmentNotFound, MailHasGetAttachment and MailNotFound each resolve on their
                // own. A mail-level failure and an attachment-level failure read differently if
                // the table words them differently.
                case GameErrorCode.AttachmentNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AttachmentNotFound");
                case GameErrorCode.MailHasGetAttachment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("MailHasGetAttachment");
                case GameErrorCode.MailNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("MailNotFound");
                // The friend-request codes run from ApplyFriendIdError to HasCancelApply, and each
                // keeps the pattern of key equal to member name.
                case GameErrorCode.ApplyFriendIdError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ApplyFriendIdError");
                case GameErrorCode.HasAppliedThisFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasAppliedThisFriend");
                case GameErrorCode.HasBeenFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasBeenFriend");
                case GameErrorCode.HasReachedMaxRecommendCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxRecommendCount");
                // HasReachedMaxApplyCount here and HasReachedMaxBeappliedCount under the Steal
                // heading are different members, so each needs its own table entry.
                case GameErrorCode.HasReachedMaxApplyCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxApplyCount");
                case GameErrorCode.HasCancelApply:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasCancelApply");
                // HasInBlacklist is listed among the friend codes, far from
                // BalcklistContainPlayer. Where a case sits has no effect on what it returns.
                case GameErrorCode.HasInBlacklist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasInBlacklist");

                //Steal--
                case GameErrorCode.TreeHasRipe:
                    // These codes are grouped under the "Steal" heading, though they cover both
                    // watering and stealing from friends' trees.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TreeHasRipe");
                // HasReachMaxWaterCount, IsWateredByPlayer and IsWateredFriend are three watering
                // codes with three keys. TreeHasRipe and TreeHasNotRipe are their opposite-state
                // pair.
                case GameErrorCode.HasReachMaxWaterCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachMaxWaterCount");
                case GameErrorCode.IsWateredByPlayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsWateredByPlayer");
                case GameErrorCode.TreeHasNotRipe:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TreeHasNotRipe");
                case GameErrorCode.IsWateredFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsWateredFriend");
                // The stealing codes mirror the watering ones. HasReachMaxStealCount and
                // IsStoleFriend pair with their watering counterparts but resolve to separate
                // entries.
                case GameErrorCode.HasReachMaxStealCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachMaxStealCount");
                case GameErrorCode.IsStoleFriend:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsStoleFriend");
                // CantStealSelf is one of several self-target codes, along with CantFightWithSelf
                // and CantAttackSelfZone, and each has a distinct key.
                case GameErrorCode.CantStealSelf:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantStealSelf");
                // This case sits under the Steal heading. Because headings mean nothing to the
                // switch, it resolves the same wherever it is placed.
                case GameErrorCode.HasReachedMaxBeappliedCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxBeappliedCount");

                //Daldedor--
                case GameErrorCode.DaldedorLevelGetCurrentMax:
                    // Monster growth codes: level, experience, skill slots, evolution and locking.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorLevelGetCurrentMax");
                // DaldedorLevelGetCurrentMax and DaldedorExpericeGetCurrentMax are separate caps
                // with separate keys. The text cannot name the cap value, since no argument is
                // passed.
                case GameErrorCode.DaldedorExpericeGetCurrentMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorExpericeGetCurrentMax");
                // DaldedorNotFound, PlayerDonnotHasThisDaldedor, PlayerNotHasThisDaldedor and
                // CreateDaldedorNotFound are four members with four keys. Changing the text for
                // one leaves the rest unchanged.
                case GameErrorCode.DaldedorNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotFound");
                case GameErrorCode.SlotPositionInvalid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SlotPositionInvalid");
                // AllEffortAttributeGetMax is separate from NotRearchRefreshEffortLimited in the
                // bag group, and each needs its own entry.
                case GameErrorCode.AllEffortAttributeGetMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AllEffortAttributeGetMax");
                case GameErrorCode.PlayerDonnotHasThisDaldedor:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerDonnotHasThisDaldedor");
                // LevelNotEnoughToOpenThisSlot, ThisSlotHaveContainSkill and
                // ThisSlotNotContainSkill describe different slot states, so a slot failure
                // reaches the player with the state the server reported.
                case GameErrorCode.LevelNotEnoughToOpenThisSlot:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LevelNotEnoughToOpenThisSlot");
                case GameErrorCode.ThisSlotHaveContainSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisSlotHaveContainSkill");
                // EvovleCountNotEnough, DaldedorNotReachEvolveLevel and
                // NotRearchEvolveLimitedLevel in the bag group are three evolve-related codes with
                // three separate keys.
                case GameErrorCode.EvovleCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EvovleCountNotEnough");
                case GameErrorCode.DaldedorNotReachEvolveLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotReachEvolveLevel");
                // NotHasCosumeItem, NotExpPotion and IsNotSkillBook are distinct from the Item
                // group's ItemNotExist and ItemNotEnough. A consumption failure here does not
                // reuse those texts.
                case GameErrorCode.NotHasCosumeItem:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasCosumeItem");
                case GameErrorCode.NotExpPotion:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotExpPotion");
                // ThisTypeSkillHasLearn, SkillTypeNotEqual and SkillHasReachMax are separate from
                // the player-skill codes under the Relic heading, such as PlayerHasLearnThisSkill
                // and SkillLevelGetMax.
                case GameErrorCode.ThisTypeSkillHasLearn:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisTypeSkillHasLearn");
                case GameErrorCode.IsNotSkillBook:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsNotSkillBook");
                case GameErrorCode.SkillTypeNotEqual:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillTypeNotEqual");
                case GameErrorCode.SkillHasReachMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillHasReachMax");
                // DaldedorIsLocked and DaldedorCountIsLocked are different members, so each needs
                // its own table entry.
                case GameErrorCode.DaldedorIsLocked:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorIsLocked");
                case GameErrorCode.ThisSlotNotContainSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisSlotNotContainSkill");
                case GameErrorCode.DaldedorCountIsWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorCountIsWrong");
                case GameErrorCode.DaldedorCountIsLocked:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorCountIsLocked");
                // DaldedorNotNeedLearnEquipment and DaldedorHasGetEnoughLearnEquipment are a close
                // pair, yet each resolves on its own.
                case GameErrorCode.DaldedorNotNeedLearnEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotNeedLearnEquipment");
                case GameErrorCode.DaldedorHasGetEnoughLearnEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorHasGetEnoughLearnEquipment");

                //---Generate Daldedor
                case GameErrorCode.NoGenerateCountCanBuy:
                    // Codes for the shared generate-room flow: rooms, berries and generate counts.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoGenerateCountCanBuy");
                // NoGenerateCountCanBuy, NotReachTheLimitedCount and GenerateCountNotEnough are
                // separate generate-count codes. None of them can show a number, since only the
                // key is passed.
                case GameErrorCode.NotReachTheLimitedCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLimitedCount");
                case GameErrorCode.VariantCannotGenerate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VariantCannotGenerate");
                // YouHaveEnterOrCreateGenerateRoom is a single code that covers entering and
                // creating alike, so one text serves both.
                case GameErrorCode.YouHaveEnterOrCreateGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHaveEnterOrCreateGenerateRoom");
                case GameErrorCode.HasReachMaxExpandCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachMaxExpandCount");
                // DaldedorNotEquipThisBerry and DaldedorHasEquipedBerry are opposite berry states.
                // BerryCountIsWrong sits in the bag group with its own key.
                case GameErrorCode.DaldedorNotEquipThisBerry:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorNotEquipThisBerry");
                case GameErrorCode.DaldedorHasEquipedBerry:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorHasEquipedBerry");
                // This code and YouHaveAddThisDaldedorInGenerateRoom,
                // YouNotHaveAddThisDaldedorInGenerateRoom and YouNotHaveAddDaldedorInGenerateRoom
                // form four members. Their keys differ by a word or two, so the table entries must
                // match each one exactly.
                case GameErrorCode.YouHaveAddDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHaveAddDaldedorInGenerateRoom");
                // TheRoomIsFull and DefenseSlotFull are separate capacity codes with separate
                // keys.
                case GameErrorCode.TheRoomIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheRoomIsFull");
                case GameErrorCode.DefenseSlotFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DefenseSlotFull");
                // LoadStatusFailed is a generate-room code, and it still maps to one fixed key
                // with no detail about the failure.
                case GameErrorCode.LoadStatusFailed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoadStatusFailed");
                // CreateDaldedorNotFound and CreatePlayerNotFound are separate from
                // DaldedorNotFound and PlayerNotFound. Four lookups, four texts.
                case GameErrorCode.CreateDaldedorNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CreateDaldedorNotFound");
                case GameErrorCode.CreatePlayerNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CreatePlayerNotFound");
                case GameErrorCode.GenerateCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GenerateCountNotEnough");
                case GameErrorCode.PlayerNotHasThisDaldedor:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotHasThisDaldedor");
                // GenerateRoomTitleNotAllownEmpty has its own key. It does not reuse
                // GuildNameIsEmpty or CantSendEmptyMessage.
                case GameErrorCode.GenerateRoomTitleNotAllownEmpty:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GenerateRoomTitleNotAllownEmpty");
                case GameErrorCode.TheSexIsSame:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheSexIsSame");
                // RoomNotFound here and YouDonnotHaveOwnRoom in the bag group are separate members
                // with their own entries.
                case GameErrorCode.RoomNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RoomNotFound");
                case GameErrorCode.YouHaveAddThisDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHaveAddThisDaldedorInGenerateRoom");
                case GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouNotHaveAddThisDaldedorInGenerateRoom");
                case GameErrorCode.YouNotHaveAddDaldedorInGenerateRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouNotHaveAddDaldedorInGenerateRoom");
                // NotRoomCreator and NotRoomAttendent are separate role checks, each with its own
                // key.
                case GameErrorCode.NotRoomCreator:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRoomCreator");
                case GameErrorCode.NotRoomAttendent:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRoomAttendent");
                // FightCountReachedMax sits in the generate group, apart from
                // FightWithBossCountNotEnought under Fight. They are different members with
                // different texts.
                case GameErrorCode.FightCountReachedMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightCountReachedMax");
                // NotReachTheGenerateLevel differs from NotReachedTheLevelCondition in the global
                // group, so each can state its own level requirement in fixed text.
                case GameErrorCode.NotReachTheGenerateLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheGenerateLevel");

                //Daldedor Bag--
                case GameErrorCode.DaldedorBagIsFull:
                    // Bag and inventory codes, plus the evolve and wonder-trade consumption
                    // checks.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorBagIsFull");
                // DaldedorInventoryNotFound, ItemInventoryNotFound and
                // PlayerEquipmentInventoryNotFound are three inventory lookups, one per inventory
                // kind, each with its own key.
                case GameErrorCode.DaldedorInventoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorInventoryNotFound");
                // YouDonnotHaveOwnRoom sits under the bag heading, but its placement has no effect
                // on the result.
                case GameErrorCode.YouDonnotHaveOwnRoom:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouDonnotHaveOwnRoom");
                case GameErrorCode.GalleryModelNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GalleryModelNotFound");
                // NotRearchRefreshEffortLimited and NotRearchEvolveLimitedLevel share a naming
                // pattern but are separate members and keys.
                case GameErrorCode.NotRearchRefreshEffortLimited:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRearchRefreshEffortLimited");
                case GameErrorCode.NotRearchEvolveLimitedLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRearchEvolveLimitedLevel");
                // DaldedorIsInFight is separate from DaldedorIsUsedOnGlobalIsland and
                // DaldedorHasOccupyIsland, so each busy state can be worded on its own.
                case GameErrorCode.DaldedorIsInFight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorIsInFight");
                case GameErrorCode.BerryCountIsWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("BerryCountIsWrong");
                // DaldedorCountIsForbiddenWonder and WonderTradeConsumeDaldedorRarityNotMatch are
                // two wonder-trade codes with two keys.
                case GameErrorCode.DaldedorCountIsForbiddenWonder:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorCountIsForbiddenWonder");
                // EvovleConsumeDaldedorCountNotMatch and EvovleConsumeDaldedorRarityNotMatch
                // separate a count mismatch from a rarity mismatch, so the player learns which one
                // failed.
                case GameErrorCode.EvovleConsumeDaldedorCountNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EvovleConsumeDaldedorCountNotMatch");
                case GameErrorCode.EvovleConsumeDaldedorRarityNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EvovleConsumeDaldedorRarityNotMatch");
                case GameErrorCode.WonderTradeConsumeDaldedorRarityNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WonderTradeConsumeDaldedorRarityNotMatch");

                //Item--
                case GameErrorCode.ItemNotExist:
                    // Item codes. Every branch has the same shape, so adding an item code takes
                    // one case label, one matching key and one table entry.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemNotExist");
                case GameErrorCode.ItemNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemNotEnough");
                // ItemCannotIncreaseFightTime is a fixed message. The method has no item data, so
                // the text cannot name the item involved.
                case GameErrorCode.ItemCannotIncreaseFightTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemCannotIncreaseFightTime");
                case GameErrorCode.ItemInventoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemInventoryNotFound");

                //Fight
                case GameErrorCode.CantFightWithSelf:
                    // Fight codes. CantFightWithSelf is one of the self-target codes, alongside
                    // CantStealSelf and CantAttackSelfZone.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantFightWithSelf");
                case GameErrorCode.NotReachedTheRankCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheRankCondition");
                // FightWithBossCountNotEnought, FightWithWarMonsterCountNotEnough and
                // FightWithWarEnemyCountNotEnough are three separate fight-count codes.
                case GameErrorCode.FightWithBossCountNotEnought:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightWithBossCountNotEnought");

                //ArenaRankings
                case GameErrorCode.PlayerArenaNotFound:
                    // Arena ranking codes, each resolved through the same single lookup as the
                    // rest of the switch.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerArenaNotFound");
                case GameErrorCode.ArenaRankIsSettling:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ArenaRankIsSettling");
                case GameErrorCode.NoArenaRank:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoArenaRank");
                // NoAward and AwardHasReceived here are distinct from ActivityAwardHasReceived and
                // LoginActivityAwardHasReceived under Activity. Each has its own table entry.
                case GameErrorCode.NoAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoAward");
                case GameErrorCode.AwardHasReceived:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AwardHasReceived");

                // Shop
                case GameErrorCode.CanAutoRefreshShopItems:
                    // Shop codes. CanAutoRefreshShopItems and ShopHasRefreshed are separate
                    // members, so each refresh state has its own text.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CanAutoRefreshShopItems");
                case GameErrorCode.ShopNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopNotFound");
                case GameErrorCode.ShopItemNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopItemNotFound");
                case GameErrorCode.ShopHasRefreshed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopHasRefreshed");
                // HonorNotEnough is its own currency code, separate from RealMoneyIsNotEnough and
                // GameMoneyIsNotEnough.
                case GameErrorCode.HonorNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HonorNotEnough");
                case GameErrorCode.ItemIsNotSalable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ItemIsNotSalable");
                // BuyGameMoneyCountReachedMax limits purchases and differs from GameMoneyExceed,
                // which is a separate global code with its own key.
                case GameErrorCode.BuyGameMoneyCountReachedMax:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("BuyGameMoneyCountReachedMax");
                // ShopItemHasBeenSold and ShopItemNotFound are separate, so a sold item and a
                // missing item can read differently.
                case GameErrorCode.ShopItemHasBeenSold:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ShopItemHasBeenSold");

                // DestinyTower
                case GameErrorCode.DestinyTowerLayerError:
                    // Tower and stage codes. InvalidParameter gets its own key, separate from
                    // ArgumentInvalid and RequestArgumentError, so each one can be worded
                    // differently.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DestinyTowerLayerError");
                // DestinyTowerNotCoolDown returns fixed text. No remaining time is passed in, so
                // none can be shown.
                case GameErrorCode.DestinyTowerNotCoolDown:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DestinyTowerNotCoolDown");
                // HasReachedMaxLayer, NotReachedTheLayerCondition and DestinyTowerLayerError are
                // three layer codes with three keys.
                case GameErrorCode.HasReachedMaxLayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasReachedMaxLayer");
                case GameErrorCode.NotReachedTheLayerCondition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachedTheLayerCondition");
                case GameErrorCode.TheStageIsLocked:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheStageIsLocked");
                // NotGetTheReFreshTime shares a pattern with NotGetTheAwardTime,
                // NotGetTheCollectionTime and NotGetTheTurnTime, but each is a separate key.
                case GameErrorCode.NotGetTheReFreshTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheReFreshTime");
                // RefreshFastFightCountNotEnought and NotRearchQuickFightLevelLimited are separate
                // codes and need separate table entries.
                case GameErrorCode.RefreshFastFightCountNotEnought:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RefreshFastFightCountNotEnought");
                case GameErrorCode.NoNewFight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoNewFight");
                case GameErrorCode.CanNotSweepTheStage:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CanNotSweepTheStage");
                // VipCanBuyCountNotEnough differs from VipIslandActionCountNotEnough in the island
                // group, and each has its own key.
                case GameErrorCode.VipCanBuyCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VipCanBuyCountNotEnough");
                // NoFristStageAward keeps its member spelling as the key, like every other case.
                case GameErrorCode.NoFristStageAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoFristStageAward");
                case GameErrorCode.NotRearchQuickFightLevelLimited:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRearchQuickFightLevelLimited");
                case GameErrorCode.NotReachTheLevelOfStage:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLevelOfStage");
                case GameErrorCode.InvalidParameter:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidParameter");
                    
                //CDKey--
                case GameErrorCode.CdKeyCanNotUsedInThisServer:
                    // CD-key redemption codes. Some later key codes sit under the Activity
                    // heading, so both groups need checking when editing key text.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyCanNotUsedInThisServer");
                // CdKeyHasBeenUsed, CdKeyOutOfTime and NotYetInForce are three separate key-state
                // codes with three texts.
                case GameErrorCode.CdKeyHasBeenUsed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyHasBeenUsed");
                case GameErrorCode.CdKeyOutOfTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyOutOfTime");
                case GameErrorCode.CdKeyServerNotOk:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyServerNotOk");
                // NotHasAwardItemTemplate, NotHasAwardDaldedorTemplate and
                // NotHasAwardEquipmentTemplate are one code per reward kind.
                case GameErrorCode.NotHasAwardItemTemplate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasAwardItemTemplate");
                case GameErrorCode.NotHasAwardDaldedorTemplate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasAwardDaldedorTemplate");
                case GameErrorCode.NotHasAwardEquipmentTemplate:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHasAwardEquipmentTemplate");
                case GameErrorCode.WrongCdKey:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WrongCdKey");
                case GameErrorCode.NotYetInForce:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotYetInForce");
                // ServerError sits under CDKey but is a separate member from UnspecifiedError, and
                // the two can carry different texts.
                case GameErrorCode.ServerError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ServerError");
                // HasGet is a short member name with its own key. It does not share text with
                // AwardHasReceived or the activity received codes.
                case GameErrorCode.HasGet:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasGet");

                // Activity
                case GameErrorCode.YouHasGetAnotherCdKeyWhichCannotExistByThisOne:
                    // Activity codes. The first three continue the CD-key set, and the rest cover
                    // activity awards and recharges.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouHasGetAnotherCdKeyWhichCannotExistByThisOne");
                case GameErrorCode.CdKeyChannelWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyChannelWrong");
                // CdKeyError and WrongCdKey are different members, so each needs its own table
                // entry.
                case GameErrorCode.CdKeyError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CdKeyError");
                // CantReciveLoginActivityAward, LoginActivityAwardHasReceived and
                // HasRecivedLoginActivityAward are three members with three keys, even where their
                // meanings look close.
                case GameErrorCode.CantReciveLoginActivityAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantReciveLoginActivityAward");
                case GameErrorCode.LoginActivityAwardHasReceived:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("LoginActivityAwardHasReceived");
                case GameErrorCode.ActivityNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityNotFound");
                // RequestArgumentError is one of three argument-style codes, and each resolves on
                // its own.
                case GameErrorCode.RequestArgumentError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RequestArgumentError");
                case GameErrorCode.HasRecivedLoginActivityAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasRecivedLoginActivityAward");
                // NotRecharged, RechargeAmountNotEnough, ContinuousRechargeCountNotEnough and
                // NotReachRechargeAmount are four recharge codes with four keys.
                case GameErrorCode.NotRecharged:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRecharged");
                case GameErrorCode.ActivityAwardHasReceived:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityAwardHasReceived");
                case GameErrorCode.ActivityNotActivated:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityNotActivated");
                case GameErrorCode.ActivityHasStopped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ActivityHasStopped");
                case GameErrorCode.RechargeAmountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RechargeAmountNotEnough");
                case GameErrorCode.ContinuousRechargeCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ContinuousRechargeCountNotEnough");
                // NotReachTheFightPointLimit differs from NotReachTheFightPointLimiteOfGuild in
                // the guild group, and the table needs both.
                case GameErrorCode.NotReachTheFightPointLimit:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheFightPointLimit");
                case GameErrorCode.NotReachActivityAwardTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachActivityAwardTime");
                // NoMoreActivity, ActivityNotFound, ActivityNotActivated and ActivityHasStopped
                // each name a separate activity state.
                case GameErrorCode.NoMoreActivity:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoMoreActivity");
                case GameErrorCode.NotRecivePreActivityAward:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotRecivePreActivityAward");
                case GameErrorCode.NotReachRechargeAmount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachRechargeAmount");

                //picture
                case GameErrorCode.PictureTooLarge:
                    // Picture codes. PictureTooLarge cannot state the size limit, since only the
                    // key reaches the lookup.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PictureTooLarge");
                case GameErrorCode.InvalidPicture:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidPicture");

                //Equipment
                case GameErrorCode.HasEquipmentInThisPart:
                    // Equipment, relic and jewel-socket codes. This is the largest group, and each
                    // code still maps to a single key.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasEquipmentInThisPart");
                // HasEquipmentInThisPart and ThisPartDonotHaveEquiment are opposite part states.
                // PartNotFixed and PlayerEquipmentPartNotMatch are separate part codes.
                case GameErrorCode.ThisPartDonotHaveEquiment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisPartDonotHaveEquiment");
                case GameErrorCode.PartNotFixed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PartNotFixed");
                // OldPlayerEquipmentNotFound, PlayerEquipmentNotFound and
                // PlayerEquipmentHasNotExist are three missing-equipment members with three keys.
                case GameErrorCode.OldPlayerEquipmentNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OldPlayerEquipmentNotFound");
                // FusionPointNotEnough and PlayerEquipmentCantFusion split a missing resource from
                // a refused fusion.
                case GameErrorCode.FusionPointNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FusionPointNotEnough");
                case GameErrorCode.PlayerEquipmentInventoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentInventoryNotFound");
                case GameErrorCode.PlayerEquipmentNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentNotFound");
                // PlayerEquipmentInventoryIsFull and PlayerEquipmentBagIsFull are different
                // members, so both table entries must exist.
                case GameErrorCode.PlayerEquipmentInventoryIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentInventoryIsFull");
                case GameErrorCode.PlayerEquipmentHasReachedMaxLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasReachedMaxLevel");
                case GameErrorCode.PlayerEquipmentEnhanceLogicError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentEnhanceLogicError");
                // PlayerEquipmentHasEquipped, PlayerEquipmentIsEquipped and
                // PlayerEquipmentIsNotEquipped are three equip-state members, each resolved by its
                // own key.
                case GameErrorCode.PlayerEquipmentHasEquipped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasEquipped");
                case GameErrorCode.PlayerEquipmentCantFusion:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentCantFusion");
                case GameErrorCode.CantSwallowEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantSwallowEquipment");
                // RelicHasReachedMaxLevel, PlayerEquipmentIsNotRelic and ToPlayerEquipmentIsRelic
                // are the relic checks. The cap itself cannot appear in the text.
                case GameErrorCode.RelicHasReachedMaxLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("RelicHasReachedMaxLevel");
                case GameErrorCode.PlayerEquipmentPartNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentPartNotMatch");
                case GameErrorCode.PlayerEquipmentIsNotRelic:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsNotRelic");
                case GameErrorCode.ToPlayerEquipmentIsRelic:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ToPlayerEquipmentIsRelic");
                // JewelPositionError, JewelPositionNotOpened, JewelPositionIsOpened,
                // JewelPositionIsInlaid and JewelPositionIsNotInlaid give each socket state its
                // own text.
                case GameErrorCode.JewelPositionError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionError");
                case GameErrorCode.JewelPositionNotOpened:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionNotOpened");
                case GameErrorCode.JewelPositionIsInlaid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionIsInlaid");
                case GameErrorCode.JewelPositionIsNotInlaid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionIsNotInlaid");
                case GameErrorCode.PlayerEquipmentHasDrilled:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasDrilled");
                case GameErrorCode.PlayerEquipmentIsEquipped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsEquipped");
                case GameErrorCode.PlayerEquipmentIsNotBelongToPlayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsNotBelongToPlayer");
                case GameErrorCode.PlayerEquipmentHasNotExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentHasNotExist");
                // JewelCantDisassemble, SameTypeJewelHasInlaid and JewelHasReachedMaxLevel are
                // jewel codes that sit apart from the socket-position codes.
                case GameErrorCode.JewelCantDisassemble:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelCantDisassemble");
                case GameErrorCode.JewelPositionIsOpened:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelPositionIsOpened");
                case GameErrorCode.SameTypeJewelHasInlaid:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SameTypeJewelHasInlaid");
                // NothingToDigout returns fixed text like the rest, with no detail of what was
                // checked.
                case GameErrorCode.NothingToDigout:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NothingToDigout");
                case GameErrorCode.PlayerEquipmentBagIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentBagIsFull");
                case GameErrorCode.JewelHasReachedMaxLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("JewelHasReachedMaxLevel");
                // CantLockAllAttributes is one code. Any rule about how many attributes may be
                // locked cannot be shown, since no count is passed.
                case GameErrorCode.CantLockAllAttributes:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantLockAllAttributes");
                case GameErrorCode.PlayerEquipmentIsExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsExist");
                // SameEquipment and NoPlayerEquipmentWillBeChanged are separate members, so each
                // has its own entry.
                case GameErrorCode.SameEquipment:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SameEquipment");
                case GameErrorCode.PlayerEquipmentIsNotEquipped:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerEquipmentIsNotEquipped");
                case GameErrorCode.NoPlayerEquipmentWillBeChanged:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoPlayerEquipmentWillBeChanged");

                //Relic
                case GameErrorCode.SkillLevelGetMax:
                    // Codes under the Relic heading. These are player-skill codes, and
                    // SkillLevelGetMax is distinct from SkillHasReachMax in the Daldedor group.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillLevelGetMax");
                case GameErrorCode.PlayerHasLearnThisSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasLearnThisSkill");
                case GameErrorCode.PlayerCannotLearnThisSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerCannotLearnThisSkill");
                // PlayerNotRearchTheLimiteLevelOfSkill and SkillLevelRearchPlayerLevel both
                // involve levels, but they are separate keys.
                case GameErrorCode.PlayerNotRearchTheLimiteLevelOfSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotRearchTheLimiteLevelOfSkill");
                // SkillNotFound and PlayerHasNotLearnThisSkill split a missing skill from an
                // unlearned one.
                case GameErrorCode.SkillNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillNotFound");
                case GameErrorCode.PlayerHasNotLearnThisSkill:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasNotLearnThisSkill");
                case GameErrorCode.SkillLevelRearchPlayerLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("SkillLevelRearchPlayerLevel");

                //guild--
                case GameErrorCode.NotReachTheLevelLimiteOfGuild:
                    // Guild codes. Name-validation failures such as too long, too short, empty,
                    // bad word and taken each have their own key, so the player is told which rule
                    // failed.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLevelLimiteOfGuild");
                // GuildNotFound and GuildShopNotFound are separate lookups, as are
                // PlayerNotHaveGuild and PlayerAlreadyHaveGuild.
                case GameErrorCode.GuildNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNotFound");
                case GameErrorCode.PlayerAlreadyHaveGuild:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerAlreadyHaveGuild");
                // TheGuildNameHasBeenUsed and GuildNameNotAvailable are two members, so the table
                // needs both even if the texts match.
                case GameErrorCode.TheGuildNameHasBeenUsed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("TheGuildNameHasBeenUsed");
                case GameErrorCode.GuildNameTooLong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameTooLong");
                case GameErrorCode.GuildNameTooShort:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameTooShort");
                case GameErrorCode.GuildNameNotAvailable:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameNotAvailable");
                case GameErrorCode.GuildNameIsEmpty:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameIsEmpty");
                case GameErrorCode.PlayerNotHaveGuild:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotHaveGuild");
                // PlayerNotHasRight is a single code for any permission failure, so the text
                // cannot name the missing right.
                case GameErrorCode.PlayerNotHasRight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotHasRight");
                case GameErrorCode.GuildNameHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildNameHasBadWord");
                case GameErrorCode.GuildTitleHasBadWord:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildTitleHasBadWord");
                case GameErrorCode.GuildMemberIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildMemberIsFull");
                // NewMaterNotGuildMember and NotGuildMember are separate members with separate
                // entries.
                case GameErrorCode.NewMaterNotGuildMember:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NewMaterNotGuildMember");
                case GameErrorCode.NotGuildMember:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGuildMember");
                case GameErrorCode.InvalidTitleChange:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InvalidTitleChange");
                // ViceCountIsFull and GuildMemberIsFull are separate capacity codes, and neither
                // can show the limit.
                case GameErrorCode.ViceCountIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ViceCountIsFull");
                // PlayerHasGuildCheckIn and PlayerNoLeftDonationCountToday are separate
                // daily-action codes.
                case GameErrorCode.PlayerHasGuildCheckIn:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasGuildCheckIn");
                case GameErrorCode.GuildShopNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildShopNotFound");
                // GuildContributionNotEnough is distinct from HonorNotEnough and the money codes,
                // and it has its own key.
                case GameErrorCode.GuildContributionNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GuildContributionNotEnough");
                case GameErrorCode.PlayerNoLeftDonationCountToday:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNoLeftDonationCountToday");
                // PresidentCannotLeave has its own key, separate from the other role codes such as
                // PlayerNotHasRight.
                case GameErrorCode.PresidentCannotLeave:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PresidentCannotLeave");
                // NotReachTheFightPointLimiteOfGuild needs its own entry, apart from
                // NotReachTheFightPointLimit in Activity.
                case GameErrorCode.NotReachTheFightPointLimiteOfGuild:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheFightPointLimiteOfGuild");


                //competition--
                case GameErrorCode.NotLogicServer:
                    // Competition codes.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotLogicServer");
                // InCalculatingOrStartingTime covers two phases with one code, so a single text
                // serves both.
                case GameErrorCode.InCalculatingOrStartingTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("InCalculatingOrStartingTime");
                case GameErrorCode.PlayerNotInGroupCompetition:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotInGroupCompetition");
                case GameErrorCode.NotGetTheTurnTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheTurnTime");
                // NoNeedToBuyInvicible and DeadPlayerCannotBuyInvicible split two refusals of the
                // same purchase.
                case GameErrorCode.NoNeedToBuyInvicible:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoNeedToBuyInvicible");
                case GameErrorCode.DeadPlayerCannotBuyInvicible:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DeadPlayerCannotBuyInvicible");
                case GameErrorCode.CompetitionWillEnd:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CompetitionWillEnd");
                // EnemyNotFoundOrNotInSameTeam and EnemyNotFound are separate members, so each
                // needs its own table entry.
                case GameErrorCode.EnemyNotFoundOrNotInSameTeam:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyNotFoundOrNotInSameTeam");
                case GameErrorCode.CompetitionGroupNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CompetitionGroupNotFound");
                case GameErrorCode.PlayerHasEnoughPoint:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasEnoughPoint");
                case GameErrorCode.EnemyNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyNotFound");
                // YouDonnotHaveHatred, EnemyNotHavePoint and PlayerHasEnoughPoint are separate
                // point checks with separate keys.
                case GameErrorCode.YouDonnotHaveHatred:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouDonnotHaveHatred");
                case GameErrorCode.EnemyNotHavePoint:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyNotHavePoint");
                case GameErrorCode.YouDonotHaveMonsterToFight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouDonotHaveMonsterToFight");

                //order--
                case GameErrorCode.OrderIdNotFound:
                    // Codes grouped under "order". Besides payment orders, this group also holds
                    // force and war-zone codes, which share the heading but not a common topic.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderIdNotFound");
                // OrderIdNotFound, OrderPayFailure, OrderHasExchanged, OrderTypeIsWrong and
                // OrderIdHasExist are five order codes, each with fixed text and no order id.
                case GameErrorCode.OrderPayFailure:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderPayFailure");
                case GameErrorCode.OrderHasExchanged:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderHasExchanged");
                case GameErrorCode.VipBoxHasUsed:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VipBoxHasUsed");
                case GameErrorCode.OrderTypeIsWrong:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderTypeIsWrong");
                case GameErrorCode.OrderIdHasExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("OrderIdHasExist");
                // NotHaveSecretKey returns only a fixed message. The method receives no key data
                // and adds none to the text.
                case GameErrorCode.NotHaveSecretKey:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHaveSecretKey");
                // ArmyDistributionFightPointError, ForceTypeError and ForceIsForbidden are
                // separate force codes, apart from ForceTypeNotMatch under war.
                case GameErrorCode.ArmyDistributionFightPointError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ArmyDistributionFightPointError");
                case GameErrorCode.ForceTypeError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ForceTypeError");
                case GameErrorCode.ForceIsForbidden:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ForceIsForbidden");
                // PlayerHasJoinForce here and PlayerNotJoinForce under war are opposite states
                // with separate keys.
                case GameErrorCode.PlayerHasJoinForce:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerHasJoinForce");
                // WarZoneIdIsError is grouped under order, yet it resolves the same as if it were
                // with the war codes.
                case GameErrorCode.WarZoneIdIsError:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarZoneIdIsError");

                //island--
                case GameErrorCode.NotGetTheAwardTime:
                    // Island codes for private and global islands, occupation, collection and map
                    // unlocking.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheAwardTime");
                // NotHaveTreasure and NotHaveMaster are separate island checks, each with its own
                // entry.
                case GameErrorCode.NotHaveTreasure:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHaveTreasure");
                case GameErrorCode.NotHaveMaster:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotHaveMaster");
                // PrivateIslandNotFound and ThePrivateIslandIsYourself split a missing island from
                // a self target.
                case GameErrorCode.PrivateIslandNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PrivateIslandNotFound");
                case GameErrorCode.ThePrivateIslandIsYourself:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThePrivateIslandIsYourself");
                // IslandActionIsFull, IslandActionNotEnough and VipIslandActionCountNotEnough are
                // three action-count codes. No counts reach the text.
                case GameErrorCode.IslandActionIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandActionIsFull");
                case GameErrorCode.VipIslandActionCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VipIslandActionCountNotEnough");
                case GameErrorCode.IslandActionNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandActionNotEnough");
                // GlobalIslandNotExist, GlobalIslandIsNotOccupiedByPlayer,
                // ThisGlobalIslandIsNotYours and IsYourselfGlobalIsland give each ownership state
                // its own key.
                case GameErrorCode.GlobalIslandNotExist:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GlobalIslandNotExist");
                case GameErrorCode.DaldedorIsUsedOnGlobalIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorIsUsedOnGlobalIsland");
                case GameErrorCode.IsAttackByOthers:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsAttackByOthers");
                case GameErrorCode.GlobalIslandIsNotOccupiedByPlayer:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GlobalIslandIsNotOccupiedByPlayer");
                case GameErrorCode.IslandTypeNotRight:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandTypeNotRight");
                case GameErrorCode.ThisGlobalIslandIsNotYours:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ThisGlobalIslandIsNotYours");
                case GameErrorCode.IsYourselfGlobalIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IsYourselfGlobalIsland");
                // GetTheMaxOccupyCount and GetTheMaxUnlockId are separate caps, and neither can
                // state its limit.
                case GameErrorCode.GetTheMaxOccupyCount:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GetTheMaxOccupyCount");
                case GameErrorCode.GetTheMaxUnlockId:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("GetTheMaxUnlockId");
                case GameErrorCode.NotGetTheUnlockIslandPlayerLevel:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheUnlockIslandPlayerLevel");
                // NotGetTheCollectionTime and NothingToCollection split a timing failure from an
                // empty result.
                case GameErrorCode.NotGetTheCollectionTime:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotGetTheCollectionTime");
                case GameErrorCode.NothingToCollection:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NothingToCollection");
                case GameErrorCode.DaldedorHasOccupyIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("DaldedorHasOccupyIsland");
                case GameErrorCode.NoGlobalIslandChange:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoGlobalIslandChange");
                // HistoryNotFound and NoRobOrAttackPlayerId are separate island codes with their
                // own entries.
                case GameErrorCode.HistoryNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HistoryNotFound");
                case GameErrorCode.NoRobOrAttackPlayerId:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoRobOrAttackPlayerId");
                // IslandMapNotFound and NotReachTheLevelLimiteOfOpenIslandMap split a missing map
                // from a level requirement.
                case GameErrorCode.IslandMapNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("IslandMapNotFound");
                case GameErrorCode.EnemyDontOccupyIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("EnemyDontOccupyIsland");
                case GameErrorCode.NoSelectIslandDaldedor:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NoSelectIslandDaldedor");
                case GameErrorCode.NotReachTheLevelLimiteOfOpenIslandMap:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotReachTheLevelLimiteOfOpenIslandMap");
                case GameErrorCode.YouCannotSeeThisIsland:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("YouCannotSeeThisIsland");
                // NotOpen is a broad member name, but like every case it resolves only through its
                // own key.
                case GameErrorCode.NotOpen:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("NotOpen");

                //war--
                case GameErrorCode.ZoneIsNotFighting:
                    // War codes for zones, voting and war monsters.
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ZoneIsNotFighting");
                // War codes continue. ZoneIsNotFighting, WarIsNotFighting and WarZoneIsNotFighting
                // are three members with three keys.
                case GameErrorCode.PlayerNotJoinForce:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerNotJoinForce");
                // VoteCountNotEnough, VoteIsFinished and HasVotedThisZone are three voting codes
                // with separate texts.
                case GameErrorCode.VoteCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VoteCountNotEnough");
                // CantAttackSelfZone, CantDefenceEnemyZone and ZoneIsNotBorder are separate
                // zone-target checks.
                case GameErrorCode.CantAttackSelfZone:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantAttackSelfZone");
                case GameErrorCode.CantDefenceEnemyZone:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantDefenceEnemyZone");
                case GameErrorCode.ZoneIsNotBorder:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ZoneIsNotBorder");
                case GameErrorCode.WarIsNotFighting:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarIsNotFighting");
                case GameErrorCode.WarZoneIsNotFighting:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarZoneIsNotFighting");
                // WarMonsterIsNotFound, WarMonsterIsDead and WarMonsterIsDisappeared give each
                // monster state its own text.
                case GameErrorCode.WarMonsterIsNotFound:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarMonsterIsNotFound");
                case GameErrorCode.PlayerCantAttackThisMonster:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("PlayerCantAttackThisMonster");
                case GameErrorCode.WarMonsterIsDead:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarMonsterIsDead");
                case GameErrorCode.WarMonsterIsDisappeared:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("WarMonsterIsDisappeared");
                // CantAskHelpForThisMonster and AskForHelpCountNotEnough split a refused target
                // from a spent count.
                case GameErrorCode.CantAskHelpForThisMonster:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("CantAskHelpForThisMonster");
                case GameErrorCode.AskForHelpCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AskForHelpCountNotEnough");
                // AttackEnemyCountIsFull and AttackMonsterCountIsFull are separate caps with
                // separate keys.
                case GameErrorCode.AttackEnemyCountIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AttackEnemyCountIsFull");
                case GameErrorCode.AttackMonsterCountIsFull:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("AttackMonsterCountIsFull");
                case GameErrorCode.FightWithWarMonsterCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightWithWarMonsterCountNotEnough");
                case GameErrorCode.FightWithWarEnemyCountNotEnough:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("FightWithWarEnemyCountNotEnough");
                case GameErrorCode.VoteIsFinished:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("VoteIsFinished");
                case GameErrorCode.HasVotedThisZone:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("HasVotedThisZone");
                // ForceTypeNotMatch is separate from ForceTypeError in the order group, and the
                // table needs both.
                case GameErrorCode.ForceTypeNotMatch:
                    return SingletonMonoBehaviourBase<I10N>.Instance.GetI10NString("ForceTypeNotMatch");
                // WarFightIsCalculating is the last specific case. Any code past it with no case
                // falls to the default branch below.
                case GameErrorCode.WarFightIsCalculating:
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
