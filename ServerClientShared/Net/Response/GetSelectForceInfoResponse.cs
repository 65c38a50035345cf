/*
 * Carries the CGetSelectForceInfo reply: one ForceType, then a map from ForceType to
 * ForceSelectType in which each key and value is read as a single byte. UnpackResponseBody reads
 * fields in the same order that PackResponseBody writes them.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetSelectForceInfo)]
    public class GetSelectForceInfoResponse : ResponseBodyBase
    {
        public GetSelectForceInfoResponse()
        {
            // Created here because UnpackResponseBody adds straight into it, so entries read from
            // the stream join anything the dictionary already holds.
            this.ForceSelectDictionary = new Dictionary<ForceType, ForceSelectType>();
        }

        public ForceType ForceType { get; set; }

        public Dictionary<ForceType, ForceSelectType> ForceSelectDictionary { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.ForceType = ((ForceType)reader.ReadByte());
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // Dictionary.Add throws ArgumentException if the stream repeats a ForceType key.
                ForceSelectDictionary.Add((ForceType)reader.ReadByte(), (ForceSelectType)reader.ReadByte());
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(ForceType);
            // The count is cast to one byte, so the map must hold at most 255 pairs for the count
            // to match the pairs written after it.
            writer.Write((byte)ForceSelectDictionary.Count);
            foreach (var item in ForceSelectDictionary)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
        }
    }
}
