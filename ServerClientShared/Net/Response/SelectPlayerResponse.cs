/*
 * Carries the full player snapshot sent back for selecting and for creating a player, and converts
 * it to and from a byte stream one field at a time. PackResponseBody and UnpackResponseBody must
 * visit the fields in the same order and with the same widths, because nothing in the stream marks
 * where one field ends. Nested entities go through PacketUnity's matching read and write helpers.
 * Packing first fills null sub-objects with defaults, while unpacking adds to the collections that
 * the constructor created.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// Both command codes share this layout, so changing it changes the reply to creating a player
    /// as well as to selecting one.
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CSelectPlayer, CommandCodes.CCreatePlayer })]
    public class SelectPlayerResponse : ResponseBodyBase
    {

        // The four collections are created here because UnpackResponseBody only adds to them and
        // never allocates them; if one were set to null before unpacking, its first Add would
        // throw.
        public SelectPlayerResponse()
        {
            FriendList = new List<Guid>();
            AppliedFriendList = new List<Guid>();
            AwardedLoginDaldedorActivityNumbers = new List<int>();
            SelectForceInfo = new Dictionary<ForceType, ForceSelectType>();
        }
        /// <summary>
        /// 用户数据
        /// </summary>
        public PlayerEntity Player { get; set; }

        /// <summary>
        /// 当前申请好友数量
        /// </summary>
        public byte ApplyFriendCount { get; set; }

        /// <summary>
        /// 通天塔层数
        /// </summary>
        public byte DestinyTowerLayer { get; set; }

        /// <summary>
        /// 通天塔当前已扫荡的次数
        /// </summary>
        public byte DestinyTowerSweepCount { get; set; }

        /// <summary>
        /// 剩余果树成熟时间
        /// </summary>
        public TimeSpan RemainTreeRipeTime { get; set; }

        /// <summary>
        /// 商店上次刷新时间
        /// </summary>
        public DateTime LastRefreshShopTime { get; set; }

        /// <summary>
        /// 好友列表
        /// </summary>        
        public List<Guid> FriendList { get; set; }

        /// <summary>
        /// 申请好友列表
        /// </summary>
        public List<Guid> AppliedFriendList { get; set; }

        /// <summary>
        /// 用户战斗后变化
        /// </summary>
        public PlayerChangesAfterFight PlayerChangesAfterFight { get; set; }

        /// <summary>
        /// 用户战斗记录
        /// </summary>
        public MutipleFightRecord Record { get; set; }

        /// <summary>
        /// 新手引导开关
        /// </summary>
        public TutorialEntity TutorialEntity { get; set; }

        /// <summary>
        /// 用户充值系统信息
        /// </summary>
        public RechargeEntity RechargeEntity { get; set; }

        /// <summary>
        /// 倒计时礼包信息
        /// </summary>
        public CountdownGiftInfo CountdownGiftInfo { get; set; }

        /// <summary>
        /// 用户抽卡系统相关信息
        /// </summary>
        public GachaEntity GachaEntity { get; set; }

        /// <summary>
        /// 已领取的登录神兽活动奖励天数
        /// </summary>
        public List<int> AwardedLoginDaldedorActivityNumbers { get; set; }

        /// <summary>
        /// 用户选择的阵营列表
        /// </summary>
        public Dictionary<ForceType, ForceSelectType> SelectForceInfo { get; set; }

        /// <summary>
        /// 用户所在的阵营类型
        /// </summary>
        public ForceType ForceType { get; set; }

        // Reads in the same order PackResponseBody writes; the tree and shop times travel after
        // the fight record, not where their properties are declared.
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Player = PacketUnity.ReadPlayerEntity(reader);
            ApplyFriendCount = reader.ReadByte();
            DestinyTowerLayer = reader.ReadByte();
            DestinyTowerSweepCount = reader.ReadByte();

            // Each friend list is a one-byte count followed by that many GUIDs, so a list of 0 to
            // 255 entries round-trips; friendCount is reused for the second list.
            var friendCount = reader.ReadByte();
            for (int i = 0; i < friendCount; ++i)
            {
                FriendList.Add(reader.ReadGuid());
            }
            friendCount = reader.ReadByte();
            for (int i = 0; i < friendCount; ++i)
            {
                AppliedFriendList.Add(reader.ReadGuid());
            }


            PlayerChangesAfterFight = PacketUnity.ReadPlayerChangesAfterFight(reader);

            Record = PacketUnity.ReadMutipleFightRecord(reader);

            // The timespan travels as its raw tick count: 90 minutes is 54,000,000,000 ticks of
            // 100 ns, and new TimeSpan rebuilds exactly that value.
            RemainTreeRipeTime = new TimeSpan(reader.ReadInt64());
            LastRefreshShopTime = reader.ReadDateTime();

            TutorialEntity = PacketUnity.ReadTutorialEntity(reader);
            RechargeEntity = PacketUnity.ReadRechargeEntity(reader);
            CountdownGiftInfo = PacketUnity.ReadCountdownGiftInfo(reader);
            GachaEntity = PacketUnity.ReadGachaEntity(reader);


            // Award days are a one-byte count followed by one Int32 per day.
            var count = reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                AwardedLoginDaldedorActivityNumbers.Add(reader.ReadInt32());
            }

            //阵营数据读取
            var forceCount = reader.ReadByte();
            for (int i = 0; i < forceCount; ++i)
            {
                // C# evaluates arguments left to right, so the first byte is the force key and the
                // second its selection; a key repeated in the stream makes Dictionary.Add throw.
                SelectForceInfo.Add((ForceType)reader.ReadByte(), (ForceSelectType)reader.ReadByte());
            }
            ForceType = (ForceType)reader.ReadByte();

        }

        // Null sub-objects are replaced with default instances on this object itself before
        // writing, so after packing these properties are no longer null.
        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            Player = Player ?? PlayerEntity.CreatePlayerEntityForNet();

            PlayerChangesAfterFight = PlayerChangesAfterFight ?? new PlayerChangesAfterFight();

            TutorialEntity = TutorialEntity ?? TutorialEntity.CreateEmptyTutorialEntity();
            Record = Record ?? new MutipleFightRecord();

            PacketUnity.Write(writer, Player);
            writer.Write(ApplyFriendCount);
            writer.Write(DestinyTowerLayer);
            writer.Write(DestinyTowerSweepCount);

            // Counts are cast to byte to match the single-byte count that UnpackResponseBody
            // reads.
            writer.Write((byte)FriendList.Count);
            foreach (var friendId in FriendList)
            {
                writer.Write(friendId);
            }
            writer.Write((byte)AppliedFriendList.Count);
            foreach (var friendId in AppliedFriendList)
            {
                writer.Write(friendId);
            }
            PacketUnity.Write(writer, PlayerChangesAfterFight);
            PacketUnity.Write(writer, Record);

            writer.Write(RemainTreeRipeTime.Ticks);
            writer.Write(LastRefreshShopTime);

            PacketUnity.Write(writer, TutorialEntity);
            // RechargeEntity, CountdownGiftInfo and GachaEntity get their defaults just before
            // their own writes rather than at the top; the effect is the same, since nothing in
            // between reads them.
            RechargeEntity = RechargeEntity ?? RechargeEntity.CreateForNet();
            PacketUnity.Write(writer, RechargeEntity);

            CountdownGiftInfo = CountdownGiftInfo ?? new CountdownGiftInfo();
            PacketUnity.Write(writer, CountdownGiftInfo);

            GachaEntity = GachaEntity ?? GachaEntity.CreateForNet();
            PacketUnity.Write(writer, GachaEntity);

            writer.Write((byte)AwardedLoginDaldedorActivityNumbers.Count);
            foreach (var number in AwardedLoginDaldedorActivityNumbers)
            {
                writer.Write(number);
            }

            //阵营数据写入
            writer.Write((byte)SelectForceInfo.Count);
            // Each pair is written key then value, followed by the player's own ForceType, which
            // is the order in which UnpackResponseBody reads them back as single bytes.
            foreach (var item in SelectForceInfo)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            writer.Write(ForceType);
        }
    }
}
