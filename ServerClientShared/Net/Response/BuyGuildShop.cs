/*
 * Response body for CBuyGuildShop carrying UseContribution, Contribution and a byte-counted list
 * of daldedor entities; PacketUnity helpers read and write the entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
	[ResponseBodyFor(CommandCodes.CBuyGuildShop)]
	public class BuyGuildShop : ResponseBodyBase
	{
		private List<DaldedorEntity> _addDaldedors;
		private ulong _useContribution;
		private ulong _contribution;
		/// <summary>
		/// Leaves AddDaldedors null; unpack and pack both create the list when it is missing.
		/// </summary>
		public BuyGuildShop()
		{
		}
		public List<DaldedorEntity> AddDaldedors
		{
			get { return _addDaldedors; }
			set { _addDaldedors = value; }
		}
		public ulong UseContribution
		{
			get { return _useContribution; }
			set { _useContribution = value; }
		}
		public ulong Contribution
		{
			get { return _contribution; }
			set { _contribution = value; }
		}
		/// <summary>
		/// Both contribution values precede the daldedor list.
		/// </summary>
		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.UseContribution=reader.ReadUInt64();
			this.Contribution=reader.ReadUInt64();
			// Reuses an existing list, so unpacking into an instance that already holds daldedors
			// appends to them.
			this.AddDaldedors = this.AddDaldedors ?? new List<DaldedorEntity>();
			byte count =reader.ReadByte();
			for (int i = 0; i < count; i++)
				this.AddDaldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
		}
		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.UseContribution);
			writer.Write(this.Contribution);
			// A null list is sent as zero daldedors and is replaced by an empty list.
			this.AddDaldedors=this.AddDaldedors ?? new List<DaldedorEntity>();
			// The count is cast to byte, so the list must hold at most 255 entries to be read back
			// in full.
			writer.Write((byte)this.AddDaldedors.Count);
			foreach(var p in this.AddDaldedors)
				PacketUnity.Write(writer,p);
		}
	}
}
