/*
 * Request bodies that carry ulong identifiers, each class tied to one or more command codes by the
 * RequestBodyFor attribute. In every class, PackBody and UnpackBody must write and read the fields
 * in the same order. The list form is a byte count followed by that many ulongs. The two scalar
 * forms are a single ulong each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
	[RequestBodyFor(CommandCodes.CDeleteMail)]
	public class SimpleUlongIdListRequest : PacketBodyBase
	{
		private System.Collections.Generic.List<ulong> _ids;
		/// <summary>
		/// Starts with an empty list so UnpackBody can append without a null check.
		/// </summary>
		public SimpleUlongIdListRequest()
		{
			this.Ids = new List<ulong>();
		}
		public System.Collections.Generic.List<ulong> Ids
		{
			get { return _ids; }
			set { _ids = value; }
		}
		protected override void UnpackBody(IByteStreamSerializer reader)
		{
			// The count is one byte, so a received list holds 0 to 255 ids, and they are appended
			// after whatever Ids already holds.
			byte c = reader.ReadByte();
			for (int i = 0; i < c; i++)
				this.Ids.Add(reader.ReadUInt64());
		}
		protected override void PackBody(IByteStreamSerializer writer)
		{
			// The count is a single byte, so more than 255 ids cannot be announced and are refused.
			if (this.Ids.Count > byte.MaxValue)
				throw new InvalidOperationException("At most 255 ids can be packed in one request.");
			writer.Write((byte)this.Ids.Count);
			foreach (var id in this.Ids)
				writer.Write(id);
		}
	}

	/// <summary>
	/// Five commands share this one body layout, and each sends only the single Id.
	/// </summary>
	[RequestBodyFor(CommandCodes.CReadMail)]
	[RequestBodyFor(CommandCodes.CGetMailAttachments)]
	[RequestBodyFor(CommandCodes.CCancelRoom)]
	[RequestBodyFor(CommandCodes.CEnterRoom)]
	[RequestBodyFor(CommandCodes.CSearchGuild)]
	public class SimpleUlongIdRequest : PacketBodyBase
	{
		private ulong _id;
		public SimpleUlongIdRequest()
		{
		}
		public ulong Id
		{
			get { return _id; }
			set { _id = value; }
		}
		protected override void UnpackBody(IByteStreamSerializer reader)
		{
			this.Id = reader.ReadUInt64();
		}
		protected override void PackBody(IByteStreamSerializer writer)
		{
			writer.Write(this.Id);
		}
	}
	[RequestBodyFor(CommandCodes.CQueryGenerateRoom)]
	public class SimpleUlongRequest : PacketBodyBase
	{
		private ulong _roomId;
		public SimpleUlongRequest()
		{

		}
		public ulong RoomId
		{
			get { return _roomId; }
			set { _roomId = value; }
		}
		protected override void UnpackBody(IByteStreamSerializer reader)
		{
			this.RoomId = reader.ReadUInt64();
		}
		protected override void PackBody(IByteStreamSerializer writer)
		{
			writer.Write(this.RoomId);
		}
	}
}
