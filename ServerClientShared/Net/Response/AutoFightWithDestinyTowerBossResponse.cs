/*
 * Response body for an automatic tower run over layers from StartLayer inclusive to EndLayer
 * exclusive. After the two bounds come one item block per layer (layer byte, Int32 count,
 * strings), then one record per layer (layer byte, record). The number of blocks comes from the
 * bounds, not from the dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
	[ResponseBodyFor(CommandCodes.CAutoFightWithDestinyTowerBoss)]
	public class AutoFightWithDestinyTowerBossResponse : ResponseBodyBase
	{

        private Dictionary<byte, List<string>> _items;
		private Dictionary<byte, Record> _fightRecords;
		private byte _startLayer;
		private byte _endLayer;
		public AutoFightWithDestinyTowerBossResponse()
		{
			this.Items = new Dictionary<byte, List<string>>();
			this.FightRecords = new Dictionary<byte, Record>();
		}
		public Dictionary<byte, List<string>> Items
		{
			get
			{
				return _items;
			}
			set
			{
				_items = value;
			}
		}
		public Dictionary<byte, Record> FightRecords
		{
			get { return _fightRecords; }
			set { _fightRecords = value; }
		}
		public byte StartLayer
		{
			get { return _startLayer; }
			set { _startLayer = value; }
		}
		public byte EndLayer
		{
			get { return _endLayer; }
			set { _endLayer = value; }
		}

		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.StartLayer = reader.ReadByte();
			this.EndLayer = reader.ReadByte();

			// With StartLayer 3 and EndLayer 5, two blocks are read. The key is the layer byte
			// from the stream, and a repeated layer makes Dictionary.Add throw.
			for (byte i = this.StartLayer; i < this.EndLayer; i++)
			{
				var lay = reader.ReadByte();
                this.Items.Add(lay, new List<string>());
				var count = reader.ReadInt32();
				for (int j = 0; j < count; j++)
                    this.Items[lay].Add(reader.ReadString());
			}

			for (byte i = this.StartLayer; i < this.EndLayer; i++)
                this.FightRecords.Add(reader.ReadByte(), PacketUnity.ReadRecord(reader));
		}

		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.StartLayer);
			writer.Write(this.EndLayer);
			for (byte i = this.StartLayer; i < this.EndLayer; i++)
			{
				writer.Write(i);
                // A layer with no item entry is added to Items as an empty list and sent with
                // count 0.
                if(!this.Items.ContainsKey(i))
                    this.Items.Add(i, new List<string>());
				writer.Write(this.Items[i].Count);
				foreach (var f in this.Items[i])
					writer.Write(f);
			}
			for (byte i = this.StartLayer; i < this.EndLayer; i++)
			{
				writer.Write(i);
				// Every layer in the range must have a FightRecords key, or the indexer throws;
				// only a null value is replaced by an empty Record.
				var f = this.FightRecords[i] ?? new Record();
				PacketUnity.Write(writer, f);
			}
		}
	}
}
