/*
 * Daily limits for quick fights and stage-boss sweeps, and their real-money costs. Each check
 * method first resets the player's daily counter when its stored date is before the given server
 * day, so even the read-only looking checks write to the entity. SweepFightWinBoss then records
 * one use against the free count, a bought item or the paid count.
 */
using System;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public partial class PlayerOperator : OperatorBase
    {
        public GameErrorCode CanQuickFight(VipTemplate vipTemplate, DateTime serverTimeToday)
        {
            // The level gate runs before the daily reset, so a player below the limit keeps
            // yesterday's counter.
            if (_playerEntity.Level < CoreSetting.QuickFightLevelLimited)
                return GameErrorCode.NotRearchQuickFightLevelLimited;
            // Only the date part is compared, so any time on a later day resets the counter.
            serverTimeToday = serverTimeToday.Date;
            if (_playerEntity.LastUseQuickFightTime.Date < serverTimeToday)
            {
                _playerEntity.UseQuickFightCount = 0;
                _playerEntity.LastUseQuickFightTime = serverTimeToday;
            }

            // The daily cap comes from the VIP template, not a fixed setting.
            if (_playerEntity.UseQuickFightCount >= vipTemplate.BuyFastFightCount)
                return GameErrorCode.RefreshFastFightCountNotEnought;
            return HaveEnoughRealMoney(QuickFightMoney());
        }

        /// <summary>
        /// The price grows by 20 for each quick fight already used today: the first costs 0 and the
        /// third costs 40.
        /// </summary>
        public uint QuickFightMoney()
        {
            return 20u * _playerEntity.UseQuickFightCount;
        }

        public GameErrorCode CanSweepStageBoss(byte num, VipTemplate vipTemplate, out uint useRealMoney, DateTime serverTimeToday, out int leftCount)
        {
            useRealMoney = 0;
            leftCount = 0;

            // Only stages strictly below MaxStageNum can be swept, while CanFightWithStageBoss
            // also allows num equal to MaxStageNum.
            if (num >= _playerEntity.MaxStageNum)
                return GameErrorCode.CanNotSweepTheStage;

            // 判断日期
            serverTimeToday = serverTimeToday.Date;
            if (_playerEntity.FightWithStageBossTime.Date < serverTimeToday)
            {
                _playerEntity.FightWithBossCount = 0;
                _playerEntity.FightWithStageBossTime = serverTimeToday;
            }

            // Fights beyond the free count are treated as bought, e.g. with a free count of 3 and
            // 5 fights, hasBought is 2.
            int hasBought = _playerEntity.FightWithBossCount - CoreSetting.FreeFightWithBossCount;
            hasBought = hasBought < 0 ? 0 : hasBought;
            // leftCount is set before the early returns, so callers get it even when the result is
            // Ok.
            leftCount = vipTemplate.BuyFightWithBossCount - hasBought;

            // 如果还有道具来支持，就不判断VIP
            if (_playerEntity.UnusedBuyFightWithStageBossCount > 0)
                return GameErrorCode.Ok;

            // 如果没有超过免费次，就不判断VIP
            if (_playerEntity.FightWithBossCount < CoreSetting.FreeFightWithBossCount)
                return GameErrorCode.Ok;

            // Reaching here means the free fights are used up and no bought item is left, so the
            // VIP purchase cap applies.
            if (hasBought >= vipTemplate.BuyFightWithBossCount)
                return GameErrorCode.VipCanBuyCountNotEnough;

            // The charge is the fixed RealMoneyForBuyFightWithBoss, which is then checked against
            // the real-money balance.
            if (_playerEntity.FightWithBossCount >= CoreSetting.FreeFightWithBossCount)
                useRealMoney = CoreSetting.RealMoneyForBuyFightWithBoss;

            return HaveEnoughRealMoney(useRealMoney);
        }

        public GameErrorCode CanFightWithStageBoss(byte num)
        {
            if (num > _playerEntity.MaxStageNum)
            {
                return GameErrorCode.TheStageIsLocked;
            }
            return GameErrorCode.Ok;
        }

        public int LeftRefreeCount(DateTime serverTimeToday)
        {
            serverTimeToday = serverTimeToday.Date;
            if (_playerEntity.FightWithStageBossTime.Date < serverTimeToday)
            {
                _playerEntity.FightWithBossCount = 0;
                _playerEntity.FightWithStageBossTime = serverTimeToday;
            }

            // Free fights left are clamped at 0 and then added to the unused bought items.
            int leftCount = CoreSetting.FreeFightWithBossCount - _playerEntity.FightWithBossCount;
            leftCount = leftCount > 0 ? leftCount : 0;
            return leftCount + _playerEntity.UnusedBuyFightWithStageBossCount;
        }

        public int LeftBuyFightCount(VipTemplate vipTemplate, DateTime serverTimeToday)
        {
            serverTimeToday = serverTimeToday.Date;
            if (_playerEntity.FightWithStageBossTime.Date < serverTimeToday)
            {
                _playerEntity.FightWithBossCount = 0;
                _playerEntity.FightWithStageBossTime = serverTimeToday;
            }

            int hasBought = _playerEntity.FightWithBossCount - CoreSetting.FreeFightWithBossCount;
            hasBought = hasBought <= 0 ? 0 : hasBought;
            // This gives the same value as leftCount in CanSweepStageBoss.
            return vipTemplate.BuyFightWithBossCount - hasBought;
        }

        /// <summary>
        /// Does no date reset itself; the reset happens in the check methods.
        /// </summary>
        public void SweepFightWinBoss()
        {
            // Order of use: free fights first, then an unused bought item, then a paid fight
            // counted in FightWithBossCount.
            if (_playerEntity.FightWithBossCount < CoreSetting.FreeFightWithBossCount)
            {
                _playerEntity.FightWithBossCount += 1;
            }
            else
            {
                if (_playerEntity.UnusedBuyFightWithStageBossCount > 0)
                {
                    _playerEntity.UnusedBuyFightWithStageBossCount -= 1;
                }
                else
                {
                    _playerEntity.FightWithBossCount += 1;
                }
            }
        }

        public bool IsInFight(Guid id)
        {
            return _playerEntity.FightDaldedors.Contains(id);
        }
    }
}
