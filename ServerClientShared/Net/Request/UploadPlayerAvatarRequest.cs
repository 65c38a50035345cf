/*
 * Avatar upload request: an Int32 byte count, then the image bytes, which are read back through
 * ReadBytesInChunks.
 */
using System;
using System.IO;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
	[RequestBodyFor(CommandCodes.CUploadPlayerAvatar)]
	public class UploadPlayerAvatarRequest : PacketBodyBase
	{
		private byte[] _imageBytes;
		public UploadPlayerAvatarRequest()
		{
		}
		public byte[] ImageBytes
		{
			get { return _imageBytes; }
			set { _imageBytes = value; }
		}
		protected override void UnpackBody(IByteStreamSerializer reader)
		{
			var len = reader.ReadInt32();
			this.ImageBytes = ReadBytesInChunks(reader, len);
		}
		/// <summary>
		/// Reads at most 81920 bytes per call, so 200000 is read as 81920, 81920 and 36160. A null
		/// or empty chunk ends the loop, and the result then holds fewer bytes than announced.
		/// </summary>
		private static byte[] ReadBytesInChunks(IByteStreamSerializer reader, int length)
		{
			if (length < 0)
				throw new InvalidDataException("Negative byte count.");
			const int chunkSize = 81920;
			if (length <= chunkSize)
				return reader.ReadBytes(length);
			using (var buffer = new MemoryStream())
			{
				int remaining = length;
				while (remaining > 0)
				{
					var chunk = reader.ReadBytes(Math.Min(remaining, chunkSize));
					if (chunk == null || chunk.Length == 0)
						break;
					buffer.Write(chunk, 0, chunk.Length);
					remaining -= chunk.Length;
				}
				return buffer.ToArray();
			}
		}
		protected override void PackBody(IByteStreamSerializer writer)
		{
			// A null image is stored back as an empty array and sent with count 0.
			this.ImageBytes = this.ImageBytes ?? new byte[0];
			writer.Write(this.ImageBytes.Length);
			writer.Write(this.ImageBytes);
		}
	}
}
