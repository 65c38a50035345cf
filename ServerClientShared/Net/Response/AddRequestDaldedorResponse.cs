/*
 * Response body for CAddRequestDaldedor carrying a uint RealMoney and an Int32 MaleItemLeft,
 * packed and unpacked in that order through the ResponseBodyBase hooks.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
	[ResponseBodyFor(CommandCodes.CAddRequestDaldedor)]
	public class AddRequestDaldedorResponse : ResponseBodyBase
	{
		private uint _realMoney;
		private int _maleItemLeft;
		public AddRequestDaldedorResponse()
		{
		}
		public uint RealMoney
		{
			get { return _realMoney; }
			set { _realMoney = value; }
		}
		public int MaleItemLeft
		{
			get { return _maleItemLeft; }
			set { _maleItemLeft = value; }
		}
		/// <summary>
		/// The field order must match PackResponseBody: UInt32 first, then Int32.
		/// </summary>
		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.RealMoney = reader.ReadUInt32();
			this.MaleItemLeft = reader.ReadInt32();
		}
		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.RealMoney);
			writer.Write(this.MaleItemLeft);
		}
	}
}
