/*
 * Response body for CAttackEnemy: war point, a found-monster flag, a recovery time, then a monster
 * entity and a fight record handled by PacketUnity. Unpack and pack walk the same five fields in
 * the same order.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
	[ResponseBodyFor(CommandCodes.CAttackEnemy)]
	public class AttackWarEnemyResponse : ResponseBodyBase
	{
		private int _warPoint;
		private bool _isFindMonster;
		private DateTime _lastRecoverFightWithEnemyTime;
		private WarMonsterEntity _monster;
		private Record _fightRecord;
		/// <summary>
		/// Leaves Monster and FightRecord null until they are set or unpacked.
		/// </summary>
		public AttackWarEnemyResponse()
		{
		}
		public int WarPoint
		{
			get { return _warPoint; }
			set { _warPoint = value; }
		}
		public bool IsFindMonster
		{
			get { return _isFindMonster; }
			set { _isFindMonster = value; }
		}
		public System.DateTime LastRecoverFightWithEnemyTime
		{
			get { return _lastRecoverFightWithEnemyTime; }
			set { _lastRecoverFightWithEnemyTime = value; }
		}
		public WarMonsterEntity Monster
		{
			get { return _monster; }
			set { _monster = value; }
		}
		public Record FightRecord
		{
			get { return _fightRecord; }
			set { _fightRecord = value; }
		}
		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.WarPoint = reader.ReadInt32();
			this.IsFindMonster = reader.ReadBoolean();
			this.LastRecoverFightWithEnemyTime = reader.ReadDateTime();
			// The monster entity is read whether or not IsFindMonster is set, which matches the
			// unconditional write in PackResponseBody.
			this.Monster = PacketUnity.ReadWarMonsterEntity(reader);
			this.FightRecord = PacketUnity.ReadRecord(reader);
		}
		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.WarPoint);
			writer.Write(this.IsFindMonster);
			writer.Write(this.LastRecoverFightWithEnemyTime);
			PacketUnity.Write(writer, this.Monster);
			// A null record is replaced by an empty Record and stored back on the instance before
			// it is written.
			this.FightRecord = this.FightRecord ?? new Record();
			PacketUnity.Write(writer, this.FightRecord);
		}
	}
}
