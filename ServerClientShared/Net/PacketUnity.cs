/*
 * Pairs of binary readers and writers for the game's shared entities, written as extension methods
 * on IByteStreamSerializer so that one stream object serves both directions. Each ReadX pulls
 * fields in exactly the order its matching Write(X) overload pushes them. The stream carries no
 * field names, tags or per-field lengths, so that order and the width each reader uses make up the
 * whole format, and one slipped field misaligns everything after it. Lists go out as a count
 * followed by their entries. Larger entities call the smaller methods, so several records embed
 * the same base-player block, and battle records nest rounds, actions and victims.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Utilities;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// 给Unity添加的序列化扩展方法
    /// </summary>
    static class PacketUnity
    {
        /// <summary>
        /// 读取光环战 阵地提醒
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static GlobalIslandHistory ReadGlobalIslandHistory(this IByteStreamSerializer reader)
        {
            // Object-initializer entries run top to bottom, so this list is the wire order and
            // must stay aligned with Write(GlobalIslandHistory). Action arrives as an Int32 and is
            // cast straight to GlobalHistoryAction with no range check, so an unknown number
            // becomes an undefined enum value rather than an error.
            return new GlobalIslandHistory
            {
                Id = reader.ReadGuid(),
                Action = (GlobalHistoryAction)reader.ReadInt32(),
                GlobalIslandId = reader.ReadGuid(),
                ActionTime = reader.ReadDateTime(),
                RobOrAttackPlayerId = reader.ReadGuid(),
                Name = reader.ReadString(),
                Count = reader.ReadInt32()
            };
        }

        /// <summary>
        /// 写光环战时历史记录
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, GlobalIslandHistory info)
        {
            // A null record is replaced by a default instance, so every field still goes out and
            // the reader stays aligned. This rebinds only the local parameter and leaves the
            // caller's reference null.
            info = info ?? new GlobalIslandHistory();
            writer.Write(info.Id);
            // ReadGlobalIslandHistory takes this slot with ReadInt32, so whatever Write overload
            // the enum type binds to has to emit exactly one Int32.
            writer.Write(info.Action);
            writer.Write(info.GlobalIslandId);
            writer.Write(info.ActionTime);
            writer.Write(info.RobOrAttackPlayerId);
            writer.Write(info.Name);
            writer.Write(info.Count);
        }

        /// <summary>
        /// 读取私人岛屿
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PrivateIsland ReadPrivateIsland(this IByteStreamSerializer reader)
        {
            // The private-island record is read in the order Write(PrivateIsland) emits it: map
            // byte, NPC flag, id string, owner name and Guid, two timestamps, then InvadedType and
            // Level as single bytes. Moving an initializer entry changes the format.
            return new PrivateIsland
            {
                MapNumber = reader.ReadByte(),
                IsNpc = reader.ReadBoolean(),
                PrivateIslandId = reader.ReadString(),
                PlayerName = reader.ReadString(),
                PlayerId = reader.ReadGuid(),
                InvadedTime = reader.ReadDateTime(),
                AwardTime = reader.ReadDateTime(),
                InvadedType = reader.ReadByte(),
                Level = reader.ReadByte()
            };
        }

        /// <summary>
        /// 写私服岛屿
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, PrivateIsland info)
        {
            // Same null substitution as the other guarded writers: the default PrivateIsland's
            // values are serialized in place of null, so the receiver still gets a complete
            // record.
            info = info ?? new PrivateIsland();
            writer.Write(info.MapNumber);
            writer.Write(info.IsNpc);
            writer.Write(info.PrivateIslandId);
            writer.Write(info.PlayerName);
            writer.Write(info.PlayerId);
            writer.Write(info.InvadedTime);
            writer.Write(info.AwardTime);
            writer.Write(info.InvadedType);
            writer.Write(info.Level);
        }

        /// <summary>
        /// 读取工会信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static GuildEntity ReadGuildEntity(this IByteStreamSerializer reader)
        {
            // Starts from GuildEntity.CreateForNet and sets each property in stream order. The ten
            // reads here mirror Write(GuildEntity) one for one.
            var info = GuildEntity.CreateForNet();
            info.GuildULongId = reader.ReadUInt64();
            // ForceType travels as a single byte, so only enum values that fit in 0 to 255 survive
            // the cast back.
            info.ForceType = (ForceType)reader.ReadByte();
            info.Id = reader.ReadGuid();
            info.Level = reader.ReadByte();
            info.Name = reader.ReadString();
            info.MemberCount = reader.ReadUInt16();
            info.PresidentId = reader.ReadGuid();
            info.TotalContribution = reader.ReadUInt64();
            info.JoinInFightPointLimit = reader.ReadUInt32();
            info.Title = reader.ReadString();
            return info;
        }

        /// <summary>
        /// 写工会信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, GuildEntity info)
        {
            // Null becomes the CreateForNet default, so all ten guild fields are always present in
            // the stream.
            info = info ?? GuildEntity.CreateForNet();
            writer.Write(info.GuildULongId);
            // ReadGuildEntity takes ForceType with ReadByte, so the overload chosen here must
            // write exactly one byte for it.
            writer.Write(info.ForceType);
            writer.Write(info.Id);
            writer.Write(info.Level);
            writer.Write(info.Name);
            writer.Write(info.MemberCount);
            writer.Write(info.PresidentId);
            writer.Write(info.TotalContribution);
            writer.Write(info.JoinInFightPointLimit);
            writer.Write(info.Title);
        }


        /// <summary>
        /// 读取光环战
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static GlobalIslandEntity ReadGlobalIslandEntity(this IByteStreamSerializer reader)
        {
            // Reads a contested-island record in the order Write(GlobalIslandEntity) produces: ids
            // and owner name, three timestamps, LostPoint, TypeId, AvgFightPoint, the Daldedor
            // Guid list, then AvatarId and PlayerLevel.
            var info = GlobalIslandEntity.CreateForNet();
            info.Id = reader.ReadGuid();
            info.PlayerId = reader.ReadGuid();
            info.PlayerName = reader.ReadString();
            info.LastFightTime = reader.ReadDateTime();
            info.PlayerFristOccuppyTime = reader.ReadDateTime();
            info.EndTime = reader.ReadDateTime();
            info.LostPoint = reader.ReadInt32();
            info.TypeId = reader.ReadString();
            info.AvgFightPoint = reader.ReadInt32();
            // 岛屿宝可梦
            var pointCount = reader.ReadByte();
            // Ids are appended to the DaldedorIds collection on the object returned by
            // CreateForNet.
            for (int i = 0; i < pointCount; i++)
            {
                // Each Guid follows the one-byte count read just above. With a count of 3, the
                // reader takes three Guids and then treats the next bytes as AvatarId, so the
                // count is the only thing that marks where AvatarId begins.
                info.DaldedorIds.Add(reader.ReadGuid());
            }
            info.AvatarId = reader.ReadString();
            info.PlayerLevel = reader.ReadByte();
            return info;
        }

        /// <summary>
        /// 写光环战信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, GlobalIslandEntity info)
        {
            // Null is replaced by the CreateForNet default. DaldedorIds is then counted and
            // enumerated, so that default has to carry a non-null collection.
            info = info ?? GlobalIslandEntity.CreateForNet();
            writer.Write(info.Id);
            writer.Write(info.PlayerId);
            writer.Write(info.PlayerName);
            writer.Write(info.LastFightTime);
            writer.Write(info.PlayerFristOccuppyTime);
            writer.Write(info.EndTime);
            writer.Write(info.LostPoint);
            writer.Write(info.TypeId);
            writer.Write(info.AvgFightPoint);
            // The one-byte count caps this list at 255 Guids. ReadGlobalIslandEntity reads exactly
            // the number given here before it moves on to AvatarId.
            writer.Write((byte)info.DaldedorIds.Count);
            foreach (var pointInfo in info.DaldedorIds)
            {
                writer.Write(pointInfo);
            }
            writer.Write(info.AvatarId);
            writer.Write(info.PlayerLevel);
        }

        /// <summary>
        /// Reads the generate-room record. The last entry calls ReadBasePlayerEntity, so the
        /// creator's whole base-player block follows the four scalar fields in the stream.
        /// </summary>
        public static GenerateRoomInfoEntity ReadGenerateRoomInfoEntity(this IByteStreamSerializer reader)
        {
            // The initializer order fixes the layout: UInt64 room id, title, sex flag, one-byte
            // requested count, then the nested player.
            return new GenerateRoomInfoEntity
            {
                RoomId = reader.ReadUInt64(),
                Title = reader.ReadString(),
                IsMale = reader.ReadBoolean(),
                RequestDaldedorCount = reader.ReadByte(),
                CreateBasePlayerEntity = reader.ReadBasePlayerEntity()
            };
        }

        /// <summary>
        /// 写生蛋房间信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, GenerateRoomInfoEntity info)
        {
            // There is no null substitution here. Both info and its CreateBasePlayerEntity must be
            // set, because the first is dereferenced at once and the second is written as the
            // base-player block the reader expects at the end.
            writer.Write(info.RoomId);
            writer.Write(info.Title);
            writer.Write(info.IsMale);
            writer.Write(info.RequestDaldedorCount);
            writer.Write(info.CreateBasePlayerEntity);
        }


        /// <summary>
        /// 读取宝可梦图鉴
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static GalleryEntity ReadGalleryEntity(this IByteStreamSerializer reader)
        {
            // Gallery flags travel as a UInt16 word count followed by that many Int32 words. For
            // example, a count of 4 is followed by four Int32 values, which are handed in the same
            // order to BigFlags.CreatBigFlagsByInt32RawData.
            var dataLength = reader.ReadUInt16();

            // A count of zero yields an empty array, so an empty gallery still round-trips through
            // the same path.
            var dataArray = new Int32[dataLength];

            for (int i = 0; i < dataLength; ++i)
            {
                dataArray[i] = reader.ReadInt32();
            }

            // The rebuilt flags go straight into GalleryEntity.CreateGalleryEntity; no other
            // gallery state is carried in the stream.
            return GalleryEntity.CreateGalleryEntity(BigFlags.CreatBigFlagsByInt32RawData(dataArray));
        }

        /// <summary>
        /// 写宝可梦图鉴
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, GalleryEntity info)
        {
            // Only the Int32 words from GetInt32RawData are serialized. The array length is cast
            // to UInt16 for the prefix, so it must stay at or below 65535 for the count to match
            // the words that follow.
            var dataArray = info.GetInt32RawData();

            writer.Write((UInt16)dataArray.Length);

            foreach(var data in dataArray)
            {
                writer.Write(data);
            }
        }


        /// <summary>
        /// 读取新手引导数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static TutorialEntity ReadTutorialEntity(this IByteStreamSerializer reader)
        {
            // Tutorial progress uses the same layout as the gallery: a UInt16 word count, then
            // Int32 words rebuilt through BigFlags. The only difference is which factory receives
            // the rebuilt flags.
            var dataLength = reader.ReadUInt16();

            var dataArray = new Int32[dataLength];

            for (int i = 0; i < dataLength; ++i)
            {
                dataArray[i] = reader.ReadInt32();
            }

            // TutorialEntity.CreateTutorialEntity receives the flags built from the raw words,
            // exactly as the gallery reader does with its own factory.
            return TutorialEntity.CreateTutorialEntity(BigFlags.CreatBigFlagsByInt32RawData(dataArray));
        }

        /// <summary>
        /// 写新手引导数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, TutorialEntity info)
        {
            // Mirrors Write(GalleryEntity): the word array from GetInt32RawData is prefixed by its
            // length as UInt16, so at most 65535 words fit.
            var dataArray = info.GetInt32RawData();

            writer.Write((UInt16)dataArray.Length);

            foreach (var data in dataArray)
            {
                writer.Write(data);
            }
        }


        /// <summary>
        /// 读取玩家数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerEntity ReadPlayerEntity(this IByteStreamSerializer reader)
        {
            // Reads the full player record. It opens with the shared base-player block, which
            // ReadIBasePlayerEntity fills into this object, then continues with player-only
            // fields. Every step below mirrors Write(PlayerEntity) in strict order.
            var info = PlayerEntity.CreatePlayerEntityForNet();
            // This block must come first because Write(PlayerEntity) starts by writing the same
            // base-player fields through its cast.
            reader.ReadIBasePlayerEntity(info);

            {
                // Fighting Daldedor Guids: a one-byte count, then that many Guids appended to
                // FightDaldedors in stream order.
                var fightDaldedorCount = reader.ReadByte();
                for (int i = 0; i < fightDaldedorCount; ++i)
                {
                    info.FightDaldedors.Add(reader.ReadGuid());
                }
            }
            // Three nested inventories follow in fixed order, each read by its own method and each
            // delimited by its own counts. The Daldedor inventory uses a UInt16 count, the item
            // inventory an Int32 count and the equipment inventory a UInt16 count.
            info.DaldedorInventoryEntity = reader.ReadDaldedorInventoryEntity();
            info.ItemInventory = reader.ReadItemInventoryEntity();
            info.PlayerEquipmentInventory = reader.ReadPlayerEquipmentInventoryEntity();
            // Currency widths differ: GameMoney is UInt64, while RealMoney and
            // TotalChargeRealMoneyAmount are UInt32. The writer's overloads are picked by property
            // type, so the properties must have these same types.
            info.GameMoney = reader.ReadUInt64();
            info.RealMoney = reader.ReadUInt32();
            info.TotalChargeRealMoneyAmount = reader.ReadUInt32();
            info.CreateTime = reader.ReadDateTime();
            {
                // Blacklist Guids use the same one-byte count prefix, which limits the list to 255
                // entries.
                var blacklistCount = reader.ReadByte();
                for (int i = 0; i < blacklistCount; ++i)
                {
                    info.Blacklist.Add(reader.ReadGuid());
                }
            }
            info.BuyGenerateCount = reader.ReadUInt32();
            info.GenerateCount = reader.ReadUInt32();
            info.GenerateRoomId = reader.ReadUInt64();
            // Stage progress values are single bytes, so a stage number above 255 cannot be
            // represented in this record.
            info.MaxStageNum = reader.ReadByte();
            info.CurrentStageNum = reader.ReadByte();
            info.StageWinCount = reader.ReadInt32();
            info.StageLossCount = reader.ReadInt32();
            info.UseQuickFightCount = reader.ReadByte();
            info.UnusedBuyFightWithStageBossCount = reader.ReadByte();
            info.FightWithBossCount = reader.ReadByte();
            info.OnlineFightSellEquipmentSettings = reader.ReadByte();
            // Four timestamps in a row. Their order here must match the writer's exactly, because
            // all four share one encoding and a swap would go unnoticed on the wire.
            info.LastFightTime = reader.ReadDateTime();
            info.LastUseQuickFightTime = reader.ReadDateTime();
            info.RefreshGenerateTime = reader.ReadDateTime();
            info.FightWithStageBossTime = reader.ReadDateTime();
            {
                // Guids of the Daldedors placed in the generate room, again behind a one-byte
                // count.
                var daldedorsInGenerateRoomCount = reader.ReadByte();
                for (int i = 0; i < daldedorsInGenerateRoomCount; ++i)
                {
                    info.DaldedorsInGenerateRoom.Add(reader.ReadGuid());
                }
            }
           
            // The player's own attribute block uses the same eight-UInt32 layout as Daldedor
            // effort attributes.
            info.PlayerAttribute = reader.ReadDaldedorAttribute();
            {
                var skillCount = reader.ReadByte();
                for (int i = 0; i < skillCount; ++i)
                {
                    // C# evaluates arguments left to right, so the skill id string is read before
                    // its one-byte level. Swapping the two reads would change the format.
                    info.PlayerSkills.Add(reader.ReadString(), reader.ReadByte());
                }
            }
            {
                var equipmentCount = reader.ReadByte();
                for (int i = 0; i < equipmentCount; ++i)
                {
                    // Each equipment entry is a one-byte part key followed by a complete equipment
                    // record from ReadPlayerEquipmentEntity, whose own counts delimit it.
                    info.PlayerEquipments.Add((PlayerEquipmentPart)reader.ReadByte(), reader.ReadPlayerEquipmentEntity());
                }
            }
            {
                var relicCount = reader.ReadByte();
                for (int i = 0; i < relicCount; ++i)
                {
                    // Relic entries pair a one-byte RelicAttributeType key with an Int16 value, so
                    // Write(PlayerEntity) must send the value as Int16 for the stream to line up.
                    info.Relics.Add((RelicAttributeType)reader.ReadByte(), reader.ReadInt16());
                }
            }
            // Guild check-in and donation state close the record. FinishAwardProcess is the last
            // field, so any new field has to be added after it on both sides.
            info.LastGuildCheckInTime = reader.ReadDateTime();
            info.HasDonatedCountToday = reader.ReadByte();
            info.LastDonationTime = reader.ReadDateTime();
            info.AwardedStageNum = reader.ReadByte();
            info.FinishAwardProcess = reader.ReadBoolean();
            return info;
        }

        /// <summary>
        /// 写玩家数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerEntity info)
        {
            // The cast to IBasePlayerEntity selects the base-player overload; without it, this
            // call would bind back to Write(PlayerEntity) and recurse. It writes the same block
            // that ReadIBasePlayerEntity reads first.
            writer.Write((IBasePlayerEntity)info);
            //出战的宝可梦
            writer.Write((byte)info.FightDaldedors.Count);
            // Entries follow the byte count written just above, in the collection's enumeration
            // order.
            foreach (var fp in info.FightDaldedors)
            {
                writer.Write(fp);
            }
            // A missing Daldedor inventory is replaced on the caller's entity itself, not just
            // locally, so info.DaldedorInventoryEntity is non-null after this call. ItemInventory
            // and PlayerEquipmentInventory get no such substitute and must be set before writing.
            info.DaldedorInventoryEntity = info.DaldedorInventoryEntity ?? DaldedorInventoryEntity.CreateDaldedorInventoryEntityForNet();
            writer.Write(info.DaldedorInventoryEntity);
            writer.Write(info.ItemInventory);
            writer.Write(info.PlayerEquipmentInventory);
            writer.Write(info.GameMoney);
            writer.Write(info.RealMoney);
            writer.Write(info.TotalChargeRealMoneyAmount);
            writer.Write(info.CreateTime);
            // Blacklist count as one byte, matching the ReadByte in ReadPlayerEntity.
            writer.Write((byte)info.Blacklist.Count);
            foreach (var blacklist in info.Blacklist)
            {
                writer.Write(blacklist);
            }
            writer.Write(info.BuyGenerateCount);
            writer.Write(info.GenerateCount);
            writer.Write(info.GenerateRoomId);
            writer.Write(info.MaxStageNum);
            writer.Write(info.CurrentStageNum);
            writer.Write(info.StageWinCount);
            writer.Write(info.StageLossCount);
            writer.Write(info.UseQuickFightCount);
            writer.Write(info.UnusedBuyFightWithStageBossCount);
            writer.Write(info.FightWithBossCount);
            writer.Write(info.OnlineFightSellEquipmentSettings);
            writer.Write(info.LastFightTime);
            writer.Write(info.LastUseQuickFightTime);
            writer.Write(info.RefreshGenerateTime);
            writer.Write(info.FightWithStageBossTime);
            // Generate-room Guids go out behind their own byte count, in the position the reader
            // expects after the four timestamps.
            writer.Write((byte)info.DaldedorsInGenerateRoom.Count);
            foreach (var id in info.DaldedorsInGenerateRoom)
            {
                writer.Write(id);
            }
            // PlayerAttribute is written without a null check, so it must be set. The reader
            // always expects its eight values at this point.
            writer.Write(info.PlayerAttribute);
            // Skill entries go out as id string, then level byte, the order in which
            // ReadPlayerEntity's left-to-right Add arguments consume them.
            writer.Write((byte)info.PlayerSkills.Count);
            foreach (var ps in info.PlayerSkills)
            {
                writer.Write(ps.Key);
                writer.Write(ps.Value);
            }
            writer.Write((byte)info.PlayerEquipments.Count);
            foreach (var pe in info.PlayerEquipments)
            {
                // ReadPlayerEntity reads this key with ReadByte and casts it to
                // PlayerEquipmentPart, so the overload used for the enum key must emit one byte.
                writer.Write(pe.Key);
                // The cast picks the PlayerEquipmentEntity overload, which also substitutes a
                // default record for a null value.
                writer.Write((PlayerEquipmentEntity)pe.Value);
            }
            writer.Write((byte)info.Relics.Count);
            foreach (var rel in info.Relics)
            {
                // The relic key is read back with ReadByte and the value with ReadInt16.
                writer.Write(rel.Key);
                writer.Write(rel.Value);
            }
            writer.Write(info.LastGuildCheckInTime);
            writer.Write(info.HasDonatedCountToday);
            writer.Write(info.LastDonationTime);
            writer.Write(info.AwardedStageNum);
            writer.Write(info.FinishAwardProcess);
        }


        /// <summary>
        /// 读取宝可梦
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DaldedorInventoryEntity ReadDaldedorInventoryEntity(this IByteStreamSerializer reader)
        {
            // Daldedors are stored keyed by their own Id, so the writer sends only the values and
            // each key is recovered from its record on reading.
            var entity = DaldedorInventoryEntity.CreateDaldedorInventoryEntityForNet();
            // The count is a UInt16, so one inventory can hold up to 65535 Daldedors.
            var daldedorsCount = reader.ReadUInt16();
            for (int i = 0; i < daldedorsCount; ++i)
            {
                var daldedor = reader.ReadDaldedorEntity();
                entity.Daldedors.Add(daldedor.Id, daldedor);
            }
            // After the Daldedor list come the bag cell count as UInt16 and the expansion id
            // string.
            entity.DaldedorBagCellCount = reader.ReadUInt16();
            entity.DaldedorBagExpandId = reader.ReadString();
            return entity;
        }

        /// <summary>
        /// 写宝可梦库存
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, DaldedorInventoryEntity entity)
        {
            // The cast to ushort must not lose data, so the inventory must hold at most 65535
            // Daldedors for the reader's count to match the records that follow.
            writer.Write((ushort)entity.Daldedors.Count);
            foreach (var daldedor in entity.Daldedors)
            {
                writer.Write(daldedor.Value);
            }
            writer.Write(entity.DaldedorBagCellCount);
            writer.Write(entity.DaldedorBagExpandId);
        }


        /// <summary>
        /// 读取宝可梦
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DaldedorEntity ReadDaldedorEntity(this IByteStreamSerializer reader)
        {
            // Reads one Daldedor. The skill-level list sits between TemplateId and
            // EffortAttributes, so its byte count decides where the eight attribute values start.
            var info = DaldedorEntity.CreateForNet();
            info.Id = reader.ReadGuid();
            info.Level = reader.ReadByte();
            info.IsMale = reader.ReadBoolean();
            info.Exp = reader.ReadUInt32();
            info.TemplateId = reader.ReadString();
            {
                // Skill levels are one byte each, appended in the order written.
                var skillLevelsCount = reader.ReadByte();
                for (int i = 0; i < skillLevelsCount; ++i)
                {
                    info.SkillLevels.Add(reader.ReadByte());
                }
            }
            info.EffortAttributes = reader.ReadDaldedorAttribute();
            info.GenerateDaldedorTime = reader.ReadDateTime();
            info.GenerateDaldedorCount = reader.ReadByte();
            info.CanGenerateDaldedorCount = reader.ReadByte();
            info.IsLock = reader.ReadBoolean();
            // DaldedorFightPoint is a UInt32; the flags and creation time after it keep the
            // writer's exact sequence.
            info.DaldedorFightPoint = reader.ReadUInt32();
            info.SecondGeneration = reader.ReadBoolean();
            info.Variant = reader.ReadBoolean();
            info.CreateTime = reader.ReadDateTime();
            info.ForbiddenWonder = reader.ReadBoolean();
            // GlobalIslandId is the last field. ReadDaldedorInventoryEntity and ReadAddDaldedors
            // read these records back to back, so every field here must be consumed for the next
            // record to start in the right place.
            info.GlobalIslandId = reader.ReadGuid();
            return info;
        }

        /// <summary>
        /// 写宝可梦
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, DaldedorEntity info)
        {
            // info is dereferenced without a null check, so callers must pass a real entity. The
            // inventory and reward writers pass each element straight through.
            writer.Write(info.Id);
            writer.Write(info.Level);
            writer.Write(info.IsMale);
            writer.Write(info.Exp);
            writer.Write(info.TemplateId);
            // This count must match the ReadByte in ReadDaldedorEntity, which limits it to 255
            // skills.
            writer.Write((byte)info.SkillLevels.Count);
            foreach (var item in info.SkillLevels)
            {
                writer.Write(item);
            }
            // A null EffortAttributes is replaced with a fresh DaldedorAttribute on the entity
            // itself before writing. The eight attribute values then always appear where
            // ReadDaldedorEntity expects them.
            info.EffortAttributes = info.EffortAttributes ?? new DaldedorAttribute();
            writer.Write(info.EffortAttributes);
            writer.Write(info.GenerateDaldedorTime);
            writer.Write(info.GenerateDaldedorCount);
            writer.Write(info.CanGenerateDaldedorCount);
            writer.Write(info.IsLock);
            writer.Write(info.DaldedorFightPoint);
            writer.Write(info.SecondGeneration);
            writer.Write(info.Variant);
            writer.Write(info.CreateTime);
            writer.Write(info.ForbiddenWonder);
            writer.Write(info.GlobalIslandId);
        }

        /// <summary>
        /// The eight stats are read as UInt32 in a fixed order: Hp, Attack, Defense, SpAtk, SpDef,
        /// Speed, Critical, AvoidCritical. Write(DaldedorAttribute) must use the same order.
        /// </summary>
        public static DaldedorAttribute ReadDaldedorAttribute(this IByteStreamSerializer reader)
        {
            return new DaldedorAttribute
            {
                Hp = reader.ReadUInt32(),
                Attack = reader.ReadUInt32(),
                Defense = reader.ReadUInt32(),
                SpAtk = reader.ReadUInt32(),
                SpDef = reader.ReadUInt32(),
                Speed = reader.ReadUInt32(),
                Critical = reader.ReadUInt32(),
                AvoidCritical = reader.ReadUInt32()
            };
        }

        /// <summary>
        /// 写宝可梦属性
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, DaldedorAttribute info)
        {
            // info is dereferenced directly, so callers must supply an instance;
            // Write(DaldedorEntity) does so by substituting a new one.
            writer.Write(info.Hp);
            writer.Write(info.Attack);
            writer.Write(info.Defense);
            writer.Write(info.SpAtk);
            writer.Write(info.SpDef);
            writer.Write(info.Speed);
            writer.Write(info.Critical);
            writer.Write(info.AvoidCritical);
        }

        public static DaldedorAttributeChanges ReadDaldedorAttributeChanges(this IByteStreamSerializer reader)
        {
            // These are signed Int32 deltas, unlike DaldedorAttribute's UInt32 values, so negative
            // changes can be carried. The field order is the same as DaldedorAttribute; only the
            // width type differs.
            return new DaldedorAttributeChanges
            {
                Hp = reader.ReadInt32(),
                Attack = reader.ReadInt32(),
                Defense = reader.ReadInt32(),
                SpAtk = reader.ReadInt32(),
                SpDef = reader.ReadInt32(),
                Speed = reader.ReadInt32(),
                Critical = reader.ReadInt32(),
                AvoidCritical = reader.ReadInt32()
            };
        }

        /// <summary>
        /// Each value must go out as an Int32 to match ReadDaldedorAttributeChanges.
        /// </summary>
        public static void Write(this IByteStreamSerializer writer, DaldedorAttributeChanges info)
        {
            writer.Write(info.Hp);
            writer.Write(info.Attack);
            writer.Write(info.Defense);
            writer.Write(info.SpAtk);
            writer.Write(info.SpDef);
            writer.Write(info.Speed);
            writer.Write(info.Critical);
            writer.Write(info.AvoidCritical);
        }

        /// <summary>
        /// 读取用户数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static UserEntity ReadUserEntity(this IByteStreamSerializer reader)
        {
            // Reads account data. The last four fields go into userEntity.ThirdPartyUser, so this
            // depends on CreateUserEntityForNet returning an entity whose ThirdPartyUser already
            // exists.
            var userEntity = UserEntity.CreateUserEntityForNet();
            userEntity.Id = reader.ReadGuid();
            userEntity.UserName = reader.ReadString();
            userEntity.NickName = reader.ReadString();
            userEntity.RegisterTime = reader.ReadDateTime();
            userEntity.IsActivated = reader.ReadBoolean();
            userEntity.HasUserNameBound = reader.ReadBoolean();
            userEntity.BannedUntil = reader.ReadDateTime();
            userEntity.IsThirdParty = reader.ReadBoolean();
            // The two token strings and the Int32 expiry are read even when IsThirdParty is false,
            // because the writer always sends them.
            userEntity.ThirdPartyUser.AccessToken = reader.ReadString();
            userEntity.ThirdPartyUser.RefreshToken = reader.ReadString();
            userEntity.ThirdPartyUser.AccessTokenExpiresIn = reader.ReadInt32();
            userEntity.ThirdPartyUser.ThirdPartyUid = reader.ReadString();
            return userEntity;
        }

        /// <summary>
        /// 读取账号下玩家列表信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerEntitiesInServer ReadLoginPlayerEntitiesInServer(this IByteStreamSerializer reader)
        {
            // Players are read with a one-byte count, so one account can list at most 255 of them.
            var entity = new PlayerEntitiesInServer();
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // Arguments are evaluated left to right, so the six reads consume a Guid, two
                // strings, two bytes and a UInt32 in that order. Write(PlayerEntitiesInServer)
                // sends PlayerId, PlayerName, TemplateId, Level, VipLevel and TotalFightPoint in
                // the same sequence, and the factory's parameter order must agree with it.
                entity.Players.Add(LoginPlayerEntity.CreateLoginPlayerEntity(
                    reader.ReadGuid(),
                    reader.ReadString(),
                    reader.ReadString(),
                    reader.ReadByte(),
                    reader.ReadByte(),
                    reader.ReadUInt32()
                    ));
            }
            return entity;
        }

        /// <summary>
        /// 写账号下玩家列表信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerEntitiesInServer info)
        {
            // Count as one byte, then six fields per player in the order the factory call in
            // ReadLoginPlayerEntitiesInServer reads them.
            writer.Write((byte)info.Players.Count);
            foreach (var item in info.Players)
            {
                writer.Write(item.PlayerId);
                writer.Write(item.PlayerName);
                writer.Write(item.TemplateId);
                writer.Write(item.Level);
                writer.Write(item.VipLevel);
                writer.Write(item.TotalFightPoint);
            }
        }

        /// <summary>
        /// 写玩家帐号数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, UserEntity info)
        {
            // Writes the account fields in the order ReadUserEntity reads them. ThirdPartyUser is
            // dereferenced for the last four, so it must be non-null even for accounts whose
            // IsThirdParty is false.
            writer.Write(info.Id);
            writer.Write(info.UserName);
            writer.Write(info.NickName);
            writer.Write(info.RegisterTime);
            writer.Write(info.IsActivated);
            writer.Write(info.HasUserNameBound);
            writer.Write(info.BannedUntil);
            writer.Write(info.IsThirdParty);
            writer.Write(info.ThirdPartyUser.AccessToken);
            writer.Write(info.ThirdPartyUser.RefreshToken);
            writer.Write(info.ThirdPartyUser.AccessTokenExpiresIn);
            writer.Write(info.ThirdPartyUser.ThirdPartyUid);
        }


        /// <summary>
        /// 读取邮件数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static MailEntity ReadMailEntity(this IByteStreamSerializer reader)
        {
            // Reads a mail. The three variable lists (items, Daldedor templates, equipment
            // templates) come before the currency fields, each behind its own one-byte count.
            var info = new MailEntity();
            info.Id = reader.ReadUInt64();
            info.Title = reader.ReadString();
            info.Content = reader.ReadString();
            {
                var itemCount = reader.ReadByte();
                for (int i = 0; i < itemCount; ++i)
                {
                    var templateId = reader.ReadString();
                    // The template id is read first and used both as the collection key and inside
                    // the TemplateWithCount value; the Int32 count follows.
                    info.Items.Add(templateId, new TemplateWithCount() { TemplateId = templateId, Count = reader.ReadInt32() });
                }
            }
            {
                var daldedorCount = reader.ReadByte();
                for (int i = 0; i < daldedorCount; ++i)
                {
                    // Daldedor attachments travel as template-id strings only.
                    info.Daldedors.Add(reader.ReadString());
                }
            }
            {
                var equipmentCount = reader.ReadByte();
                for (int i = 0; i < equipmentCount; i++)
                {
                    info.PlayerEquipmentTemplates.Add(reader.ReadString());
                }
            }

            // Currency and reward amounts: RealMoney UInt32, GameMoney UInt64, Exp and Honor
            // UInt32.
            info.RealMoney = reader.ReadUInt32();
            info.GameMoney = reader.ReadUInt64();
            info.Exp = reader.ReadUInt32();
            info.Honor = reader.ReadUInt32();
            {
                var warPointCount = reader.ReadByte();
                for (int i = 0; i < warPointCount; ++i)
                {
                    // Each war-point attachment is an Int32 zone id, a Guid for the fight and an
                    // Int32 amount, read in initializer order.
                    info.WarPoint.Add(new WarPointAttachmentInfo
                        {
                            WarZoneId = reader.ReadInt32(),
                            UniqueFightId = reader.ReadGuid(),
                            WarPoint = reader.ReadInt32()
                        });
                }
            }

            info.MailType = reader.ReadString();
            // SenderType is one byte here, so the Write overload it binds to in Write(MailEntity)
            // must emit exactly one byte.
            info.SenderType = (SenderType)reader.ReadByte();
            info.SendTime = reader.ReadDateTime();
            info.Sender = reader.ReadString();
            info.HasRead = reader.ReadBoolean();
            info.HasGetAttachment = reader.ReadBoolean();
            return info;
        }

        /// <summary>
        /// 写个人邮件
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, MailEntity entity)
        {
            writer.Write(entity.Id);
            writer.Write(entity.Title);
            writer.Write(entity.Content);
            // Only the values are written; the reader rebuilds each key from TemplateId. A key
            // must therefore equal its value's TemplateId for the entry to round-trip unchanged.
            writer.Write((byte)entity.Items.Count);
            foreach (var item in entity.Items)
            {
                writer.Write(item.Value.TemplateId);
                writer.Write(item.Value.Count);
            }
            writer.Write((byte)entity.Daldedors.Count);
            foreach (var daldedor in entity.Daldedors)
            {
                writer.Write(daldedor);
            }
            writer.Write((byte)entity.PlayerEquipmentTemplates.Count);
            foreach (var playerEquipment in entity.PlayerEquipmentTemplates)
            {
                writer.Write(playerEquipment);
            }
            writer.Write(entity.RealMoney);
            writer.Write(entity.GameMoney);
            writer.Write(entity.Exp);
            writer.Write(entity.Honor);
            // War points go out as zone id, fight Guid and amount, matching the initializer order
            // in ReadMailEntity.
            writer.Write((byte)entity.WarPoint.Count);
            foreach (var point in entity.WarPoint)
            {
                writer.Write(point.WarZoneId);
                writer.Write(point.UniqueFightId);
                writer.Write(point.WarPoint);
            }

            writer.Write(entity.MailType);
            // ReadMailEntity reads this slot with ReadByte. Write(AnnouncementInfo) casts the same
            // kind of field to byte explicitly.
            writer.Write(entity.SenderType);
            writer.Write(entity.SendTime);
            writer.Write(entity.Sender);
            writer.Write(entity.HasRead);
            writer.Write(entity.HasGetAttachment);
        }

        /// <summary>
        /// 读取消息数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static MessageEntity ReadMessageEntity(this IByteStreamSerializer reader)
        {
            // The sender is a full base-player block and comes first, so the receiver id and the
            // rest start only after that whole block has been read.
            return new MessageEntity
            {
                Sender = reader.ReadBasePlayerEntity(),
                ReceiverId = reader.ReadGuid(),
                SendTime = reader.ReadDateTime(),
                Channel = (ChatChannel)reader.ReadByte(),
                Message = reader.ReadString()
            };
        }

        /// <summary>
        /// 写消息数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, MessageEntity entity)
        {
            // Sender must be non-null, because it is written as the base-player block that
            // ReadMessageEntity expects first.
            writer.Write(entity.Sender);
            writer.Write(entity.ReceiverId);
            writer.Write(entity.SendTime);
            // Channel is cast to byte explicitly to match the ReadByte in ReadMessageEntity.
            writer.Write((byte)entity.Channel);
            writer.Write(entity.Message);
        }


        /// <summary>
        /// 读取公告数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static AnnouncementInfo ReadAnnouncementInfo(this IByteStreamSerializer reader)
        {
            // Reads an announcement: sender summary fields, receiver, time, two byte-sized enums,
            // the text, then a one-byte count of linked Guids.
            var info = new AnnouncementInfo();
            info.SenderId = reader.ReadGuid();
            info.SenderName = reader.ReadString();
            info.IsSenderMale = reader.ReadBoolean();
            info.SenderVipLevel = reader.ReadByte();
            info.ReceiverId = reader.ReadGuid();
            info.SendTime = reader.ReadDateTime();
            info.SenderType = (SenderType)reader.ReadByte();
            info.MessageType = (MessageType)reader.ReadByte();
            info.Message = reader.ReadString();
            // LinkedThingIds holds at most 255 Guids because of the one-byte count.
            var count = reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                info.LinkedThingIds.Add(reader.ReadGuid());
            }
            return info;
        }

        /// <summary>
        /// 写游戏公告
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, AnnouncementInfo info)
        {
            writer.Write(info.SenderId);
            writer.Write(info.SenderName);
            writer.Write(info.IsSenderMale);
            writer.Write(info.SenderVipLevel);
            writer.Write(info.ReceiverId);
            writer.Write(info.SendTime);
            // Both enums are cast to byte explicitly, matching the two ReadByte calls in
            // ReadAnnouncementInfo.
            writer.Write((byte)info.SenderType);
            writer.Write((byte)info.MessageType);
            writer.Write(info.Message);
            writer.Write((byte)info.LinkedThingIds.Count);
            foreach (var id in info.LinkedThingIds)
            {
                writer.Write(id);
            }
        }


        /// <summary>
        /// 读取玩家基本信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static BasePlayerEntity ReadBasePlayerEntity(this IByteStreamSerializer reader)
        {
            // Creates an empty base player and fills it through ReadIBasePlayerEntity, the same
            // routine ReadPlayerEntity uses for its prefix.
            var ret = BasePlayerEntity.CreateForNet();
            reader.ReadIBasePlayerEntity(ret);
            return ret;
        }

        /// <summary>
        /// 读取公分配的玩家基本信息
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="player"></param>
        public static void ReadIBasePlayerEntity(this IByteStreamSerializer reader, IBasePlayerEntity player)
        {
            // Fills an existing object instead of creating one, so BasePlayerEntity and
            // PlayerEntity can share this block. Twenty-three fields are read in a fixed order
            // that Write(IBasePlayerEntity) mirrors exactly. Adding a field here changes every
            // record shown that embeds a base player: PlayerEntity, generate rooms, messages,
            // friends, friend applications and arena fight history.
            player.Id = reader.ReadGuid();
            player.IsMale = reader.ReadBoolean();
            player.TemplateId = reader.ReadString();
            player.Name = reader.ReadString();
            player.Level = reader.ReadByte();
            player.Exp = reader.ReadUInt32();
            player.VipLevel = reader.ReadByte();
            player.AvatarIconId = reader.ReadString();
            player.UploadAvatarTime = reader.ReadDateTime();
            player.Title = reader.ReadString();
            player.FightPoint = reader.ReadUInt32();
            player.GalleryDaldedorCount = reader.ReadUInt32();
            player.DaldedorCount = reader.ReadUInt32();
            // ArenaRank and FriendCount are signed Int32, while the counts and fight points around
            // them are UInt32.
            player.ArenaRank = reader.ReadInt32();
            player.LastActiveTime = reader.ReadDateTime();
            player.FriendCount = reader.ReadInt32();
            player.PlayerFightPoint = reader.ReadUInt32();
            // Guild fields: Guid, name, UInt64 numeric id and two UInt64 contribution totals.
            player.GuildId = reader.ReadGuid();
            player.GuildName = reader.ReadString();
            player.GuildUlongId = reader.ReadUInt64();
            player.GuildContribution = reader.ReadUInt64();
            player.TotalGuildContributionOfHistory = reader.ReadUInt64();
            player.Num = reader.ReadUInt32();
        }

        /// <summary>
        /// 玩家基本信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        public static void Write(this IByteStreamSerializer writer, IBasePlayerEntity info)
        {
            // Writes the 23-field block in ReadIBasePlayerEntity's order. There is no null check,
            // so any embedded player, such as a message sender or friend entry, must be set.
            writer.Write(info.Id);
            writer.Write(info.IsMale);
            writer.Write(info.TemplateId);
            writer.Write(info.Name);
            writer.Write(info.Level);
            writer.Write(info.Exp);
            writer.Write(info.VipLevel);
            writer.Write(info.AvatarIconId);
            writer.Write(info.UploadAvatarTime);
            writer.Write(info.Title);
            writer.Write(info.FightPoint);
            writer.Write(info.GalleryDaldedorCount);
            writer.Write(info.DaldedorCount);
            writer.Write(info.ArenaRank);
            writer.Write(info.LastActiveTime);
            writer.Write(info.FriendCount);
            writer.Write(info.PlayerFightPoint);
            writer.Write(info.GuildId);
            writer.Write(info.GuildName);
            writer.Write(info.GuildUlongId);
            writer.Write(info.GuildContribution);
            writer.Write(info.TotalGuildContributionOfHistory);
            writer.Write(info.Num);
        }

        /// <summary>
        /// 读取玩家好友信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static FriendEntity ReadFriendEntity(this IByteStreamSerializer reader)
        {
            // A friend entry is a base-player block followed by the friendship date.
            return new FriendEntity
            {
                PlayerEntity = reader.ReadBasePlayerEntity(),
                Date = reader.ReadDateTime()
            };
        }

        /// <summary>
        /// 写玩家好友信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, FriendEntity entity)
        {
            writer.Write(entity.PlayerEntity);
            writer.Write(entity.Date);
        }


        /// <summary>
        /// 读取申请列表玩家的信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ApplyFriendEntity ReadApplyFriendEntity(this IByteStreamSerializer reader)
        {
            // Same as a friend entry plus a trailing IsNew flag, so neither record can be read
            // with the other's method.
            return new ApplyFriendEntity
            {
                PlayerEntity = reader.ReadBasePlayerEntity(),
                Date = reader.ReadDateTime(),
                IsNew = reader.ReadBoolean()
            };
        }

        /// <summary>
        /// 写申请列表玩家的信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, ApplyFriendEntity entity)
        {
            writer.Write(entity.PlayerEntity);
            writer.Write(entity.Date);
            writer.Write(entity.IsNew);
        }


        /// <summary>
        /// 读取摇钱树信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static TreeEntity ReadTreeEntity(this IByteStreamSerializer reader)
        {
            // Reads a tree: fixed fields, then four lists each behind a one-byte count, in this
            // order: water history, steal history, be-watered records and be-stolen records.
            var info = new TreeEntity();
            info.Id = reader.ReadGuid();
            info.PlayerLevel = reader.ReadByte();
            info.UniqueTreeId = reader.ReadUInt64();
            info.IsRipe = reader.ReadBoolean();
            // RemainRipeTime travels as raw TimeSpan ticks in an Int64; for example, 90 seconds is
            // 900,000,000 ticks.
            info.RemainRipeTime = new TimeSpan(reader.ReadInt64());
            info.TodayStealCount = reader.ReadByte();
            info.LastStealTime = reader.ReadDateTime();
            {
                // 浇过水的玩家
                var watherHistoryCount = reader.ReadByte();
                for (int i = 0; i < watherHistoryCount; ++i)
                {
                    // The Guid is read first and reused as both the key and the PlayerId inside
                    // the value, which is why the writer sends the value's PlayerId rather than
                    // the key.
                    var id = reader.ReadGuid();
                    info.WaterHistory.Add(id, new WaterTreeEntity
                    {
                        PlayerId = id,
                        TreeId = reader.ReadUInt64(),
                        WaterTime = reader.ReadDateTime()
                    });
                }
            }
            {
                // 偷果实的玩家
                var stealCount = reader.ReadByte();
                for (int i = 0; i < stealCount; ++i)
                {
                    var id = reader.ReadGuid();
                    // Steal history follows the same key-from-first-Guid pattern, with an extra
                    // Count byte at the end of each entry.
                    info.StealHistory.Add(id, new StealBerryEntity
                    {
                        PlayerId = id,
                        TreeId = reader.ReadUInt64(),
                        StealTime = reader.ReadDateTime(),
                        Count = reader.ReadByte()
                    });
                }       
            }
            {
                // 浇水历史
                var beWateredHistoryCount = reader.ReadByte();
                for (int i = 0; i < beWateredHistoryCount; ++i)
                {
                    // Be-watered records are a plain list rather than keyed entries, and each one
                    // also carries the player name.
                    var record = new WaterTreeRecordEntity
                    {
                        PlayerId = reader.ReadGuid(),
                        PlayerName = reader.ReadString(),
                        TreeId = reader.ReadUInt64(),
                        WaterTime = reader.ReadDateTime()
                    };
                    info.BeWateredHistory.Add(record);
                }
            }
            {
                // 摘取历史
                var beStolenHistoryCount = reader.ReadByte();
                for (int i = 0; i < beStolenHistoryCount; ++i)
                {
                    // Be-stolen records add a one-byte Count after the timestamp. This layout is
                    // shared with ReadTreeGrowthEntity.
                    var record = new StealBerryRecordEntity
                    {
                        PlayerId = reader.ReadGuid(),
                        PlayerName = reader.ReadString(),
                        TreeId = reader.ReadUInt64(),
                        StealTime = reader.ReadDateTime(),
                        Count = reader.ReadByte()
                    };
                    info.BeStolenHistory.Add(record);
                }
            }
            return info;
        }

        /// <summary>
        /// 写摇钱树信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, TreeEntity entity)
        {
            // Writes the tree fields in ReadTreeEntity's order. Each of the four lists below
            // carries a byte count, so each holds at most 255 entries.
            writer.Write(entity.Id);
            writer.Write(entity.PlayerLevel);
            writer.Write(entity.UniqueTreeId);
            writer.Write(entity.IsRipe);
            // Ticks are sent as Int64 and rebuilt with new TimeSpan(ticks) on read, so the value
            // round-trips exactly.
            writer.Write(entity.RemainRipeTime.Ticks);
            writer.Write(entity.TodayStealCount);
            writer.Write(entity.LastStealTime);
            // 浇过水的玩家
            writer.Write((byte)entity.WaterHistory.Count);
            // Each entry writes its value's PlayerId, which the reader uses as the key as well.
            foreach (var wh in entity.WaterHistory)
            {
                writer.Write(wh.Value.PlayerId);
                writer.Write(wh.Value.TreeId);
                writer.Write(wh.Value.WaterTime);
            }
            // 偷果实的玩家
            writer.Write((byte)entity.StealHistory.Count);
            foreach (var sh in entity.StealHistory)
            {
                writer.Write(sh.Value.PlayerId);
                writer.Write(sh.Value.TreeId);
                writer.Write(sh.Value.StealTime);
                writer.Write(sh.Value.Count);
            }
            // 浇水历史
            writer.Write((byte)entity.BeWateredHistory.Count);
            // Be-watered records add PlayerName between PlayerId and TreeId, as ReadTreeEntity
            // expects.
            foreach (var repeatWh in entity.BeWateredHistory)
            {
                writer.Write(repeatWh.PlayerId);
                writer.Write(repeatWh.PlayerName);
                writer.Write(repeatWh.TreeId);
                writer.Write(repeatWh.WaterTime);
            }
            // 摘取历史
            writer.Write((byte)entity.BeStolenHistory.Count);
            foreach (var repeatSh in entity.BeStolenHistory)
            {
                writer.Write(repeatSh.PlayerId);
                writer.Write(repeatSh.PlayerName);
                writer.Write(repeatSh.TreeId);
                writer.Write(repeatSh.StealTime);
                writer.Write(repeatSh.Count);
            }
        }


        /// <summary>
        /// 读取个人摇钱树成长状况
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static TreeGrowthEntity ReadTreeGrowthEntity(this IByteStreamSerializer reader)
        {
            // Reads only the two record lists that close ReadTreeEntity, in the same layout, so
            // the two methods must change together.
            var info = new TreeGrowthEntity();
            {
                // 浇水历史
                var beWateredHistoryCount = reader.ReadByte();
                for (int i = 0; i < beWateredHistoryCount; ++i)
                {
                    var record = new WaterTreeRecordEntity
                    {
                        PlayerId = reader.ReadGuid(),
                        PlayerName = reader.ReadString(),
                        TreeId = reader.ReadUInt64(),
                        WaterTime = reader.ReadDateTime()
                    };
                    info.BeWateredHistory.Add(record);
                }
            }
            {
                // 摘取历史
                var beStolenHistoryCount = reader.ReadByte();
                for (int i = 0; i < beStolenHistoryCount; ++i)
                {
                    var record = new StealBerryRecordEntity
                    {
                        PlayerId = reader.ReadGuid(),
                        PlayerName = reader.ReadString(),
                        TreeId = reader.ReadUInt64(),
                        StealTime = reader.ReadDateTime(),
                        Count = reader.ReadByte()
                    };
                    info.BeStolenHistory.Add(record);
                }
            }
            return info;
        }

        /// <summary>
        /// 写个人摇钱树成长状态
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, TreeGrowthEntity entity)
        {
            // 浇水历史
            writer.Write((byte)entity.BeWateredHistory.Count);
            // Same four fields per be-watered record as in Write(TreeEntity), so both readers
            // decode them identically.
            foreach (var repeatWh in entity.BeWateredHistory)
            {
                writer.Write(repeatWh.PlayerId);
                writer.Write(repeatWh.PlayerName);
                writer.Write(repeatWh.TreeId);
                writer.Write(repeatWh.WaterTime);
            }
            // 摘取历史
            writer.Write((byte)entity.BeStolenHistory.Count);
            foreach (var repeatSh in entity.BeStolenHistory)
            {
                writer.Write(repeatSh.PlayerId);
                writer.Write(repeatSh.PlayerName);
                writer.Write(repeatSh.TreeId);
                writer.Write(repeatSh.StealTime);
                writer.Write(repeatSh.Count);
            }
        }


        /// <summary>
        /// 读取背包物品
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ItemInventoryEntity ReadItemInventoryEntity(this IByteStreamSerializer reader)
        {
            // Reads the item bag. Unlike most lists here, the item count is an Int32, and each
            // entry is added through AddItem with the WhenLoadGame reason instead of being
            // inserted directly.
            var entity = ItemInventoryEntity.CreateForNet();
            entity.LevelUpJewelLuckPoint = reader.ReadUInt32();
            // A negative count makes the loop run zero times, leaving the bag empty.
            var itemsCount = reader.ReadInt32();
            for (int i = 0; i < itemsCount; ++i)
            {
                // The template id string is read before the Int32 count because arguments are
                // evaluated left to right.
                entity.AddItem(reader.ReadString(), reader.ReadInt32(), LogEventTypes.ItemChangeReason.WhenLoadGame);
            }
            return entity;
        }

        /// <summary>
        /// 写背包物品
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity">物品背包信息</param>
        public static void Write(this IByteStreamSerializer writer, ItemInventoryEntity entity)
        {
            writer.Write(entity.LevelUpJewelLuckPoint);
            // Items.Count is passed as an int, which goes out at the Int32 width
            // ReadItemInventoryEntity expects.
            writer.Write(entity.Items.Count);
            foreach (var item in entity.Items)
            {
                // Entries are written from each value's TemplateId and Count, in enumeration
                // order.
                writer.Write(item.Value.TemplateId);
                writer.Write(item.Value.Count);
            }
        }


        /// <summary>
        /// 读取服务器设置
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static CoreSettingEntity ReadCoreSettingEntity(this IByteStreamSerializer reader)
        {

            // Reads the server's core settings as one long flat sequence with no grouping or
            // version marker. Every field's read width must equal the type the writer emits, and a
            // new setting has to be inserted at the same position on both sides.
            var entity = new CoreSettingEntity();
            entity.DefaultMinTime = reader.ReadDateTime();
            entity.DefaultMaxTime = reader.ReadDateTime();
            entity.MaxLevel = reader.ReadByte();
            entity.PlayerTitleMaxLength = reader.ReadByte();
            // SendMessageCD is a double, the only floating-point field in this record.
            entity.SendMessageCD = reader.ReadDouble();
            entity.RequestChatMessageInterval = reader.ReadByte();
            entity.MaxMessageCharacterCount = reader.ReadInt32();
            entity.MaxGuildMessageCount = reader.ReadInt32();
            entity.MaxWorldMessageCount = reader.ReadInt32();
            entity.MaxPeerMessageCount = reader.ReadInt32();
            entity.MaxAnnouncementCount = reader.ReadInt32();
            entity.MaxOperationInterval = reader.ReadInt32();
            entity.MaxMailCount = reader.ReadInt32();
            entity.HasAttachmentMailRemainDays = reader.ReadInt32();
            entity.UnreadMailRemainDays = reader.ReadInt32();
            entity.HasReadMailRemainDays = reader.ReadInt32();
            entity.RarityUpEquipmentLevelCondition = reader.ReadByte();
            entity.MaxEnhanceEquipmentLevel = reader.ReadByte();
            entity.MaxEquipmentRarity = reader.ReadByte();
            entity.CopperHammerPrice = reader.ReadByte();
            entity.SilverHammerPrice = reader.ReadByte();
            entity.GoldenHammerPrice = reader.ReadByte();
            entity.ActiveFriendSystemLevel = reader.ReadByte();
            entity.MaxApplyFriendCount = reader.ReadByte();
            entity.ApplyFriendRemainDays = reader.ReadInt32();
            entity.RandomRecommandCount = reader.ReadInt32();
            entity.RecommandFriendLevelOffset = reader.ReadByte();
            entity.MaxRecommandFriendCount = reader.ReadByte();
            entity.MaxStealTreeCount = reader.ReadByte();
            entity.MaxBeStolenTreeCount = reader.ReadByte();
            entity.MaxBlacklistCount = reader.ReadInt32();
            // The two gacha template ids are strings, so their lengths vary and every later field
            // depends on reading them correctly.
            entity.NormalGachaItemTemplateId = reader.ReadString();
            entity.RareGachaItemTemplateId = reader.ReadString();
            entity.FreeRareGachaWaitSeconds = reader.ReadInt32();
            entity.MaxEffortAttribute = reader.ReadUInt32();
            entity.GameMoneyForRefreshEffort = reader.ReadUInt32();
            entity.RealMoneyForRefreshEffort = reader.ReadUInt32();
            entity.MaxOutLineTimeInSecond = reader.ReadUInt32();
            entity.GalleryCount = reader.ReadUInt32();   
            entity.MaleGenerateItem = reader.ReadString();
            entity.AskDaldedorsInGenerateRoomCount = reader.ReadInt32();
            entity.TalentLimitedLevel = reader.ReadByte();
            entity.RestTimeInHours = reader.ReadByte();

            entity.WonderTradeConsumeDaldedorCount = reader.ReadByte();
            entity.ArenaOpenConditionLevel = reader.ReadByte();
            entity.MaxFreeFightWithPlayerCount = reader.ReadByte();
            entity.ArenaRankSettlingClock = reader.ReadByte();
            entity.BuyFightCountCost = reader.ReadByte();
            entity.ManualRefreshShopCost = reader.ReadUInt32();
            // RefreshArenaShopHours is the only list in the settings; its hours are single bytes
            // behind a one-byte count.
            var count = reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                entity.RefreshArenaShopHours.Add(reader.ReadByte());
            }
            entity.OpenDestinyTowerLevel = reader.ReadByte();
            entity.DestinyTowerCD = reader.ReadByte();
            entity.MaxDestinyTowerLayer = reader.ReadByte();
            entity.SweepDestinyTowerLayerLimit = reader.ReadByte();
            entity.VipLevelConditionOfAutoFightWithDestinyTowerBoss = reader.ReadByte();
            entity.FreeFightWithBossCount = reader.ReadByte();
            entity.RealMoneyForBuyFightWithBoss = reader.ReadUInt32();
            entity.RefreshDaldedorEffectLevelLimited = reader.ReadByte();
            
            entity.GenerateLevelLimited = reader.ReadByte();
            entity.MaxContinuousLoginCount = reader.ReadByte();
            // The server identity strings, ServerId and MapServer, sit between the login settings
            // and the level limits.
            entity.ServerId = reader.ReadString();
            entity.MapServer = reader.ReadString();
            entity.LevelUpEquipmentConsumeMaterialTemplateId = reader.ReadString();
            entity.JoinGuildLevelLimited = reader.ReadByte();
            entity.CreateGuildConsume = reader.ReadUInt32();
            entity.GachaLevelLimited = reader.ReadByte();
            entity.WorldChatLevelLimited = reader.ReadByte();
            entity.ServerChatLevelLimited = reader.ReadByte();
            entity.GuildChatLevelLimited = reader.ReadByte();
            entity.PeerChatLevelLimited = reader.ReadByte();
            entity.WonderTradeLevelLimited = reader.ReadByte();
            entity.OpenShopLevelLimited = reader.ReadByte();
            entity.DaldedorEvolveLevelLimited = reader.ReadByte();
            entity.QuickFightLevelLimited = reader.ReadByte();
            // StartTime and EndTime are Int32 here, not DateTime values.
            entity.StartTime = reader.ReadInt32();
            entity.EndTime = reader.ReadInt32();
            entity.StartTimeSpanInMinitues = reader.ReadInt32();
            entity.GroupMemberFightPointLimited = reader.ReadUInt32();
            entity.GroupBuyLifeConsumeRealMoney = reader.ReadUInt32();
            entity.TurnInseonds = reader.ReadByte();
            entity.RevivalTurnCount = reader.ReadByte();
            entity.ResetPvpTimeConsumeRealMoney = reader.ReadByte();
            entity.RevengeConsumeRealMoney = reader.ReadByte();
            entity.GroupCompetitionLevelLimited = reader.ReadByte();
            entity.MaxStageNum = reader.ReadByte();
            entity.GameMoneyInMinute = reader.ReadByte();
            entity.RealMoneyUsedInByActionOrRefresh = reader.ReadUInt32();
            entity.EnterIslandLevelLimit = reader.ReadByte();
            // 光环战
            entity.MaxFightWithWarEnemyCount = reader.ReadByte();
            // The war settings mix byte counts with Int32 costs and durations in seconds.
            entity.BuyFightWithWarEnemyGameMoneyCost = reader.ReadInt32();
            entity.MaxFightWithWarMonsterCount = reader.ReadByte();
            entity.BuyFightWithWarMonsterRealMoneyCost = reader.ReadInt32();
            entity.MaxVoteCount = reader.ReadByte();
            entity.WarSeconds = reader.ReadInt32();
            entity.WarFightSeconds = reader.ReadInt32();
            entity.VoteSeconds = reader.ReadInt32();
            entity.CalculatingFightSeconds = reader.ReadInt32();
            entity.RecoverFightCountSeconds = reader.ReadInt32();
            return entity;
        }

        /// <summary>
        /// 写服务器设置
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, CoreSettingEntity entity)
        {
            // Writes the same fields in ReadCoreSettingEntity's order. entity is dereferenced
            // without a null check.
            writer.Write(entity.DefaultMinTime);
            writer.Write(entity.DefaultMaxTime);
            writer.Write(entity.MaxLevel);
            writer.Write(entity.PlayerTitleMaxLength);
            writer.Write(entity.SendMessageCD);
            writer.Write(entity.RequestChatMessageInterval);
            writer.Write(entity.MaxMessageCharacterCount);
            writer.Write(entity.MaxGuildMessageCount);
            writer.Write(entity.MaxWorldMessageCount);
            writer.Write(entity.MaxPeerMessageCount);
            writer.Write(entity.MaxAnnouncementCount);
            writer.Write(entity.MaxOperationInterval);
            writer.Write(entity.MaxMailCount);
            writer.Write(entity.HasAttachmentMailRemainDays);
            writer.Write(entity.UnreadMailRemainDays);
            writer.Write(entity.HasReadMailRemainDays);
            writer.Write(entity.RarityUpEquipmentLevelCondition);
            writer.Write(entity.MaxEnhanceEquipmentLevel);
            writer.Write(entity.MaxEquipmentRarity);
            writer.Write(entity.CopperHammerPrice);
            writer.Write(entity.SilverHammerPrice);
            writer.Write(entity.GoldenHammerPrice);
            writer.Write(entity.ActiveFriendSystemLevel);
            writer.Write(entity.MaxApplyFriendCount);
            writer.Write(entity.ApplyFriendRemainDays);
            writer.Write(entity.RandomRecommandCount);
            writer.Write(entity.RecommandFriendLevelOffset);
            writer.Write(entity.MaxRecommandFriendCount);
            writer.Write(entity.MaxStealTreeCount);
            writer.Write(entity.MaxBeStolenTreeCount);
            writer.Write(entity.MaxBlacklistCount);
            writer.Write(entity.NormalGachaItemTemplateId);
            writer.Write(entity.RareGachaItemTemplateId);
            writer.Write(entity.FreeRareGachaWaitSeconds);           
            writer.Write(entity.MaxEffortAttribute);
            writer.Write(entity.GameMoneyForRefreshEffort);
            writer.Write(entity.RealMoneyForRefreshEffort);
            writer.Write(entity.MaxOutLineTimeInSecond);
            writer.Write(entity.GalleryCount);                       
            writer.Write(entity.MaleGenerateItem);
            writer.Write(entity.AskDaldedorsInGenerateRoomCount);
            writer.Write(entity.TalentLimitedLevel);
            writer.Write(entity.RestTimeInHours);
            writer.Write(entity.WonderTradeConsumeDaldedorCount);
            writer.Write(entity.ArenaOpenConditionLevel);
            writer.Write(entity.MaxFreeFightWithPlayerCount);
            writer.Write(entity.ArenaRankSettlingClock);
            writer.Write(entity.BuyFightCountCost);
            writer.Write(entity.ManualRefreshShopCost);
            // Hour-list count as one byte, then each hour as it is stored.
            writer.Write((byte)entity.RefreshArenaShopHours.Count);
            foreach(var hour in entity.RefreshArenaShopHours)
            {
                writer.Write(hour);
            }
            writer.Write(entity.OpenDestinyTowerLevel);
            writer.Write(entity.DestinyTowerCD);
            writer.Write(entity.MaxDestinyTowerLayer);
            writer.Write(entity.SweepDestinyTowerLayerLimit);
            writer.Write(entity.VipLevelConditionOfAutoFightWithDestinyTowerBoss);
            writer.Write(entity.FreeFightWithBossCount);
            writer.Write(entity.RealMoneyForBuyFightWithBoss);
            writer.Write(entity.RefreshDaldedorEffectLevelLimited);
           
            writer.Write(entity.GenerateLevelLimited);
            writer.Write(entity.MaxContinuousLoginCount);
            writer.Write(entity.ServerId);
            writer.Write(entity.MapServer);
            writer.Write(entity.LevelUpEquipmentConsumeMaterialTemplateId);
            writer.Write(entity.JoinGuildLevelLimited);
            writer.Write(entity.CreateGuildConsume);
            writer.Write(entity.GachaLevelLimited);
            writer.Write(entity.WorldChatLevelLimited);
            writer.Write(entity.ServerChatLevelLimited);
            writer.Write(entity.GuildChatLevelLimited);
            writer.Write(entity.PeerChatLevelLimited);
            writer.Write(entity.WonderTradeLevelLimited);
            writer.Write(entity.OpenShopLevelLimited);
            writer.Write(entity.DaldedorEvolveLevelLimited);
            writer.Write(entity.QuickFightLevelLimited);
            writer.Write(entity.StartTime);
            writer.Write(entity.EndTime);
            writer.Write(entity.StartTimeSpanInMinitues);
            writer.Write(entity.GroupMemberFightPointLimited);
            writer.Write(entity.GroupBuyLifeConsumeRealMoney);
            writer.Write(entity.TurnInseonds);
            writer.Write(entity.RevivalTurnCount);
            writer.Write(entity.ResetPvpTimeConsumeRealMoney);
            writer.Write(entity.RevengeConsumeRealMoney);
            writer.Write(entity.GroupCompetitionLevelLimited);
            writer.Write(entity.MaxStageNum);
            writer.Write(entity.GameMoneyInMinute);
            writer.Write(entity.RealMoneyUsedInByActionOrRefresh);
            writer.Write(entity.EnterIslandLevelLimit);
            writer.Write(entity.MaxFightWithWarEnemyCount);
            writer.Write(entity.BuyFightWithWarEnemyGameMoneyCost);
            writer.Write(entity.MaxFightWithWarMonsterCount);
            writer.Write(entity.BuyFightWithWarMonsterRealMoneyCost);
            writer.Write(entity.MaxVoteCount);
            writer.Write(entity.WarSeconds);
            writer.Write(entity.WarFightSeconds);
            writer.Write(entity.VoteSeconds);
            writer.Write(entity.CalculatingFightSeconds);
            // RecoverFightCountSeconds is the last field on both sides.
            writer.Write(entity.RecoverFightCountSeconds);
        }


        /// <summary>
        /// 读取竞技场
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ArenaEntity ReadArenaEntity(this IByteStreamSerializer reader)
        {
            // Arena state: signed Int32 rank, UInt32 honor, last fight time and two per-day byte
            // counters.
            var entity = ArenaEntity.CreateForNet();
            entity.Rank = reader.ReadInt32();
            entity.Honor = reader.ReadUInt32();
            entity.LastFightTime = reader.ReadDateTime();
            entity.FightCountOfToday = reader.ReadByte();
            entity.BuyFightCountOfToday = reader.ReadByte();
            return entity;
        }

        /// <summary>
        /// 写竞技场
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, ArenaEntity entity)
        {
            writer.Write(entity.Rank);
            writer.Write(entity.Honor);
            writer.Write(entity.LastFightTime);
            writer.Write(entity.FightCountOfToday);
            writer.Write(entity.BuyFightCountOfToday);
        }

        /// <summary>
        /// 读取竞技场战斗历史数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static FightWithPlayerEntity ReadFightWithPlayerEntity(this IByteStreamSerializer reader)
        {
            // A fight-history entry begins with the opponent's full base-player block, followed by
            // the result, duration and ranks.
            var entity = FightWithPlayerEntity.CreateForNet();
            entity.Enemy = reader.ReadBasePlayerEntity();
            entity.IsWin = reader.ReadBoolean();
            // The fight duration is stored as Int64 ticks; Write(FightWithPlayerEntity) sends
            // Time.Ticks.
            entity.Time = new TimeSpan(reader.ReadInt64());
            entity.PreviousRank = reader.ReadInt32();
            entity.CurrentRank = reader.ReadInt32();
            entity.IsAttacker = reader.ReadBoolean();
            return entity;
        }

        /// <summary>
        /// 写竞技场战斗历史数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, FightWithPlayerEntity entity)
        {
            // Enemy must be set, because it is written as the base-player block the reader
            // consumes first.
            writer.Write(entity.Enemy);
            writer.Write(entity.IsWin);
            writer.Write(entity.Time.Ticks);
            writer.Write(entity.PreviousRank);
            writer.Write(entity.CurrentRank);
            writer.Write(entity.IsAttacker);
        }


        /// <summary>
        /// 读取天命塔玩家相关信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DestinyTowerEntity ReadDestinyTowerEntity(this IByteStreamSerializer reader)
        {
            // Destiny tower progress: three byte counters and two timestamps.
            var entity = DestinyTowerEntity.CreateForNet();
            entity.Layer = reader.ReadByte();
            entity.SweepCount = reader.ReadByte();
            entity.BuySweepCount = reader.ReadByte();
            entity.LastSweepTime = reader.ReadDateTime();
            entity.LastFightWithBossTime = reader.ReadDateTime();
            return entity;
        }

        /// <summary>
        /// 写天命塔玩家相关信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, DestinyTowerEntity entity)
        {
            writer.Write(entity.Layer);
            writer.Write(entity.SweepCount);
            writer.Write(entity.BuySweepCount);
            writer.Write(entity.LastSweepTime);
            writer.Write(entity.LastFightWithBossTime);
        }



        /// <summary>
        /// 读取普通商店信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ShopEntity ReadShopEntity(this IByteStreamSerializer reader)
        {
            // Shop items are keyed by slot byte. The slot is read first and stored both as the key
            // and inside ShopItemInfo.
            var entity = ShopEntity.CreateForNet();
            var shopItemsCount = reader.ReadByte();
            for (int i = 0; i < shopItemsCount; ++i)
            {
                var slot = reader.ReadByte();
                entity.ShopItems.Add(slot, new ShopItemInfo
                {
                    Slot = slot,
                    TemplateId = reader.ReadString(),
                    HaveBeenSold = reader.ReadBoolean()
                });
            }
            // After the items come the refresh time, a byte purchase counter and the last purchase
            // time.
            entity.LastRefreshTime = reader.ReadDateTime();
            entity.BuyGameMoneyCount = reader.ReadByte();
            entity.LastBuyGameMoneyTime = reader.ReadDateTime();
            return entity;
        }

        /// <summary>
        /// 写普通商店信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, ShopEntity entity)
        {
            // Only the values are written; the reader rebuilds each key from the item's Slot.
            writer.Write((byte)entity.ShopItems.Count);
            foreach(var item in entity.ShopItems)
            {
                writer.Write(item.Value.Slot);
                writer.Write(item.Value.TemplateId);
                writer.Write(item.Value.HaveBeenSold);
            }
            writer.Write(entity.LastRefreshTime);
            writer.Write(entity.BuyGameMoneyCount);
            writer.Write(entity.LastBuyGameMoneyTime);
        }


        /// <summary>
        /// 读取竞技场商店数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ArenaShopEntity ReadArenaShopEntity(this IByteStreamSerializer reader)
        {
            // The arena shop uses the item layout of ReadShopEntity, but it ends with
            // LastRefreshTime and a UInt16 manual-refresh count instead of the game-money purchase
            // fields.
            var entity = ArenaShopEntity.CreateForNet();
            var shopItemsCount = reader.ReadByte();
            for (int i = 0; i < shopItemsCount; ++i)
            {
                var slot = reader.ReadByte();
                entity.ShopItems.Add(slot, new ArenaShopItemInfo
                {
                    Slot = slot,
                    TemplateId = reader.ReadString(),
                    HaveBeenSold = reader.ReadBoolean()
                });
            }
            entity.LastRefreshTime = reader.ReadDateTime();
            entity.ManualRefreshShopItemsCount = reader.ReadUInt16();
            return entity;
        }

        /// <summary>
        /// 写竞技场商店数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, ArenaShopEntity entity)
        {
            writer.Write((byte)entity.ShopItems.Count);
            foreach (var item in entity.ShopItems)
            {
                writer.Write(item.Value.Slot);
                writer.Write(item.Value.TemplateId);
                writer.Write(item.Value.HaveBeenSold);
            }
            writer.Write(entity.LastRefreshTime);
            writer.Write(entity.ManualRefreshShopItemsCount);
        }


        /// <summary>
        /// 读取游戏战斗记录
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Record ReadRecord(this IByteStreamSerializer reader)
        {
            // A battle record nests Record, Round, DaldedorAction, CastAction and Victim. Every
            // list is prefixed by a byte count, so no battle can hold more than 255 rounds and no
            // round more than 255 actions.
            var info = new Record();
            {
                // Player-side fighter summaries come first, then enemy-side ones, each list behind
                // its own byte count.
                var fightDaldedorInfoCount = reader.ReadByte();
                for (int i = 0; i < fightDaldedorInfoCount; ++i)
                {
                    info.PlayerFightDaldedorInfos.Add(reader.ReadFightDaldedorInfo());
                }
            }
            {
                var fightDaldedorInfoCount = reader.ReadByte();
                for (int i = 0; i < fightDaldedorInfoCount; ++i)
                {
                    info.EnemyFightDaldedorsInfos.Add(reader.ReadFightDaldedorInfo());
                }
            }
            {
                // Actions applied before the first round use the same DaldedorAction layout as
                // actions inside rounds.
                var daldedorActionCount = reader.ReadByte();
                for (int i = 0; i < daldedorActionCount; ++i)
                {
                    info.AddBuffBeforeRound.Add(reader.ReadDaldedorAction());
                }
            }
            {
                // Rounds are read with ReadRound, which in turn nests actions, casts and victims,
                // each behind its own byte count.
                var roundCount = reader.ReadByte();
                for (int i = 0; i < roundCount; ++i)
                {
                    info.Rounds.Add(reader.ReadRound());
                }
            }
            // The outcome fields follow the lists: two flags, the enemy name and a one-byte stage
            // or destiny id.
            info.Win = reader.ReadBoolean();
            info.Escaped = reader.ReadBoolean();
            info.EnemeyName = reader.ReadString();
            info.StageOrDestinyId = reader.ReadByte();
            return info;
        }

        /// <summary>
        /// 写游戏战斗记录
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, Record entity)
        {
            // Write(Record) sends the four lists in the order ReadRecord reads them: player
            // fighters, enemy fighters, pre-round actions, rounds.
            writer.Write((byte)entity.PlayerFightDaldedorInfos.Count);
            foreach (var fpk in entity.PlayerFightDaldedorInfos)
            {
                writer.Write(fpk);
            }
            writer.Write((byte)entity.EnemyFightDaldedorsInfos.Count);
            foreach (var fpk in entity.EnemyFightDaldedorsInfos)
            {
                writer.Write(fpk);
            }
            writer.Write((byte)entity.AddBuffBeforeRound.Count);
            foreach (var pa in entity.AddBuffBeforeRound)
            {
                writer.Write(pa);
            }
            writer.Write((byte)entity.Rounds.Count);
            foreach (var r in entity.Rounds)
            {
                writer.Write(r);
            }
            writer.Write(entity.Win);
            writer.Write(entity.Escaped);
            writer.Write(entity.EnemeyName);
            writer.Write(entity.StageOrDestinyId);
        }


        /// <summary>
        /// 读取回合内容
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Round ReadRound(this IByteStreamSerializer reader)
        {
            // A round is only a byte-counted list of Daldedor actions.
            var r = new Round();
            {
                var daldedorActionCount = reader.ReadByte();
                for (int i = 0; i < daldedorActionCount; ++i)
                {
                    r.DaldedorActions.Add(reader.ReadDaldedorAction());
                }
            }
            return r;
        }

        /// <summary>
        /// 写回合内容
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, Round entity)
        {
            writer.Write((byte)entity.DaldedorActions.Count);
            foreach (var action in entity.DaldedorActions)
            {
                writer.Write(action);
            }
        }

        /// <summary>
        /// 读取宝可梦动作
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DaldedorAction ReadDaldedorAction(this IByteStreamSerializer reader)
        {
            // A Daldedor action is a byte-counted list of cast actions.
            var a = new DaldedorAction();
            var actionCount = reader.ReadByte();
            for (int i = 0; i < actionCount; ++i)
            {
                a.Actions.Add(reader.ReadCastAction());
            }
            return a;
        }

        /// <summary>
        /// 写宝可梦动作
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, DaldedorAction entity)
        {
            writer.Write((byte)entity.Actions.Count);
            foreach (var action in entity.Actions)
            {
                writer.Write(action);
            }
        }


        /// <summary>
        /// 读取有效内容值
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static CastAction ReadCastAction(this IByteStreamSerializer reader)
        {
            // CastType is an Int32 on the wire, followed by the caster Guid, the skill id and a
            // byte-counted victim list.
            var a = new CastAction();
            a.CastType = (CastType)reader.ReadInt32();
            a.CastId = reader.ReadGuid();
            a.SkillId = reader.ReadString();
            {
                var victimCount = reader.ReadByte();
                for (int i = 0; i < victimCount; ++i)
                {
                    a.Victims.Add(reader.ReadVictim());
                }
            }
            return a;
        }

        /// <summary>
        /// 写有效内容值
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, CastAction entity)
        {
            // ReadCastAction takes CastType with ReadInt32, so the enum overload used here must
            // emit one Int32.
            writer.Write(entity.CastType);
            writer.Write(entity.CastId);
            writer.Write(entity.SkillId);
            writer.Write((byte)entity.Victims.Count);
            foreach (var victim in entity.Victims)
            {
                writer.Write(victim);
            }
        }


        /// <summary>
        /// 读取受影响属性数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Victim ReadVictim(this IByteStreamSerializer reader)
        {
            // Victim data: Int32 action type, target Guid, five Int64 hit-point values, then a
            // one-byte EffectLevel.
            var v = new Victim();
            v.ActionType = (ActionType)reader.ReadInt32();
            v.TargetId = reader.ReadGuid();
            // ChangeValue and the four HP fields are signed Int64, so negative amounts survive the
            // round trip.
            v.ChangeValue = reader.ReadInt64();
            v.DrainHp = reader.ReadInt64();
            v.RecoilHp = reader.ReadInt64();
            v.SelfHp = reader.ReadInt64();
            v.TargetHp = reader.ReadInt64();
            v.EffectLevel = (EffectLevels)reader.ReadByte();
            return v;
        }

        /// <summary>
        /// 写受影响属性数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, Victim entity)
        {
            // ActionType must go out as one Int32 and EffectLevel as one byte to match ReadVictim.
            writer.Write(entity.ActionType);
            writer.Write(entity.TargetId);
            writer.Write(entity.ChangeValue);
            writer.Write(entity.DrainHp);
            writer.Write(entity.RecoilHp);
            writer.Write(entity.SelfHp);
            writer.Write(entity.TargetHp);
            writer.Write(entity.EffectLevel);
        }


        /// <summary>
        /// 读取战斗记录里宝可梦信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static FightDaldedorInfo ReadFightDaldedorInfo(this IByteStreamSerializer reader)
        {
            // FightDaldedorInfo fields are read in initializer order; MaxHp is an Int64 and Level
            // one byte.
            var info = new FightDaldedorInfo()
            {
                Id = reader.ReadGuid(),
                GroupType = (GroupTypes)reader.ReadByte(),
                MaxHp = reader.ReadInt64(),
                Ismale = reader.ReadBoolean(),
                Level = reader.ReadByte(),
                Name = reader.ReadString(),
                AvatarId = reader.ReadString(),
                IsPlayer = reader.ReadBoolean()
            };
            return info;
        }

        /// <summary>
        /// 写战斗记录里宝可梦信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, FightDaldedorInfo entity)
        {
            writer.Write(entity.Id);
            // GroupType is cast to byte explicitly to match ReadByte in ReadFightDaldedorInfo.
            writer.Write((byte)entity.GroupType);
            // MaxHp must be written as Int64 to match ReadFightDaldedorInfo.
            writer.Write(entity.MaxHp);
            writer.Write(entity.Ismale);
            writer.Write(entity.Level);
            writer.Write(entity.Name);
            writer.Write(entity.AvatarId);
            writer.Write(entity.IsPlayer);
        }


        /// <summary>
        /// 读取玩家战斗结算信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerChangesAfterFight ReadPlayerChangesAfterFight(this IByteStreamSerializer reader)
        {
            // Reads the after-fight result as six nested blocks in fixed order, then a UInt64
            // money increase and a byte-counted sell map. Each nested reader consumes its own
            // counts.
            var info = new PlayerChangesAfterFight();
            info.DaldedorIncreaseExp = reader.ReadDaldedorAddExp();
            info.PlayerIncreaseGameMoney = reader.ReadPlayerAddGameMoney();
            info.PlayerAddExp = reader.ReadExpAndLevel();
            info.AddItems = reader.ReadAddItems();
            info.AddDaldedors = reader.ReadAddDaldedors();
            info.AddPlayerEquipments = reader.ReadAddPlayerEquipments();
            info.GameMoneyIncreasement = reader.ReadUInt64();
            // The byte count is widened to int for the loop. Each entry is a byte key, then an
            // Int32 value.
            int count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {
                info.SellCount.Add(reader.ReadByte(), reader.ReadInt32());
            }
            return info;
        }

        /// <summary>
        /// 写玩家战斗收益
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerChangesAfterFight entity)
        {
            // Calls the nested writers in the same order as the reader. None of these properties
            // is null-checked here, so all of them must be set.
            writer.Write(entity.DaldedorIncreaseExp);
            writer.Write(entity.PlayerIncreaseGameMoney);
            writer.Write(entity.PlayerAddExp);
            writer.Write(entity.AddItems);
            writer.Write(entity.AddDaldedors);
            writer.Write(entity.AddPlayerEquipments);
            writer.Write(entity.GameMoneyIncreasement);
            // The sell map goes out as a byte count, then a byte key and an Int32 value per entry.
            writer.Write((byte)entity.SellCount.Count);
            foreach (KeyValuePair<byte, int> item in entity.SellCount)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }

        }


        /// <summary>
        /// 读取玩家装备获得
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static AddPlayerEquipments ReadAddPlayerEquipments(this IByteStreamSerializer reader)
        {
            // Equipment rewards: a byte count, then full equipment records.
            var info = new AddPlayerEquipments();
            int count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {
                info.PlayerEquipmentEntities.Add(reader.ReadPlayerEquipmentEntity());
            }

            return info;
        }

        /// <summary>
        /// 写玩家装备变化
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, AddPlayerEquipments entity)
        {
            writer.Write((byte)entity.PlayerEquipmentEntities.Count);
            // The explicit element type selects the PlayerEquipmentEntity overload, which
            // substitutes a default record for a null element.
            foreach (PlayerEquipmentEntity item in entity.PlayerEquipmentEntities)
            {
                writer.Write(item);
            }

        }


        /// <summary>
        /// 读取玩家获得的宝可梦信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static AddDaldedors ReadAddDaldedors(this IByteStreamSerializer reader)
        {
            // Daldedor rewards: a byte count, then full Daldedor records.
            var info = new AddDaldedors();
            int count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {
                info.DaldedorEntities.Add(reader.ReadDaldedorEntity());
            }

            return info;
        }

        /// <summary>
        /// 写玩家宝可梦变化
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, AddDaldedors entity)
        {
            writer.Write((byte)entity.DaldedorEntities.Count);
            foreach (DaldedorEntity item in entity.DaldedorEntities)
            {
                writer.Write(item);
            }

        }



        /// <summary>
        /// 读取玩家获得的道具信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static AddItems ReadAddItems(this IByteStreamSerializer reader)
        {
            // Item rewards map a template id string to an Int32 count, read key first, then value.
            var info = new AddItems();
            int count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {   
                info.Items.Add(reader.ReadString(), reader.ReadInt32());
            }

            return info;
        }

        /// <summary>
        /// 写玩家道具变化
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, AddItems entity)
        {
            writer.Write((byte)entity.Items.Count);
            foreach (KeyValuePair<string, int> item in entity.Items)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }

        }

        /// <summary>
        /// 读取宝可梦战斗总收益
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DaldedorAddExp ReadDaldedorAddExp(this IByteStreamSerializer reader)
        {
            // DetaFightPoint is a signed Int32 and FightPoint an unsigned one. Each Daldedor entry
            // pairs a Guid with a DaldedorExpAndLevel block.
            var info = new DaldedorAddExp();
            info.DetaFightPoint = reader.ReadInt32();
            info.FightPoint = reader.ReadUInt32();
            int count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {
                // Each entry is a Pokémon Guid followed by its full DaldedorExpAndLevel record.
                // Left-to-right evaluation reads the Guid first.
                info.Daldedors.Add(reader.ReadGuid(), reader.ReadDaldedorExpAndLevel());
            }
       
            return info;
        }

        /// <summary>
        /// 宝可梦战斗总收益
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, DaldedorAddExp entity)
        {
            writer.Write(entity.DetaFightPoint);
            writer.Write(entity.FightPoint);
            // The byte count allows at most 255 Daldedors per result.
            writer.Write((byte)entity.Daldedors.Count);
            foreach (KeyValuePair<Guid, DaldedorExpAndLevel> item in entity.Daldedors)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }

        }

        /// <summary>
        /// 读取玩家币战斗总收益
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerAddGameMoney ReadPlayerAddGameMoney(this IByteStreamSerializer reader)
        {
            // Both money values are UInt64: the amount added first, then GameMoney.
            return new PlayerAddGameMoney
            {
                AddGameMoney = reader.ReadUInt64(),
                GameMoney = reader.ReadUInt64(),
            };
        }

        public static void Write(this IByteStreamSerializer writer, PlayerAddGameMoney entity)
        {
            writer.Write(entity.AddGameMoney);
            writer.Write(entity.GameMoney);
        }

        /// <summary>
        /// 读取玩家战斗收获的经验
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ExpAndLevel ReadExpAndLevel(this IByteStreamSerializer reader)
        {
            // Player experience: AddExp, then Exp, then AddLevel as UInt32 and Level as one byte.
            return new ExpAndLevel
            {
                AddExp = reader.ReadUInt32(),
                Exp = reader.ReadUInt32(),
                AddLevel = reader.ReadUInt32(),
                Level = reader.ReadByte()
            };
        }

        public static void Write(this IByteStreamSerializer writer, ExpAndLevel entity)
        {
            writer.Write(entity.AddExp);
            writer.Write(entity.Exp);
            writer.Write(entity.AddLevel);
            writer.Write(entity.Level);
        }

        /// <summary>
        /// 读取宝可梦战斗获得的经验和等级
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DaldedorExpAndLevel ReadDaldedorExpAndLevel(this IByteStreamSerializer reader)
        {
            // The field order differs from ExpAndLevel: Exp comes before AddExp and Level before
            // AddLevel, followed by the fight-point delta and total. Write(DaldedorExpAndLevel)
            // must keep this order, not ExpAndLevel's.
            return new DaldedorExpAndLevel
            {
                Exp = reader.ReadUInt32(),
                AddExp = reader.ReadUInt32(),
                Level = reader.ReadByte(),
                AddLevel = reader.ReadUInt32(),
                DetaFightPoint = reader.ReadInt32(),
                FightPoint = reader.ReadUInt32()
            };
        }

        public static void Write(this IByteStreamSerializer writer, DaldedorExpAndLevel entity)
        {
            writer.Write(entity.Exp);
            writer.Write(entity.AddExp);
            writer.Write(entity.Level);
            writer.Write(entity.AddLevel);
            writer.Write(entity.DetaFightPoint);
            writer.Write(entity.FightPoint);
        }

        /// <summary>
        /// 读取玩家记录数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static MutipleFightRecord ReadMutipleFightRecord(this IByteStreamSerializer reader)
        {
            // Win and loss counts as Int32 and TimeInSecond as Int64.
            return new MutipleFightRecord
            {
                WinCount = reader.ReadInt32(),
                LossCount = reader.ReadInt32(),
                TimeInSecond = reader.ReadInt64()
            };
        }

        public static void Write(this IByteStreamSerializer writer, MutipleFightRecord entity)
        {
            writer.Write(entity.WinCount);
            writer.Write(entity.LossCount);
            writer.Write(entity.TimeInSecond);
        }


        /// <summary>
        /// 读取数据状态，用于检查道具、宝可梦等状态
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static StatusEntity ReadStatusEntity(this IByteStreamSerializer reader)
        {
            // Reads the status snapshot: flags and counters, three signed change values, then four
            // byte-counted lists, with the GlobalIslandRed flag between the third and fourth.
            var info = StatusEntity.CreateForNet();
            info.GenerateRoomChange = reader.ReadBoolean();
            info.NewDaldedorFromGenerateRoom = reader.ReadBoolean();
            info.NewFriendRequestCount = reader.ReadUInt32();
            info.NewIndividualMailCount = reader.ReadUInt32();
            info.IsKickOff = reader.ReadBoolean();
            info.PlayerAddExp = reader.ReadUInt32();
            // The money and VIP changes are signed (Int32, Int64, Int16), so decreases can be
            // sent.
            info.ChangePlayerRealMoney = reader.ReadInt32();
            info.ChangePlayerGameMoney = reader.ReadInt64();
            info.VipLevelChange = reader.ReadInt16();
            {
                var itemWithCountCount = reader.ReadByte();
                for (int i = 0; i < itemWithCountCount; ++i)
                {
                    // Each entry is an item template id, then an Int32 count.
                    info.ItemWithCount.Add(reader.ReadString(), reader.ReadInt32());
                }
            }
            {
                var notExchangedOrdersCount = reader.ReadByte();
                for (int i = 0; i < notExchangedOrdersCount; ++i)
                {
                    info.NotExchangedOrders.Add(reader.ReadString());
                }
            }
            {
                // Changed island Guids, up to 255 of them.
                var changeGlobalIslandsGuid = reader.ReadByte();
                for (int i = 0; i < changeGlobalIslandsGuid; ++i)
                {
                    info.ChangeGlobalIslands.Add(reader.ReadGuid());
                }
            }
            info.GlobalIslandRed = reader.ReadBoolean();
            {
                var pointCount = reader.ReadByte();
                for (int i = 0; i < pointCount; i++)
                {
                    info.GetBackIslandDaldedorIds.Add(reader.ReadGuid());
                }
            }
            return info;
        }

        /// <summary>
        /// 写游戏状态
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, StatusEntity entity)
        {
            // Writes the snapshot in ReadStatusEntity's order. The writer overloads are chosen by
            // property type, so each property's type fixes its width on the wire.
            writer.Write(entity.GenerateRoomChange);
            writer.Write(entity.NewDaldedorFromGenerateRoom);
            writer.Write(entity.NewFriendRequestCount);
            writer.Write(entity.NewIndividualMailCount);
            writer.Write(entity.IsKickOff);
            writer.Write(entity.PlayerAddExp);
            writer.Write(entity.ChangePlayerRealMoney);
            writer.Write(entity.ChangePlayerGameMoney);
            writer.Write(entity.VipLevelChange);
            writer.Write((byte)entity.ItemWithCount.Count);
            foreach (var itemWithCount in entity.ItemWithCount)
            {
                writer.Write(itemWithCount.Key);
                writer.Write(itemWithCount.Value);
            }
            writer.Write((byte)entity.NotExchangedOrders.Count);
            foreach (var notExchangedOrder in entity.NotExchangedOrders)
            {
                writer.Write(notExchangedOrder);
            }
            writer.Write((byte)entity.ChangeGlobalIslands.Count);
            foreach (var id in entity.ChangeGlobalIslands)
            {
                writer.Write(id);
            }
            writer.Write(entity.GlobalIslandRed);
            writer.Write((byte)entity.GetBackIslandDaldedorIds.Count);
            foreach (var id in entity.GetBackIslandDaldedorIds)
            {
                writer.Write(id);
            }
        }


        /// <summary>
        /// 读取玩家装备信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerEquipmentInventoryEntity ReadPlayerEquipmentInventoryEntity(this IByteStreamSerializer reader)
        {
            // Reads the equipment bag: UInt16-counted equipment records keyed by Id, the bag size
            // and expansion id, fusion points, the forge template and its two attribute maps, then
            // the forge refresh state.
            var info = PlayerEquipmentInventoryEntity.CreateForNet();
            int equipmentCount = reader.ReadUInt16();
            for (var i = 0; i < equipmentCount; ++i)
            {
                var playerEquipment = reader.ReadPlayerEquipmentEntity();
                // The key comes from each record's Id, so the writer sends only the values.
                info.Equipments.Add(playerEquipment.Id, playerEquipment);
            }
            info.EquipmentBagCellCount = reader.ReadUInt16();
            info.EquipmentBagExpandId = reader.ReadString();
            info.FusionPoint = reader.ReadUInt32();
            info.ForgeTemplateId = reader.ReadString();
            var forgerRandomAttributesCount = reader.ReadByte();
            for (var i = 0; i < forgerRandomAttributesCount; ++i)
            {
                var attribute = reader.ReadPlayerEquipmentAttribute();
                // Random forge attributes are keyed by their Type and relic attributes by
                // TemplateId, both taken from the record just read.
                info.ForgeRandomAttributes.Add(attribute.Type, attribute);
            }
            var forgerRelicAttributesCount = reader.ReadByte();
            for (var i = 0; i < forgerRelicAttributesCount; ++i)
            {
                var attribute = reader.ReadRelicAttribute();
                info.ForgeRelicAttributes.Add(attribute.TemplateId, attribute);
            }
            info.RefreshForgeTemplateTime = reader.ReadDateTime();
            info.RefreshForgeTemplateCount = reader.ReadByte();

            return info;
        }

        /// <summary>
        /// 写玩家装备信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerEquipmentInventoryEntity entity)
        {
            // The UInt16 count allows at most 65535 pieces of equipment.
            writer.Write((ushort)entity.Equipments.Count);
            foreach (var equipment in entity.Equipments)
            {
                writer.Write(equipment.Value);
            }
            writer.Write(entity.EquipmentBagCellCount);
            writer.Write(entity.EquipmentBagExpandId);
            writer.Write(entity.FusionPoint);
            writer.Write(entity.ForgeTemplateId);
            // The attribute maps are written as values only; ReadPlayerEquipmentInventoryEntity
            // recovers the keys from each attribute.
            writer.Write((byte)entity.ForgeRandomAttributes.Count);
            foreach (var attribute in entity.ForgeRandomAttributes.Values)
            {
                writer.Write(attribute);
            }
            writer.Write((byte)entity.ForgeRelicAttributes.Count);
            foreach (var attribute in entity.ForgeRelicAttributes.Values)
            {
                writer.Write(attribute);
            }
            writer.Write(entity.RefreshForgeTemplateTime);
            writer.Write(entity.RefreshForgeTemplateCount);
        }

        /// <summary>
        /// 读取玩家装备数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerEquipmentEntity ReadPlayerEquipmentEntity(this IByteStreamSerializer reader)
        {
            // Reads one equipment record: fixed fields, then the random, fixed and relic attribute
            // maps and the jewel map. Each map sits behind a one-byte count and is keyed by a
            // field of its element.
            var entity = PlayerEquipmentEntity.CreateForNet();
            entity.Id = reader.ReadGuid();
            entity.TemplateId = reader.ReadString();
            entity.EnhanceLevel = reader.ReadByte();
            entity.IsEquipped = reader.ReadBoolean();
            entity.RelicExp = reader.ReadUInt32();
            entity.ProvideRelicExp = reader.ReadUInt32();
            entity.BaseFightPoint = reader.ReadUInt32();
            entity.EnhanceFightPoint = reader.ReadUInt32();
            var randomAttributesCount = reader.ReadByte();
            for (var i = 0; i < randomAttributesCount; ++i)
            {
                var attribute = reader.ReadPlayerEquipmentAttribute();
                entity.RandomAttributes.Add(attribute.Type, attribute);
            }
            var fixedAttributesCount = reader.ReadByte();
            for (var i = 0; i < fixedAttributesCount; ++i)
            {
                var attribute = reader.ReadPlayerEquipmentAttribute();
                entity.FixedAttributes.Add(attribute.Type, attribute);
            }
            var relicAttributesCount = reader.ReadByte();
            for (var i = 0; i < relicAttributesCount; ++i)
            {
                var attribute = reader.ReadRelicAttribute();
                entity.RelicAttributes.Add(attribute.TemplateId, attribute);
            }
            var jewelListCount = reader.ReadByte();
            for (var i = 0; i < jewelListCount; ++i)
            {
                var jewel = reader.ReadPlayerEquipmentJewelInfo();
                // Jewels are keyed by Position, taken from the jewel just read.
                entity.JewelList.Add(jewel.Position, jewel);
            }
            return entity;
        }

        /// <summary>
        /// 写玩家装备数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerEquipmentEntity entity)
        {
            // A null record is replaced locally by the CreateForNet default, so the reader still
            // finds a full record.
            entity = entity ?? PlayerEquipmentEntity.CreateForNet();
            writer.Write(entity.Id);
            writer.Write(entity.TemplateId);
            writer.Write(entity.EnhanceLevel);
            writer.Write(entity.IsEquipped);
            writer.Write(entity.RelicExp);
            writer.Write(entity.ProvideRelicExp);
            writer.Write(entity.BaseFightPoint);
            writer.Write(entity.EnhanceFightPoint);
            writer.Write((byte)entity.RandomAttributes.Count);
            foreach (var attribute in entity.RandomAttributes.Values)
            {
                writer.Write(attribute);
            }
            writer.Write((byte)entity.FixedAttributes.Count);
            foreach (var attribute in entity.FixedAttributes.Values)
            {
                writer.Write(attribute);
            }
            writer.Write((byte)entity.RelicAttributes.Count);
            foreach (var atrribute in entity.RelicAttributes)
            {
                writer.Write(atrribute.Value);
            }

            // The jewel map is written as its values; each one's Position becomes the key on read.
            writer.Write((byte)entity.JewelList.Count);
            foreach (var jewel in entity.JewelList.Values)
            {
                writer.Write(jewel);
            }
        }

        /// <summary>
        /// 读取玩家装备上镶嵌宝石信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerEquipmentJewelInfo ReadPlayerEquipmentJewelInfo(this IByteStreamSerializer reader)
        {
            // A jewel slot is a byte Position, an open flag and a jewel item id string.
            return new PlayerEquipmentJewelInfo
            {
                Position = reader.ReadByte(),
                IsOpened = reader.ReadBoolean(),
                JewelItemId = reader.ReadString()
            };
        }

        /// <summary>
        /// 写玩家装备上镶嵌宝石信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="jewel"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerEquipmentJewelInfo jewel)
        {
            writer.Write(jewel.Position);
            writer.Write(jewel.IsOpened);
            writer.Write(jewel.JewelItemId);
        }


        /// <summary>
        /// 读取玩家装备属性
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static PlayerEquipmentAttribute ReadPlayerEquipmentAttribute(this IByteStreamSerializer reader)
        {
            var info = new PlayerEquipmentAttribute();
            // Type is one byte; BaseAttributeValue and EnhanceAttributeValue are UInt16 each.
            info.Type = (FightAttributeTypes)reader.ReadByte();
            info.BaseAttributeValue = reader.ReadUInt16();
            info.EnhanceAttributeValue = reader.ReadUInt16();
            return info;
        }

        /// <summary>
        /// 玩家装备属性
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="attribute"></param>
        public static void Write(this IByteStreamSerializer writer, PlayerEquipmentAttribute attribute)
        {
            // ReadPlayerEquipmentAttribute reads Type with ReadByte, so the enum overload used
            // here must emit one byte.
            writer.Write(attribute.Type);
            writer.Write(attribute.BaseAttributeValue);
            writer.Write(attribute.EnhanceAttributeValue);
        }

        /// <summary>
        /// 读取圣物属性
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static RelicAttribute ReadRelicAttribute(this IByteStreamSerializer reader)
        {
            // A relic attribute is a template id, a one-byte Level and a UInt16 value.
            var info = new RelicAttribute();
            info.TemplateId = reader.ReadString();
            info.Level = reader.ReadByte();
            info.AttributeValue = reader.ReadUInt16();
            return info;
        }

        /// <summary>
        /// 写圣物属性
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="attribute"></param>
        public static void Write(this IByteStreamSerializer writer, RelicAttribute attribute)
        {
            writer.Write(attribute.TemplateId);
            writer.Write(attribute.Level);
            writer.Write(attribute.AttributeValue);
        }


        /// <summary>
        /// 读取充值相关信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static RechargeEntity ReadRechargeEntity(this IByteStreamSerializer reader)
        {
            // Recharge data: a UInt32 base amount, byte-counted order details (string id to
            // UInt16), then byte-counted VIP box ids.
            var info = RechargeEntity.CreateForNet();
            info.BaseRealMoneyCount = reader.ReadUInt32();
            var orderDetalisCount = reader.ReadByte();
            for (int i = 0; i < orderDetalisCount; ++i)
            {
                info.OrderDetails.Add(reader.ReadString(), reader.ReadUInt16());
            }
            var buyVipBoxListCount = reader.ReadByte();
            for (int i = 0; i < buyVipBoxListCount; ++i)
            {
                info.BuyVipBoxList.Add(reader.ReadString());
            }
            return info;
        }

        /// <summary>
        /// Writes in ReadRechargeEntity's order; entity is dereferenced directly.
        /// </summary>
        public static void Write(this IByteStreamSerializer writer, RechargeEntity entity)
        {
            writer.Write(entity.BaseRealMoneyCount);
            writer.Write((byte)entity.OrderDetails.Count);
            foreach (var detail in entity.OrderDetails)
            {
                writer.Write(detail.Key);
                writer.Write(detail.Value);
            }
            writer.Write((byte)entity.BuyVipBoxList.Count);
            foreach (var id in entity.BuyVipBoxList)
            {
                writer.Write(id);
            }
        }

        /// <summary>
        /// 读取倒计时礼包后台配置信息
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static public CountdownGiftInfo ReadCountdownGiftInfo(this IByteStreamSerializer reader)
        {
            // Countdown-gift state: the last award time and an Int32-counted list of awarded
            // activity ids.
            var info = new CountdownGiftInfo();
            info.LastAwardTime = reader.ReadDateTime();
            // A negative count skips the loop and leaves the list empty.
            var count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                info.HasAwardedActivityList.Add(reader.ReadInt32());
            }
            return info;
        }

        /// <summary>
        /// 写倒计时礼包后台配置信息
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="info"></param>
        static public void Write(this IByteStreamSerializer writer, CountdownGiftInfo info)
        {
            info = info ?? new CountdownGiftInfo();
            writer.Write(info.LastAwardTime);
            // The count is written as Int32 to match ReadCountdownGiftInfo, unlike the byte counts
            // used elsewhere.
            writer.Write(info.HasAwardedActivityList.Count);
            foreach (var activityId in info.HasAwardedActivityList)
            {
                writer.Write(activityId);
            } 
        }


        /// <summary>
        /// 读取抽蛋数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static GachaEntity ReadGachaEntity(this IByteStreamSerializer reader)
        {
            // Gacha state: the first-rare flag and the last free rare time.
            var info = GachaEntity.CreateForNet();
            info.IsFirstRareGacha = reader.ReadBoolean();
            info.LastFreeRareGachaTime = reader.ReadDateTime();
            return info;
        }

        /// <summary>
        /// 写抽蛋数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, GachaEntity entity)
        {
            entity = entity ?? GachaEntity.CreateForNet();
            writer.Write(entity.IsFirstRareGacha);
            writer.Write(entity.LastFreeRareGachaTime);
        }


        /// <summary>
        /// 读取红包数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static RedEnvelopEntity ReadRedEnvelopEntity(this IByteStreamSerializer reader)
        {
            // Reads into the concrete RedEnvelopEntity; Content and Trigger arrive as Int32 and
            // are cast to their enums.
            var info = RedEnvelopEntity.CreateForNet();
            info.EnvelopeId = reader.ReadGuid();
            info.Content = (RedEnvelopeContentTypes)reader.ReadInt32();
            info.SendCount = reader.ReadInt32();
            info.Trigger = (RedEnvelopeTriggers)reader.ReadInt32();
            info.PlayerName = reader.ReadString();
            info.TemplateId = reader.ReadString();
            return info;
        }

        /// <summary>
        /// 写红包数据
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, IRedEnvelopeEntity entity)
        {
            // Null is replaced by a CreateForNet default through tmpEntity, and entity is then
            // rebound to it; the caller's reference is untouched.
            IRedEnvelopeEntity tmpEntity = entity;
            if (entity == null)
            {
                tmpEntity = RedEnvelopEntity.CreateForNet();
            }
            entity = tmpEntity;
            writer.Write(entity.EnvelopeId);
            // The enums are cast to int explicitly to match the two ReadInt32 calls in
            // ReadRedEnvelopEntity.
            writer.Write((int)entity.Content);
            writer.Write(entity.SendCount);
            writer.Write((int)entity.Trigger);
            writer.Write(entity.PlayerName);
            writer.Write(entity.TemplateId);
        }
            

        /// <summary>
        /// 读取光环战区域
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static WarZoneEntity ReadWarZoneEntity(this IByteStreamSerializer reader)
        {
            // Reads a war zone: an Int32 id, a one-byte owner, a byte-counted map of force to
            // Int32 points, then a byte-counted map of force to a byte-counted buff list.
            var info = WarZoneEntity.CreateForNet();
            info.Id = reader.ReadInt32();
            info.OwnerType = (ForceType)reader.ReadByte();
            var armyPointDictionaryCount = reader.ReadByte();
            for (int i = 0; i < armyPointDictionaryCount; i++)
            {
                info.ArmyPoint.Add((ForceType)reader.ReadByte(), reader.ReadInt32());
            }

            var armyBuffDictionaryCount = reader.ReadByte();
            for (int i = 0; i < armyBuffDictionaryCount; i++)
            {
                var forceType = (ForceType)reader.ReadByte();
                // An empty list is registered under the force first; the indexer then fetches it
                // so buffs can be appended.
                info.ArmyBuffDictionary.Add(forceType, new List<WarBuffInfo>());
                var buffCount = reader.ReadByte();
                for (int j = 0; j < buffCount; j++)
                {
                    // Each buff is a byte BuffType, a byte DaldedorScope and a float percentage,
                    // read in initializer order.
                    info.ArmyBuffDictionary[forceType].Add(new WarBuffInfo
                    {
                        BuffType = (WarBuffType)reader.ReadByte(),
                        DaldedorScope = (DaldedorAttributes)reader.ReadByte(),
                        ChangedPercentValue = reader.ReadFloat()
                    });
                }
            }
            return info;
        }

        /// <summary>
        /// 写光环战区域
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, WarZoneEntity entity)
        {
            // Null is replaced locally by the CreateForNet default.
            entity = entity ?? WarZoneEntity.CreateForNet();
            writer.Write(entity.Id);
            writer.Write((byte)entity.OwnerType);
            writer.Write((byte)entity.ArmyPoint.Count);
            foreach (KeyValuePair<ForceType, int> item in entity.ArmyPoint)
            {
                writer.Write((byte)item.Key);
                writer.Write(item.Value);
            }

            writer.Write((byte)entity.ArmyBuffDictionary.Count);
            foreach (KeyValuePair<ForceType, List<WarBuffInfo>> item in entity.ArmyBuffDictionary)
            {
                writer.Write((byte)item.Key);
                // Each force's buff list gets its own byte count, which limits it to 255 buffs.
                writer.Write((byte)item.Value.Count);
                foreach (WarBuffInfo buffInfo in item.Value)
                {
                    writer.Write((byte)buffInfo.BuffType);
                    writer.Write((byte)buffInfo.DaldedorScope);
                    // ChangedPercentValue must go out as a float for ReadFloat to read it back.
                    writer.Write(buffInfo.ChangedPercentValue);
                }
            }
        }

        /// <summary>
        /// 读取光环战
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static WarEntity ReadWarEntity(this IByteStreamSerializer reader)
        {
            // Reads war state: attacker, four timestamps, state and number, then zone lists per
            // force, vote tallies per zone, and the zones currently fighting as full WarZoneEntity
            // records.
            var info = WarEntity.CreateForNet();
            info.AttackerType = (ForceType)reader.ReadByte();
            info.StartTime = reader.ReadDateTime();
            info.StartVoteTime = reader.ReadDateTime();
            info.StartFightTime = reader.ReadDateTime();
            info.StartCalculateFightTime = reader.ReadDateTime();
            info.WarStateType = (WarStateType)reader.ReadByte();
            info.WarNumber = reader.ReadInt32();
            var warZoneDictionaryCount = reader.ReadByte();
            for (int i = 0; i < warZoneDictionaryCount; i++)
            {
                var forceType = (ForceType)reader.ReadByte();
                // Zone ids per force: a fresh list is registered, then filled through the indexer.
                info.WarZoneDictionary.Add(forceType, new List<int>());
                var zoneCount = reader.ReadByte();
                for (int j = 0; j < zoneCount; j++)
                {
                    info.WarZoneDictionary[forceType].Add(reader.ReadInt32());
                }
            }
            var voteWarZonesCount = reader.ReadByte();
            for (int i = 0; i < voteWarZonesCount; i++)
            {
                var key = reader.ReadInt32();
                // The Int32 key is read first and copied into ZoneId; the red and then blue vote
                // counts follow.
                info.VotingWarZones.Add(key, new WarZoneVoteInfo
                {
                    ZoneId = key,
                    RedArmyVoteCount = reader.ReadInt32(),
                    BlueArmyVoteCount = reader.ReadInt32(),
                });
            }

            var fightWarZonesCount = reader.ReadByte();
            for (int i = 0; i < fightWarZonesCount; i++)
            {
                // Fighting zones reuse ReadWarZoneEntity, so each entry is delimited by its own
                // counts.
                info.FightingWarZones.Add(reader.ReadWarZoneEntity());
            }
            return info;
        }

        /// <summary>
        /// 写光环战
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, WarEntity entity)
        {
            // Null is replaced locally by the CreateForNet default.
            entity = entity ?? WarEntity.CreateForNet();
            writer.Write((byte)entity.AttackerType);
            writer.Write(entity.StartTime);
            writer.Write(entity.StartVoteTime);
            writer.Write(entity.StartFightTime);
            writer.Write(entity.StartCalculateFightTime);
            writer.Write((byte)entity.WarStateType);
            writer.Write(entity.WarNumber);
            // Per-force zone lists go out as a force byte, a zone-count byte, then Int32 ids.
            writer.Write((byte)entity.WarZoneDictionary.Count);
            foreach (KeyValuePair<ForceType, List<int>> item in entity.WarZoneDictionary)
            {
                writer.Write((byte)item.Key);
                writer.Write((byte)item.Value.Count);
                foreach (int zoneId in item.Value)
                {
                    writer.Write(zoneId);
                }
            }

            writer.Write((byte)entity.VotingWarZones.Count);
            foreach (KeyValuePair<int, WarZoneVoteInfo> item in entity.VotingWarZones)
            {
                writer.Write(item.Key);
                writer.Write(item.Value.RedArmyVoteCount);
                writer.Write(item.Value.BlueArmyVoteCount);
            }

            // Each fighting zone goes through Write(WarZoneEntity), which also substitutes a
            // default for a null zone.
            writer.Write((byte)entity.FightingWarZones.Count);
            foreach (WarZoneEntity zone in entity.FightingWarZones)
            {
                writer.Write(zone);
            }
        }

        /// <summary>
        /// 读取战士
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static WarriorEntity ReadWarriorEntity(this IByteStreamSerializer reader)
        {
            // Reads warrior state: remaining fights and recovery times, force, war points, a
            // byte-counted vote history of Int32 values, then a map from zone id to a map of award
            // conditions.
            var info = WarriorEntity.CreateForNet();
            info.RemainFightWithEnemyCount = reader.ReadByte();
            info.LastRecoverFightWithEnemyTime = reader.ReadDateTime();
            info.RemainFightWithMonsterCount = reader.ReadByte();
            info.LastRecoverFightWithMonsterTime = reader.ReadDateTime();
            info.ForceType = (ForceType)reader.ReadByte();
            info.WarPoint = reader.ReadInt32();
            var voteHistoryCount = reader.ReadByte();
            for (int i = 0; i < voteHistoryCount; i++)
            {
                info.VoteHistory.Add(reader.ReadInt32());
            }

            var fightAwardDictionaryCount = reader.ReadByte();
            for (int i = 0; i < fightAwardDictionaryCount; i++)
            {
                var zoneId = reader.ReadInt32();
                // A new inner map is registered for the zone, then filled through the indexer with
                // byte-keyed Int32 entries.
                info.FightAwardConditions.Add(zoneId, new Dictionary<FightAwardConditionType, int>());
                var conditonCount = reader.ReadByte();
                for (int j = 0; j < conditonCount; j++)
                {
                    info.FightAwardConditions[zoneId].Add((FightAwardConditionType)reader.ReadByte(), reader.ReadInt32());
                }
            }
            return info;
        }

        /// <summary>
        /// 写战士
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, WarriorEntity entity)
        {
            // Null is replaced locally by the CreateForNet default.
            entity = entity ?? WarriorEntity.CreateForNet();
            writer.Write(entity.RemainFightWithEnemyCount);
            writer.Write(entity.LastRecoverFightWithEnemyTime);
            writer.Write(entity.RemainFightWithMonsterCount);
            writer.Write(entity.LastRecoverFightWithMonsterTime);
            writer.Write((byte)entity.ForceType);
            writer.Write(entity.WarPoint);
            writer.Write((byte)entity.VoteHistory.Count);
            foreach (int history in entity.VoteHistory)
            {
                writer.Write(history);
            }

            writer.Write((byte)entity.FightAwardConditions.Count);
            foreach (KeyValuePair<int, Dictionary<FightAwardConditionType, int>> item in entity.FightAwardConditions)
            {
                writer.Write(item.Key);
                // Each zone's inner map gets its own byte count.
                writer.Write((byte)item.Value.Count);
                foreach (KeyValuePair<FightAwardConditionType, int> condition in item.Value)
                {  
                    writer.Write((byte)condition.Key);
                    writer.Write(condition.Value);
                }
            }
        }


        /// <summary>
        /// 读取光环战怪
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static WarMonsterEntity ReadWarMonsterEntity(this IByteStreamSerializer reader)
        {
            // Reads a war monster: id, template, zone, UInt64 HP, byte-counted events, a
            // byte-counted damage map keyed by player Guid, then the find time and two help flags.
            var info = WarMonsterEntity.CreateForNet();
            info.Id = reader.ReadGuid();
            info.TemplateId = reader.ReadString();
            info.FindZoneId = reader.ReadInt32();
            info.HP = reader.ReadUInt64();
            var monsterEventsCount = reader.ReadByte();
            for (int i = 0; i < monsterEventsCount; i++)
            {
                // Event fields are read in initializer order: byte type, trigger Guid, name, time
                // and a data string.
                var eventInfo = new WarMonsterEventInfo()
                {
                    EventType = (WarMonsterEventType)reader.ReadByte(),
                    Trigger = reader.ReadGuid(),
                    TriggerName = reader.ReadString(),
                    TriggerTime = reader.ReadDateTime(),
                    Data = reader.ReadString()
                };
                info.MonsterEvents.Add(eventInfo);
            }

            var damageListCount = reader.ReadByte();
            for (int i = 0; i < damageListCount; i++)
            {
                // Damage entries are a Guid, then an Int32 amount.
                info.DamageList.Add(reader.ReadGuid(), reader.ReadInt32());
            }
            info.FindMonsterTime = reader.ReadDateTime();
            info.HasAskForceForHelp = reader.ReadBoolean();
            info.HasAskGuildForHelp = reader.ReadBoolean();
            return info;
        }

        /// <summary>
        /// 写光环战怪
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, WarMonsterEntity entity)
        {
            // Null is replaced locally by the CreateForNet default.
            entity = entity ?? WarMonsterEntity.CreateForNet();
            writer.Write(entity.Id);
            writer.Write(entity.TemplateId);
            writer.Write(entity.FindZoneId);
            writer.Write(entity.HP);
            writer.Write((byte)entity.MonsterEvents.Count);
            foreach (WarMonsterEventInfo eventInfo in entity.MonsterEvents)
            {
                writer.Write((byte)eventInfo.EventType);
                writer.Write(eventInfo.Trigger);
                writer.Write(eventInfo.TriggerName);
                writer.Write(eventInfo.TriggerTime);
                writer.Write(eventInfo.Data);
            }

            writer.Write((byte)entity.DamageList.Count);
            foreach (KeyValuePair<Guid, int> item in entity.DamageList)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            writer.Write(entity.FindMonsterTime);
            writer.Write(entity.HasAskForceForHelp);
            writer.Write(entity.HasAskGuildForHelp);
        }

        /// <summary>
        /// 读取战斗历史
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static WarHistoryEntity ReadWarHistoryEntity(this IByteStreamSerializer reader)
        {
            // War history uses a UInt16 count, so up to 65535 events. Each event has a byte type,
            // a trigger name, a byte force, a time and a data string.
            var info = WarHistoryEntity.CreateForNet();
            var historyCount = reader.ReadUInt16();
            for (int i = 0; i < historyCount; i++)
            {
                var warEvent = new WarEventInfo
                {
                    EventType = (WarEventType)reader.ReadByte(),
                    TriggerName = reader.ReadString(),
                    TriggerForceType = (ForceType)reader.ReadByte(),
                    TriggerTime = reader.ReadDateTime(),
                    Data = reader.ReadString()
                };
                info.WarEvents.Add(warEvent);
            }
            return info;
        }

        /// <summary>
        /// 写光环战历史
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="entity"></param>
        public static void Write(this IByteStreamSerializer writer, WarHistoryEntity entity)
        {
            entity = entity ?? WarHistoryEntity.CreateForNet();
            // The count is sent as ushort to match ReadWarHistoryEntity.
            writer.Write((ushort)entity.WarEvents.Count);
            foreach (WarEventInfo warEvent in entity.WarEvents)
            {
                writer.Write((byte)warEvent.EventType);
                writer.Write(warEvent.TriggerName);
                writer.Write((byte)warEvent.TriggerForceType);
                writer.Write(warEvent.TriggerTime);
                writer.Write(warEvent.Data);
            }
        }
    }
}
