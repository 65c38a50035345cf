/*
 * Response body shared by CBuyShopItems and CBuyAllShopItems: real and game money, a byte-counted
 * list of template-id/count shop items, a byte-counted list of equipment entities, a refresh flag,
 * and a shop entity that is present only when the flag is true. Both methods walk these parts in
 * the same order, and PacketUnity helpers handle the nested entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CBuyShopItems, CommandCodes.CBuyAllShopItems)]
    public class BuyItemsResponse : ResponseBodyBase
    {
        private uint _realMoney;
        private ulong _gameMoney;
        private List<TemplateWithCount> _shopItems;
        private List<PlayerEquipmentEntity> _playerEquipments;
        private bool _isRefreshedShop;
        private ShopEntity _shopEntity;

        /// <summary>
        /// Creates both lists so UnpackResponseBody can append to them; ShopEntity stays null
        /// unless a refreshed shop is read or assigned.
        /// </summary>
        public BuyItemsResponse()
        {
            ShopItems = new List<TemplateWithCount>();
            PlayerEquipments = new List<PlayerEquipmentEntity>();
        }

        public uint RealMoney
        {
            get { return _realMoney; }
            set { _realMoney = value; }
        }
        public ulong GameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }
        public List<TemplateWithCount> ShopItems
        {
            get { return _shopItems; }
            set { _shopItems = value; }
        }
        public List<PlayerEquipmentEntity> PlayerEquipments
        {
            get { return _playerEquipments; }
            set { _playerEquipments = value; }
        }
        public bool IsRefreshedShop
        {
            get { return _isRefreshedShop; }
            set { _isRefreshedShop = value; }
        }
        public ShopEntity ShopEntity
        {
            get { return _shopEntity; }
            set { _shopEntity = value; }
        }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.RealMoney = reader.ReadUInt32();
            this.GameMoney = reader.ReadUInt64();
            // Each item is a string id followed by a byte count, and at most 255 items fit the
            // one-byte count.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
                this.ShopItems.Add(new TemplateWithCount()
                {
                    TemplateId = reader.ReadString(),
                    Count = reader.ReadByte(),
                });

            count = reader.ReadByte();
            for (int i = 0; i < count; i++)
                this.PlayerEquipments.Add(PacketUnity.ReadPlayerEquipmentEntity(reader));
            this.IsRefreshedShop = reader.ReadBoolean();
            // ShopEntity is read only when the flag is true; otherwise it keeps its previous
            // value, which is null on a new instance.
            if (this.IsRefreshedShop)
                this.ShopEntity = PacketUnity.ReadShopEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.RealMoney);
            writer.Write(this.GameMoney);
            writer.Write((byte)this.ShopItems.Count);
            foreach (var e in this.ShopItems)
            {
                writer.Write(e.TemplateId);
                writer.Write((byte)e.Count);
            }

            // Counts are cast to byte, so each list must hold at most 255 entries and each item
            // count must be at most 255 for the reader to see the same values.
            writer.Write((byte)this.PlayerEquipments.Count);
            foreach (var e in this.PlayerEquipments)
                PacketUnity.Write(writer, e);
            writer.Write(this.IsRefreshedShop);
            if (this.IsRefreshedShop)
                PacketUnity.Write(writer, this.ShopEntity);
        }
    }
}
