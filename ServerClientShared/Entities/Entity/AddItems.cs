/*
 * Maps string keys to int values in a dictionary that the constructor creates empty, so entries
 * can be added straight away.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class AddItems
    {
        private Dictionary<string, int> _items;
        public AddItems()
        {
            this.Items = new Dictionary<string, int>();
        }
        
        public Dictionary<string, int> Items { get => _items; set => _items = value; }
    }
}
