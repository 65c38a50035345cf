/*
 * Describes one jewel level: its item ids, level-up cost and success figures, disassembly return
 * and cost, and a stat block in Attributes. Two derived views are built from Attributes on first
 * read and then cached. AttributeDictionary maps each of eight fight stat types to its value.
 * AttributeDescriptions holds display lines for the nonzero stats. Because both caches are filled
 * only once, Attributes has to be set before either view is read, and a later change to Attributes
 * does not reach them.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("Jewel")]
    public class JewelTemplate : ITemplate
    {
        /// <summary>
        /// Cache for AttributeDictionary; it stays null until the first read.
        /// </summary>
        Dictionary<FightAttributeTypes, uint> _attributeDictionary;
        /// <summary>
        /// Cache for AttributeDescriptions; it stays null until the first read.
        /// </summary>
        List<string> _attributeDescriptions;
        public JewelTemplate() { }

        public string Id { get; internal set; }
        public string ItemId { get; internal set; }
        public byte Level { get; internal set; }
        public JewelType Type { get; internal set; }
        public string LevelUpTargetItemId { get; internal set; }
        public string LevelUpConsumeItemId { get; internal set; }
        public int LevelUpConsumeItemCount { get; internal set; }
        public uint LevelUpFailureLuckPoint { get; internal set; }
        public int BaseLevelUpRate { get; internal set; }
        public int MaxLuckPoint { get; internal set; }
        public ulong LevelUpConsumeGameMoney { get; internal set; }
        public string DisassembleReturnItemId { get; internal set; }
        public int DisassembleReturnItemCount { get; internal set; }
        public uint DisassembleConsumeRealMoney { get; internal set; }
        public ulong DisassembleConsumeGameMoney { get; internal set; }
        public DaldedorAttribute Attributes { get; internal set; }
        [NoXmlMapping]
        public Dictionary<FightAttributeTypes, uint> AttributeDictionary
        {
            get
            {
                // Built once, so every later read returns this same dictionary instance, and a
                // caller that edits it changes what all other readers see.
                if (_attributeDictionary == null)
                {
                    _attributeDictionary = new Dictionary<FightAttributeTypes, uint>();
                    // All eight stat types get an entry, zero values included, so a lookup by any
                    // of these keys succeeds.
                    _attributeDictionary.Add(FightAttributeTypes.Hp, this.Attributes.Hp);
                    _attributeDictionary.Add(FightAttributeTypes.Attack, this.Attributes.Attack);
                    _attributeDictionary.Add(FightAttributeTypes.Defense, this.Attributes.Defense);
                    _attributeDictionary.Add(FightAttributeTypes.SpAtk, this.Attributes.SpAtk);
                    _attributeDictionary.Add(FightAttributeTypes.SpDef, this.Attributes.SpDef);
                    _attributeDictionary.Add(FightAttributeTypes.Speed, this.Attributes.Speed);
                    _attributeDictionary.Add(FightAttributeTypes.Critical, this.Attributes.Critical);
                    _attributeDictionary.Add(FightAttributeTypes.AvoidCritical, this.Attributes.AvoidCritical);
                }
                return _attributeDictionary;
            }
        }
        [NoXmlMapping]
        public List<string> AttributeDescriptions
        {
            get
            {
                if (_attributeDescriptions == null)
                {
                    _attributeDescriptions = new List<string>();
                    // Only nonzero stats produce a line, in this order rather than the
                    // dictionary's; for example Attack 120 with Hp 0 gives "P.Atk:+120" and no HP
                    // line.
                    if (this.Attributes.Attack != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "P.Atk", this.Attributes.Attack));
                    if (this.Attributes.Defense != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "P.Def", this.Attributes.Defense));
                    if (this.Attributes.Hp != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "HP", this.Attributes.Hp));
                    if (this.Attributes.SpAtk != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "S.Atk", this.Attributes.SpAtk));
                    if (this.Attributes.SpDef != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "S.Def", this.Attributes.SpDef));
                    if (this.Attributes.Speed != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "Speed", this.Attributes.Speed));
                    // Critical and AvoidCritical are shown scaled by 0.1 as a float, so a stored
                    // 15 prints as 1.5, using the current culture's decimal separator.
                    if (this.Attributes.Critical != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "Cri", this.Attributes.Critical * 0.1f));
                    if (this.Attributes.AvoidCritical != 0)
                        _attributeDescriptions.Add(string.Format("{0}:+{1}", "Anti.Cri", this.Attributes.AvoidCritical * 0.1f));

                }
                return _attributeDescriptions;
            }
        }
    }
}
