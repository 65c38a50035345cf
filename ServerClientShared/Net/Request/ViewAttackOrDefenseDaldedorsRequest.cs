/*
 * Request body for CViewAttackOrDefenseDaldedors carrying a Guid and an Attack flag, written and
 * read in the order Guid then Boolean. Changing the order in one method without the other
 * misaligns the stream.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
	[RequestBodyFor(CommandCodes.CViewAttackOrDefenseDaldedors)]
    public class ViewAttackOrDefenseDaldedorsRequest : PacketBodyBase
	{
		private Guid _id;
		private bool _attack;
        public ViewAttackOrDefenseDaldedorsRequest()
		{
		}
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}
		public bool Attack
		{
			get { return _attack; }
			set { _attack = value; }
		}

		protected override void UnpackBody(IByteStreamSerializer reader)
		{
			this.Id = reader.ReadGuid();
			this.Attack = reader.ReadBoolean();
		}

		protected override void PackBody(IByteStreamSerializer writer)
		{
			writer.Write(this.Id);
			writer.Write(this.Attack);
		}
	}
}
