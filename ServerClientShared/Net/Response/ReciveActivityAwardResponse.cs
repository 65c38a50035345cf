/*
 * Lists the rewards handed out for an activity award: item templates with counts, keyed by
 * template id, and a list of entity records. The constructor creates both collections empty, so
 * Unpack can add to them and Pack can iterate them without null checks.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetActivityAward)]
    public class ReciveActivityAwardResponse : ResponseBodyBase
    {
        public ReciveActivityAwardResponse() 
        {
            Items = new Dictionary<String, TemplateWithCount>();
            Daldedors = new List<DaldedorEntity>();
        }

        public Dictionary<String, TemplateWithCount> Items { get; set; }

        public List<DaldedorEntity> Daldedors { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {

            // Each item is an id string followed by a 32-bit count. The id is both the dictionary
            // key and TemplateId, so a repeated id in the stream makes Add throw.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                String id = reader.ReadString();
                Items.Add(id,new TemplateWithCount 
                {
                    TemplateId=id,
                    Count=reader.ReadInt32()
                });
            }
            count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // Entries are added to the list the constructor created.
                Daldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
            }

        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Each count goes out as one byte, so Items and Daldedors must hold at most 255
            // entries.
            writer.Write((byte)Items.Count);
            foreach (var item in Items)
            {
                // The dictionary key is not written separately; TemplateId takes its place, and
                // Unpack rebuilds the key from it.
                writer.Write(item.Value.TemplateId);
                writer.Write(item.Value.Count);
            }
            writer.Write((byte)Daldedors.Count);
            foreach (var item in Daldedors)
	        {
                PacketUnity.Write(writer, item);
	        }
        }
    }
}
