/*
 * Returns the result of a normal or rare gacha draw. The body holds the daldedors obtained, item
 * templates with counts, and the NeedGetDaldedorFromMail flag. Both commands share this one
 * layout, and each list goes on the wire as a one-byte count followed by its entries.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CNormalGacha, CommandCodes.CRareGacha)]
    public class GachaResponse : ResponseBodyBase
    {
        public GachaResponse()
        {
            Daldedors = new List<DaldedorEntity>();
            Items = new List<TemplateWithCount>();
        }
        public List<DaldedorEntity> Daldedors { get; set; }
        public List<TemplateWithCount> Items { get; set; } 
        public bool NeedGetDaldedorFromMail { get; set; }
        /// <summary>
        /// Order is daldedor list, item list, then the mail flag, and it must mirror
        /// PackResponseBody.
        /// </summary>
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            var count = reader.ReadByte();
            for(var i = 0; i < count; i++)
            {
                Daldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
            }
            // The same count variable is reused for the item list. It is read fresh from the
            // stream only after every daldedor has been consumed.
            count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                // Each item is a template id string followed by a 32-bit count, so Pack must write
                // Count at the width ReadInt32 expects.
                var itemId = reader.ReadString();
                var itemCount = reader.ReadInt32();
                Items.Add(new TemplateWithCount()
                    {
                        TemplateId = itemId,
                        Count = itemCount
                    });
            }
            NeedGetDaldedorFromMail = reader.ReadBoolean();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // A list longer than 255 entries does not fit the one-byte count, so callers must keep
            // each of the two lists within that bound.
            writer.Write((byte)Daldedors.Count);
            foreach (DaldedorEntity pe in Daldedors)
            {
                PacketUnity.Write(writer, pe);
            }
            
            writer.Write((byte)Items.Count);
            foreach (var pair in Items)
            {
                writer.Write(pair.TemplateId);
                writer.Write(pair.Count);
            }
            writer.Write(NeedGetDaldedorFromMail);
        }
    }
}
