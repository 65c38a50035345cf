/*
 * Response body for CAttackMonster: war point, recovery time, monster entity, fight record, then a
 * byte-counted list of award template ids and counts. Pack and unpack mirror each other field by
 * field, and PacketUnity handles the nested entity and the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
	[ResponseBodyFor(CommandCodes.CAttackMonster)]
	public class AttackWarMonsterResponse : ResponseBodyBase
	{
		private int _warPoint;
		private DateTime _lastRecoverFightWithMonsterTime;
		private WarMonsterEntity _monsterEntity;
		private Record _fightRecord;
		private List<TemplateWithCount> _awards;
		/// <summary>
		/// Creates the record and the award list up front, so unpacking can append awards and
		/// packing meets no null list unless one is assigned later.
		/// </summary>
		public AttackWarMonsterResponse()
		{
			this.FightRecord = new Record();
			this.Awards = new List<TemplateWithCount>();
		}
		public int WarPoint
		{
			get { return _warPoint; }
			set { _warPoint = value; }
		}
		public System.DateTime LastRecoverFightWithMonsterTime
		{
			get { return _lastRecoverFightWithMonsterTime; }
			set { _lastRecoverFightWithMonsterTime = value; }
		}
		public WarMonsterEntity MonsterEntity
		{
			get { return _monsterEntity; }
			set { _monsterEntity = value; }
		}
		public Record FightRecord
		{
			get { return _fightRecord; }
			set { _fightRecord = value; }
		}
		public List<TemplateWithCount> Awards
		{
			get
			{
				return _awards;
			}
			set
			{
				_awards = value;
			}
		}

		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.WarPoint = reader.ReadInt32();
			this.LastRecoverFightWithMonsterTime = reader.ReadDateTime();
			this.MonsterEntity = PacketUnity.ReadWarMonsterEntity(reader);
			this.FightRecord = PacketUnity.ReadRecord(reader);
			// Awards arrive as a byte count, then for each award a string template id and a byte
			// count; they are appended after any existing entries.
			byte count = reader.ReadByte();
			for (int i = 0; i < count; i++)
				this.Awards.Add(new TemplateWithCount()
				{
					TemplateId = reader.ReadString(),
					Count = reader.ReadByte(),
				});
		}

		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.WarPoint);
			writer.Write(this.LastRecoverFightWithMonsterTime);
			PacketUnity.Write(writer, this.MonsterEntity);
			PacketUnity.Write(writer, this.FightRecord);
			// The number of awards and each award's count are cast to byte, so values over 255
			// wrap: 300 arrives as 44.
			writer.Write((byte)this.Awards.Count);
			foreach (var a in this.Awards)
			{
				writer.Write(a.TemplateId);
				writer.Write((byte)a.Count);
			}
		}
	}
}
