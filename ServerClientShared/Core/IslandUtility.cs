/*
 * Static rules for islands: how many islands a player level may occupy, game money earned on a
 * private island, a capped pool of action points that regrows over time, and jewel counts from a
 * global island's accrued points. Action points live on an IIslandMap. UseAction, CanUseAction and
 * CanBuyAction first apply time-based recovery through ResetAction, so these calls change the
 * model even when they only check it.
 */
using System;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class IslandUtility
    {
        public const double MasterActiveTimeSpanInDay = 2;
        public const UInt32 RevengeUseRealMoney = 50;
        public const Int32 RecoveryActionTimeSpanInHour = 2;
        public const Byte ActioinUpperLimited = 5;

        public static Byte CanOccupyCount(Byte playerLevel)
        {
            // Levels 1–10 give 1, then one more per ten levels up to 4 at 31–40, 5 at 41–45, and 6
            // for every other level.
            if (playerLevel >= 1 && playerLevel <= 10)
            {
                return 1;
            }
            else if (playerLevel >= 11 && playerLevel <= 20)
            {
                return 2;
            }
            else if (playerLevel >= 21 && playerLevel <= 30)
            {
                return 3;
            }
            else if (playerLevel >= 31 && playerLevel <= 40)
            {
                return 4;
            }
            else if (playerLevel >= 41 && playerLevel <= 45)
            {
                return 5;
            }
            else
                return 6;
        }

        public static UInt32 GetGameMoneyFromPrivateIsland(PrivateIsland island, DateTime now)
        {
            // Earnings stop at InvadedTime: the end is the earlier of now and InvadedTime.
            DateTime endTime = now > island.InvadedTime ? island.InvadedTime : now;

            double timeSpanInMinutes = endTime.Subtract(island.AwardTime).TotalMinutes;
            if (timeSpanInMinutes <= 0)
                return 0;

            // For example, AwardTime 10:00, now 10:30, InvadedTime later and GameMoneyInMinute 3
            // give floor(30 × 3) = 90.
            return (UInt32)Math.Floor(timeSpanInMinutes * OperatorBase.CoreSetting.GameMoneyInMinute);
        }

        public static UInt32 GetPrivateIslandAwardPerHour()
        {
            return 60u * OperatorBase.CoreSetting.GameMoneyInMinute;
        }

        static UInt32 ResetAction(IIslandMap model, DateTime now)
        {
            if (model.ActionPoint < ActioinUpperLimited)
            {
                // One point comes back per MasterActiveTimeSpanInDay hours, capped at the room
                // left below the limit. For example, 2 points and 5 hours since ActionRecoveryTime
                // give min(3, floor(5 / 2)) = 2.
                Double recoveryCount = Math.Min(ActioinUpperLimited - model.ActionPoint, Math.Floor(now.Subtract(model.ActionRecoveryTime).TotalHours / MasterActiveTimeSpanInDay));
                if (recoveryCount >= 1)
                {
                    Byte realDecreaseCount = (Byte)recoveryCount;
                    // The clock moves only by whole recovered periods, 4 hours in the example, so
                    // the leftover hour still counts toward the next point.
                    model.ActionRecoveryTime = model.ActionRecoveryTime.AddHours(realDecreaseCount * MasterActiveTimeSpanInDay);
                    
                    AddAction(model, realDecreaseCount);
                }
            }
            return model.ActionPoint;
        }

        public static GameErrorCode CanBuyAction(IIslandMap model, VipTemplate template, DateTime now)
        {
            ResetAction(model, now);
            // The daily VIP buy counter resets when the last buy was on an earlier date. This
            // write happens even when the check then fails.
            if (model.VipLastBuyTime.Date < now.Date)
            {
                model.VipLastBuyTime = now.Date;
                model.VipBuyActionPointCount = 0;
            }
            
            if (model.ActionPoint >= ActioinUpperLimited)
            {
                return GameErrorCode.IslandActionIsFull;
            }
            else if (template.IslandAction <= model.VipBuyActionPointCount)
            {
                return GameErrorCode.VipIslandActionCountNotEnough;
            }

            return GameErrorCode.Ok;
        }

        public static void AddAction(IIslandMap model, Byte recoveryCount)
        {
            model.ActionPoint += recoveryCount;
            // At the limit the recovery time is parked at DefaultMaxTime, and ResetAction does
            // nothing while the points are full.
            if (model.ActionPoint >= ActioinUpperLimited)
            {
                model.ActionPoint = ActioinUpperLimited;
                model.ActionRecoveryTime = OperatorBase.CoreSetting.DefaultMaxTime;
            }
        }

        public static GameErrorCode UseAction(IIslandMap model, DateTime now)
        {
            // CanUseAction runs recovery first, so points regained since the last call can be
            // spent here.
            if (CanUseAction(model, now))
            {
                DecreaseAction(model,now);
                return GameErrorCode.Ok;
            }
            return GameErrorCode.IslandActionNotEnough;
        }

        static void DecreaseAction(IIslandMap model, DateTime now)
        {
            if (model.ActionPoint > 0)
            {
                // Spending from a full pool starts the recovery clock now; below the limit the
                // clock already runs.
                if (model.ActionPoint == ActioinUpperLimited)
                {
                    model.ActionRecoveryTime = now;
                }
                model.ActionPoint -= 1;
            }
        }

        public static Boolean CanUseAction(IIslandMap model, DateTime now)
        {
            ResetAction(model, now);
            return model.ActionPoint > 0;
        }

        public static int GetGlobalIslandJewelCount(GlobalIslandTemplate globalIslandTemplate, IGlobalIsland  globalIsland, IslandTypes type, DateTime now)
        {
            if (type == IslandTypes.GlobalIsland)
            {
                // One extra jewel is granted once EndTime has passed.
                int extraPoint = (now < globalIsland.EndTime) ? 0 : 1;
                int totalPoint = GetTotalPointByTime(globalIslandTemplate, (int)now.Subtract(globalIsland.PlayerFristOccuppyTime).TotalMinutes, globalIsland.LostPoint);
                
                if (totalPoint > 0)
                {
                    // Jewels are whole multiples of ItemNeedPoint. A total of 0 or less gives 0
                    // even after EndTime.
                    return (int)Math.Floor(1.0 * totalPoint / globalIslandTemplate.ItemNeedPoint) + extraPoint;
                }

            }
            return 0;
        }

        public static int GetTotalPointByTime(GlobalIslandTemplate globalIslandTemplate, int timeSpanInMinute, int losspoint)
        {
            int totalPoint = globalIslandTemplate.InitPoint;
            int step = globalIslandTemplate.BaseStep;
            byte addPointByAccelerateCount = globalIslandTemplate.AccelerateStep;
            // Only the first EffectTimeInminute minutes count.
            timeSpanInMinute = Math.Min(timeSpanInMinute, globalIslandTemplate.EffectTimeInminute);
            while (timeSpanInMinute > 0)
            {
                // Each pass takes off one AccelerateTimeInminute period, adds all remaining
                // minutes at the current step, then raises the step. For example, InitPoint 0,
                // BaseStep 1, AccelerateStep 1, period 10 and 25 minutes give 15 × 1 + 5 × 2 + 5 ×
                // 3 = 40.
                if (timeSpanInMinute > globalIslandTemplate.AccelerateTimeInminute)
                {
                    timeSpanInMinute -= globalIslandTemplate.AccelerateTimeInminute;
                    totalPoint += timeSpanInMinute * step; 
                    step += addPointByAccelerateCount;
                }
                else
                {
                    totalPoint += timeSpanInMinute * step; 
                    break;
                }
            }
            
            // Zero or negative minutes skip the loop and leave InitPoint minus losspoint.
            return totalPoint - losspoint;
        }
    }
}
