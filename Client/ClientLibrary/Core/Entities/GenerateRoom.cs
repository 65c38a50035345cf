/*
 * Models one breeding room on the client. ClientCreate builds it when the current player opens a
 * room locally, with RoomId 0 and no entries. FromServer builds it from the room info, the creator
 * and their daldedor, other players' requested daldedors and the ids of the current player's own
 * entries. Add and remove calls check the caller against the current player and the creator,
 * report failures as a GameErrorCode, and change only the local collections. Capacity is the sum
 * of both collections against CoreSetting.AskDaldedorsInGenerateRoomCount. Many members read
 * ClientApplication.Instance.CurrentPlayer, so it must be set first.
 */
using System.Collections.Generic;
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// Holds a breeding room: the creator's daldedor, one daldedor per other asking player, and the
    /// current player's own offered daldedors.
    /// </summary>
    public class GenerateRoom : IGenerateRoomEntity
    {
        /// <summary>
        /// Backing room info behind Id and Title. Both factories set it; ClientCreate sets it with
        /// RoomId 0.
        /// </summary>
        Entity.GenerateRoomInfoEntity _generateRoomInfoEntity;

        private IBasePlayerEntity _createPlayer;

        private Daldedor _createDaldedor;

        /// <summary>
        /// One daldedor per requesting player, keyed by player object. Lookups by id scan the keys.
        /// The dictionary is null after ClientCreate and empty or filled after FromServer.
        /// </summary>
        private Dictionary<IBasePlayerEntity, Daldedor> _othersAskedDaldedors;

        /// <summary>
        /// Null after ClientCreate until the first AddRequestDaldedor, and an empty or filled list
        /// after FromServer.
        /// </summary>
        private List<Daldedor> _selfDaldedors;

        private GenerateRoom() { }

        public bool IsClientEntity
        {
            get { return true; }
        }
        /// <summary>
        /// A locally created room has an entity with RoomId 0; it reads the player's
        /// GenerateRoomId instead.
        /// </summary>
        public ulong RoomId
        {
            get
            {
                // The null check must come before Id, because Id dereferences the entity and would
                // throw on null.
                if (_generateRoomInfoEntity != null && Id != 0)
                    return Id;
                return ClientApplication.Instance.CurrentPlayer.GenerateRoomId;
            }
        }

        public ulong Id
        {
            get { return _generateRoomInfoEntity.RoomId; }
            set { _generateRoomInfoEntity.RoomId = value; }
        }
        public string Title
        {
            get { return _generateRoomInfoEntity.Title; }
            set { _generateRoomInfoEntity.Title = value; }
        }

        /// <summary>
        /// 房间是否还能继续加人
        /// </summary>
        public bool HasEmptyPosition()
        {
            // Counts both other players' and own daldedors, so the limit covers everything placed
            // in the room.
            return GetRightDaldedorNum() < CoreSetting.AskDaldedorsInGenerateRoomCount;
        }

        /// <summary>
        /// 获取当前房间里面的总人数数
        /// </summary>
        public long GetRightDaldedorNum()
        {
            // Null collections count as zero. Example: two other players and one own daldedor give
            // 3, and HasEmptyPosition stays true only while 3 is below the configured count.
            int count = 0;
            if (OthersAskedDaldedors != null && OthersAskedDaldedors.Count > 0)
            {
                count += OthersAskedDaldedors.Count;
            }
            if (SelfDaldedors != null && SelfDaldedors.Count > 0)
            {
                count += SelfDaldedors.Count;
            }

            return count;
        }

        /// <summary>
        /// 是否是创建者
        /// </summary>
        public bool IsCreator(Guid playerId)
        {
            // Reads CreatePlayer.Id, so CreatePlayer must have been set by a factory or this
            // throws.
            return playerId == CreatePlayer.Id;
        }

        /// <summary>
        /// 向房间移除宝可梦
        /// </summary>
        public GameErrorCode RemoveRequestDaldedor(Guid playerId, Guid daldedorId)
        {
            IBasePlayerEntity player;
            // The current player is not stored in OthersAskedDaldedors, so it is resolved from the
            // application instead.
            if (playerId == ClientApplication.Instance.CurrentPlayer.Id)
            {
                player = ClientApplication.Instance.CurrentPlayer;
            }
            else
            {
                player = GetIBasePlayerEntityFromOthersAskedDaldedorsById(playerId);
            }

            // Searches own daldedors first, then others'; the first id match wins.
            Daldedor daldedor = GetDaldedorFromSelfDaldedorsAndOthersAskedDaldedorsById(daldedorId);


            // The player is checked first, so an unknown player gets NotRoomAttendent even when
            // the daldedor id is also unknown.
            if (player == null)
                return GameErrorCode.NotRoomAttendent;
            if (daldedor == null)
                return GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom;

            // The creator's and the current player's removals touch SelfDaldedors; any other player
            // must own exactly the daldedor stored under their key.
            if (IsCreator(player.Id) || playerId == ClientApplication.Instance.CurrentPlayer.Id)
            {
                if (SelfDaldedors == null)
                    return GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom;
                if (!SelfDaldedors.Contains(daldedor))
                    return GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom;

                // Contains was checked above, and the creator's add path rejects duplicates, so
                // this removes the single matching entry.
                SelfDaldedors.Remove(daldedor);
                DebugLog.LogDebug(string.Format("[Debug] 执行SelfDaldedors.Remove {0}后SelfDaldedors.Count={1}", daldedor.Temeplate.Name, SelfDaldedors.Count));
            }
            else
            {
                if (OthersAskedDaldedors == null)
                    return GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom;
                if (!OthersAskedDaldedors.ContainsKey(player))
                    return GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom;
                // Reference comparison: the stored daldedor must be the very instance found by id,
                // not just an equal one.
                if (OthersAskedDaldedors[player] != daldedor)
                    return GameErrorCode.YouNotHaveAddThisDaldedorInGenerateRoom;

                // Removing the key drops the player's whole entry, because each other player is
                // stored with exactly one daldedor.
                OthersAskedDaldedors.Remove(player);
                DebugLog.LogDebug(string.Format("[Debug] 执行OthersAskedDaldedors.Remove {0}后OthersAskedDaldedors.Count={1}", daldedor.Temeplate.Name, OthersAskedDaldedors.Count));
            }

            return GameErrorCode.Ok;
        }

        private IBasePlayerEntity GetIBasePlayerEntityFromOthersAskedDaldedorsById(Guid playerId)
        {
            // Returns the first key whose Id equals playerId, or null when the dictionary is null,
            // empty or has no such player.
            if (OthersAskedDaldedors != null && OthersAskedDaldedors.Count > 0)
            {
                foreach (KeyValuePair<IBasePlayerEntity, Daldedor> othersAskedPoke in OthersAskedDaldedors)
                {
                    if (playerId == othersAskedPoke.Key.Id)
                        return othersAskedPoke.Key;
                }
            }
            return null;
        }

        private Daldedor GetDaldedorFromSelfDaldedorsAndOthersAskedDaldedorsById(Guid daldedorId)
        {
            // Own daldedors are searched before others', so an id present in both resolves to the
            // own entry.
            if (SelfDaldedors != null && SelfDaldedors.Count > 0)
            {
                foreach (var poke in SelfDaldedors)
                {
                    if (daldedorId == poke.Id)
                    {
                        DebugLog.LogDebug("[Debug] RemoveRequestDaldedor - return Daldedor from SelfDaldedors");
                        return poke;
                    }
                }
            }

            if (OthersAskedDaldedors != null && OthersAskedDaldedors.Count > 0)
            {
                foreach (KeyValuePair<IBasePlayerEntity, Daldedor> othersAskedPoke in OthersAskedDaldedors)
                {
                    if (daldedorId == othersAskedPoke.Value.Id)
                    {
                        DebugLog.LogDebug("[Debug] RemoveRequestDaldedor - return Daldedor from OthersAskedDaldedors");
                        return othersAskedPoke.Value;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// 向房间加入宝可梦
        /// </summary>
        public GameErrorCode AddRequestDaldedor(Guid playerId, Guid daldedorId)
        {
            // Only the current player can add. Any other id returns NotRoomAttendent and leaves
            // the room unchanged.
            if (playerId != ClientApplication.Instance.CurrentPlayer.Id)
                return GameErrorCode.NotRoomAttendent;

            // Resolved against the current player's inventory, so the stored entry is that
            // inventory's own instance and not a copy built from server data.
            Daldedor daldedor = GetDaldedorFromDaldedorInventoryById(daldedorId);

            // Example: a creator who adds A then B holds [A, B], and adding A again returns
            // YouHaveAddThisDaldedorInGenerateRoom. A non-creator who adds A then B holds only
            // [B]. A null list, as left by ClientCreate, is created on the first add.
            if (IsCreator(playerId))
            {
                if (SelfDaldedors != null)
                {
                    if (SelfDaldedors.Contains(daldedor))
                        return GameErrorCode.YouHaveAddThisDaldedorInGenerateRoom;
                }
                else
                {
                    SelfDaldedors = new List<Daldedor>();
                }
                SelfDaldedors.Add(daldedor);
            }
            else
            {
                // A non-creator replaces the whole list, so they hold at most one daldedor in the
                // room.
                SelfDaldedors = new List<Daldedor>() { daldedor };
            }
            return GameErrorCode.Ok;
        }

        private Daldedor GetDaldedorFromDaldedorInventoryById(Guid daldedorId)
        {
            // Returns null when the inventory dictionary is null, empty or lacks the id.
            if (ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors != null && ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Count > 0)
            {
                if (ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.ContainsKey(daldedorId))
                    return ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors[daldedorId];
            }
            return null;
        }

        /// <summary>
        /// 判断传入的sex是否与发布者的性别不同
        /// </summary>
        public bool IsDifferentSex(bool sex)
        {
            // Throws if CreateDaldedor is null.
            return CreateDaldedor.IsMale != sex;
        }

        /// <summary>
        /// 创建房间的好友
        /// </summary>
        public IBasePlayerEntity CreatePlayer
        {
            get { return _createPlayer; }
            private set { _createPlayer = value; }
        }

        /// <summary>
        /// 创建房间的那条宝可梦数据
        /// </summary>
        public Daldedor CreateDaldedor
        {
            get { return _createDaldedor; }
            private set { _createDaldedor = value; }
        }

        /// <summary>
        /// 其他人的宝可梦数据
        /// </summary>
        public Dictionary<IBasePlayerEntity, Daldedor> OthersAskedDaldedors
        {
            get { return _othersAskedDaldedors; }
            private set { _othersAskedDaldedors = value; }
        }

        /// <summary>
        /// 自己的宝可梦数据
        /// </summary>
        public List<Daldedor> SelfDaldedors
        {
            get { return _selfDaldedors; }
            set { _selfDaldedors = value; }
        }

        /// <summary>
        /// 从服务器发送客户端
        /// </summary>
        public static GenerateRoom FromServer(Entity.GenerateRoomInfoEntity generateRoomInfoEntity, Entity.BasePlayerEntity createPlayer, Entity.DaldedorEntity createDaldedor, Dictionary<Entity.BasePlayerEntity, Entity.DaldedorEntity> pRequestPlayerWithDaldedors, List<Guid> pSelfRequestDaldedorIds)
        {
            // The room info entity is kept as given, and RoomId and Title read from it.
            var generateRoom = new GenerateRoom
            {
                _generateRoomInfoEntity = generateRoomInfoEntity
            };

            // For the current player's own room, the creator and daldedor are taken from the live
            // inventory so both sides share instances; the indexer throws if the id is missing.
            if (createPlayer.Id == ClientApplication.Instance.CurrentPlayer.Id)
            {
                generateRoom.CreatePlayer = ClientApplication.Instance.CurrentPlayer;
                generateRoom.CreateDaldedor = ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors[createDaldedor.Id];
            }
            else
            {
                generateRoom.CreatePlayer = BasePlayer.FromServer(createPlayer);
                generateRoom.CreateDaldedor = Daldedor.FromServer(createDaldedor);
            }

            generateRoom.OthersAskedDaldedors = new Dictionary<IBasePlayerEntity, Daldedor>();
            // A null or empty request map still leaves an empty dictionary rather than null, so
            // the remove checks see Count 0.
            if (pRequestPlayerWithDaldedors != null && pRequestPlayerWithDaldedors.Count > 0)
            {
                foreach (var requestPlayerWithPoke in pRequestPlayerWithDaldedors)
                {
                    // Each requesting player and daldedor becomes a new client object.
                    // Dictionary.Add throws if two keys compare equal under the key type's
                    // equality.
                    generateRoom.OthersAskedDaldedors.Add(BasePlayer.FromServer(requestPlayerWithPoke.Key), Daldedor.FromServer(requestPlayerWithPoke.Value));
                }
            }

            generateRoom.SelfDaldedors = new List<Daldedor>();
            if (pSelfRequestDaldedorIds != null && pSelfRequestDaldedorIds.Count > 0)
            {
                foreach (var selfPlayerId in pSelfRequestDaldedorIds)
                {
                    // Own entries are looked up by id in the current player's inventory, so they
                    // share instances with it. The indexer throws KeyNotFoundException for an id
                    // not held there.
                    generateRoom.SelfDaldedors.Add(ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors[selfPlayerId]);
                }
            }
            return generateRoom;
        }

        /// <summary>
        /// 创建房间时在本地创建的房间
        /// </summary>
        public static GenerateRoom ClientCreate(IBasePlayerEntity pBasePlayerEntity, Daldedor pDaldedor,string ptitle)
        {
            // RoomId 0 makes RoomId fall back to the player's GenerateRoomId. IsMale is read from
            // pDaldedor, so a null pDaldedor throws here. Both collections start null and are
            // filled by AddRequestDaldedor.
            var generateRoom = new GenerateRoom
            {
                _generateRoomInfoEntity = new Entity.GenerateRoomInfoEntity
                {
                    RoomId = 0,
                    CreateBasePlayerEntity = null,
                    IsMale = pDaldedor.IsMale,
                    Title = ptitle,
                },
                CreatePlayer = pBasePlayerEntity,
                CreateDaldedor = pDaldedor,
                OthersAskedDaldedors = null,
                SelfDaldedors = null
            };

            return generateRoom;
        }
    }
}
