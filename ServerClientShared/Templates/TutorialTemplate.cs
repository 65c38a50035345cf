/*
 * Maps a Tutorial record with its stage, position, experience and game money. Three loot pools
 * arrive as comma-separated strings. Each write-only setter splits its string into the matching
 * list, and reading any of the string properties throws. Callers therefore read ItemLoots,
 * DaldedorLoots and PlayerEquipmentLoots. RandomLoots holds TutorialRandomLootInfo entries as
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("Tutorial")]
    public class TutorialTemplate : ITemplate
    {
        public String Id { get; internal set; }

        public String Position { get; internal set; }

        public String StageId { get; internal set; }

        public Int32 Exp { get; internal set; }

        public Int64 GameMoney { get; internal set; }

        public String ItemLootStr
        {
            get { throw new NotImplementedException(); }
            internal set
            {
                // A null or empty value gives an empty list rather than null, so readers can loop
                // without checks. Empty entries are removed, so "x,,y" becomes [x, y].
                if (string.IsNullOrEmpty(value)) ItemLoots = new List<String>();
                else ItemLoots = value.Split(new []{","}, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        [NoXmlMapping]
        public List<String> ItemLoots { get; internal set; }

        public String DaldedorLootStr
        {
            get { throw new NotImplementedException(); }
            internal set
            {
                // Follows the same rule as ItemLootStr: each assignment replaces the whole list.
                if (string.IsNullOrEmpty(value)) DaldedorLoots = new List<String>();
                else DaldedorLoots = value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }
        [NoXmlMapping]
        public List<String> DaldedorLoots { get; internal set; }

        public String PlayerEquipmentLootStr
        {
            get { throw new NotImplementedException(); }
            internal set
            {
                // Also follows that rule: an empty or null value gives an empty list, never null.
                if (string.IsNullOrEmpty(value)) PlayerEquipmentLoots = new List<String>();
                else PlayerEquipmentLoots = value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }
        [NoXmlMapping]
        public List<String> PlayerEquipmentLoots { get; internal set; }

        public List<TutorialRandomLootInfo> RandomLoots { get; internal set; }
    }
}
