/*
 * Holds an item's id, template id and count. The constructor looks up its DaldedorItemTemplate
 * once in TemplateManager's cache, so changing TemplateId later does not change Template.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Item
    {
        public uint Id;
        public string TemplateId;
        public int Count;

        public Item(uint pid, string ptemplateid, int pcount)
        {
            Id = pid;
            TemplateId = ptemplateid;
            Count = pcount;
            Template = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(ptemplateid);
        }


        public DaldedorItemTemplate Template
        {
            get; private set;
        }
    }
}
