/*
 * Three small response bodies, each writing fixed-width numbers and reading them back in the same
 * order: currency totals after selling items, a single count, and a game-money total.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 出售物品返回数据模型
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CSellItems })]
    public class SellItemsResponse : ResponseBodyBase
    {
        public ulong GameMoney { get; set; }

        public uint RealMoney { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // GameMoney takes eight bytes and RealMoney four, read in the order PackResponseBody
            // writes them; swapping the order on either side would misalign both values.
            GameMoney = reader.ReadUInt64();
            RealMoney = reader.ReadUInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(GameMoney);
            writer.Write(RealMoney);
        }
    }

    /// <summary>
    /// 获取未读邮件条数返回的数据
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CGetUnreadMailCount, CommandCodes.CApplyFriend })]
    public class SimpleCountResponse : ResponseBodyBase
    {
        // Count is a signed four-byte integer shared by the unread-mail reply and the
        // friend-application reply.
        public int Count { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Count = reader.ReadInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(Count);
        }
    }

    /// <summary>
    /// 学习技能\出售出售\出售锻炼次数出售装备返回的金币
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CLearnPlayerSkill, CommandCodes.CSellPlayerEquipments, CommandCodes.CDrillPlayerEquipment })]
    public class SimpleGameMoneyResponse : ResponseBodyBase
    {
        // Learning a skill, selling equipment and drilling equipment all reply with this single
        // eight-byte money value.
        public ulong GameMoney { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            GameMoney = reader.ReadUInt64();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(GameMoney);
        }
    }
}
