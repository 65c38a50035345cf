/*
 * Bundles a player's status, fight record, post-fight changes, red envelopes and an activity data
 * string into one reply, and serializes them in that fixed order. Packing replaces null objects
 * with defaults before writing; unpacking builds a new envelope list each time.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 获取状态变化
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CGetStatusChange })]
    public class StatusChangeResponse : ResponseBodyBase
    {
        public StatusEntity StatusEntity { get; set; }

        public MutipleFightRecord Record { get; set; }

        public PlayerChangesAfterFight PlayerChangesAfterFight { get; set; }

        //红包实体集
        public List<RedEnvelopEntity> RedEnvelopEntities { get; set; }


        //活动基本数据集
        public string ActivityBasicDataString { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            StatusEntity = PacketUnity.ReadStatusEntity(reader);

            Record = PacketUnity.ReadMutipleFightRecord(reader);

            PlayerChangesAfterFight = PacketUnity.ReadPlayerChangesAfterFight(reader);

            // The envelope list is allocated here rather than in a constructor, so
            // RedEnvelopEntities stays null on a fresh instance until it is unpacked or packed.
            RedEnvelopEntities = new List<RedEnvelopEntity>();
            // The count is a signed 16-bit value, so the writer's short cast keeps lists of up to
            // 32,767 envelopes intact.
            short envelopCount = reader.ReadInt16();//红包实体数量
            for (int i = 0; i < envelopCount; ++i)
            {
                RedEnvelopEntities.Add(PacketUnity.ReadRedEnvelopEntity(reader));
            }

            //读取活动基本数据
            ActivityBasicDataString = reader.ReadString();



        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // These defaults are assigned back to the properties, so packing changes the instance
            // as well as writing it.
            StatusEntity = StatusEntity ?? StatusEntity.CreateForNet();
            Record = Record ?? new MutipleFightRecord();
            PlayerChangesAfterFight = PlayerChangesAfterFight ?? new PlayerChangesAfterFight();


            PacketUnity.Write(writer, StatusEntity);
            PacketUnity.Write(writer, Record);
            PacketUnity.Write(writer, PlayerChangesAfterFight);

            RedEnvelopEntities = RedEnvelopEntities ?? new List<RedEnvelopEntity>();
            writer.Write((short)RedEnvelopEntities.Count);//红包实体数量
            foreach (var envelop in RedEnvelopEntities)
            {
                PacketUnity.Write(writer, envelop);
            }


            writer.Write(ActivityBasicDataString);
        }
    }
}
