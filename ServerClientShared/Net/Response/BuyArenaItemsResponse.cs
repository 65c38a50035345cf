/*
 * Response body for CBuyArenaShopItems with an honor value, a list of template-id/count items and
 * a list of daldedor entities. The constructor creates both lists and UnpackResponseBody fills
 * them. Entities go through PacketUnity, while items are written inline as a string id and a byte
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CBuyArenaShopItems)]
    public class BuyArenaItemsResponse : ResponseBodyBase
    {
       private uint _honor;
        private List<TemplateWithCount> _shopItems;
		private List<DaldedorEntity> _daldedors;
		public BuyArenaItemsResponse()
		{
			this.ShopItems = new List<TemplateWithCount>();
			this.Daldedors = new List<DaldedorEntity>();
		}
		public uint Honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		public List<TemplateWithCount> ShopItems
		{
			get { return _shopItems; }
			set { _shopItems = value; }
		}
		public List<DaldedorEntity> Daldedors
		{
			get
			{
				return _daldedors;
			}
			set
			{
				_daldedors = value;
			}
		}
		/// <summary>
		/// Honor comes first, then two byte-counted lists: shop items and daldedors.
		/// </summary>
		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.Honor = reader.ReadUInt32();
			// Each list count is one byte, so a list holds at most 255 entries; the same local is
			// reused for the second count.
			byte count = reader.ReadByte();
			for (int i = 0; i < count; i++)
				this.ShopItems.Add(new TemplateWithCount()
				{
					TemplateId = reader.ReadString(),
					Count = reader.ReadByte(),
				});
			count = reader.ReadByte();
			for (int i = 0; i < count; i++)
				this.Daldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
		}
		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.Honor);
			// Counts are cast to byte, so each list and each item count must stay at or below 255
			// to be read back unchanged.
			writer.Write((byte)this.ShopItems.Count);
			foreach (var e in this.ShopItems)
			{ 
				writer.Write(e.TemplateId);
				writer.Write((byte)e.Count);
			}
			writer.Write((byte)this.Daldedors.Count);
			foreach(var f in this.Daldedors)
				PacketUnity.Write(writer,f);
		}
    }
}
