/*
 * Builds typed template objects from parsed XML nodes, one reader per template type, and exposes
 * lookups over the registries of template types, data file names and reader delegates. Each reader
 * pulls scalar fields from the node's attributes through TryGetXmlAttributeValue, converting each
 * text value with a Parse call. WarMonsterTemplate also reads its nested lists and effect from
 * named child elements through other readers. Both readers return the ITemplate base type, so
 * callers can reach them through the delegate returned by GetTemplateReadDelegate. A missing or
 * malformed required attribute makes the matching Parse call throw, which aborts the read of that
 * node.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Templates;

    static partial class TemplateLoader
    {
        #region 解析xml为对象


        #region Explicit Type WarMonsterTemplate
        /// <summary>
        /// Integer fields are parsed with the current culture, while the float fields in the zone
        /// reader below pass InvariantCulture. Level is a byte, so a value such as "300" throws
        /// OverflowException. The uint fields reject negative text such as "-1".
        /// </summary>
        private static ITemplate ReadWarMonsterTemplateFromXml(NanoXMLNode node)
        {
            var template = new WarMonsterTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.BossName = TryGetXmlAttributeValue(node, "bossname");
            template.Character = TryGetXmlAttributeValue(node, "character");
            // When the attribute is absent, TryGetXmlAttributeValue returns null here, and
            // byte.Parse(null) throws ArgumentNullException.
            template.Level = byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.Hp = uint.Parse(TryGetXmlAttributeValue(node, "hp"));
            template.Attack = uint.Parse(TryGetXmlAttributeValue(node, "attack"));
            template.Defense = uint.Parse(TryGetXmlAttributeValue(node, "defense"));
            template.SpAtk = uint.Parse(TryGetXmlAttributeValue(node, "spatk"));
            template.SpDef = uint.Parse(TryGetXmlAttributeValue(node, "spdef"));
            template.Speed = uint.Parse(TryGetXmlAttributeValue(node, "speed"));
            template.Duration = int.Parse(TryGetXmlAttributeValue(node, "duration"));
            template.FindWarPointAward = int.Parse(TryGetXmlAttributeValue(node, "findwarpointaward"));
            template.FightWarPointAward = int.Parse(TryGetXmlAttributeValue(node, "fightwarpointaward"));
            template.KillWarPointAward = int.Parse(TryGetXmlAttributeValue(node, "killwarpointaward"));
            template.MvpWarPointAward = int.Parse(TryGetXmlAttributeValue(node, "mvpwarpointaward"));
            {
                // SingleOrDefault gives null when no child has this name, and that null is handed
                // to the list reader. It throws InvalidOperationException when two children share
                // the name, so each section may appear at most once.
                var subNode = node.SubNodes.SingleOrDefault(x => x.Name == "SkillInfos");
                template.SkillInfos = ReadSkillInfoListFromXml(subNode);
            }
            {
                // The four award sections all share one reader. Only the element name decides
                // which property receives the list.
                var subNode = node.SubNodes.SingleOrDefault(x => x.Name == "FindAwards");
                template.FindAwards = ReadAwardItemListFromXml(subNode);
            }
            {
                var subNode = node.SubNodes.SingleOrDefault(x => x.Name == "FightAwards");
                template.FightAwards = ReadAwardItemListFromXml(subNode);
            }
            {
                var subNode = node.SubNodes.SingleOrDefault(x => x.Name == "KillAwards");
                template.KillAwards = ReadAwardItemListFromXml(subNode);
            }
            {
                var subNode = node.SubNodes.SingleOrDefault(x => x.Name == "MVPAwards");
                template.MVPAwards = ReadAwardItemListFromXml(subNode);
            }
            {
                var subNode = node.SubNodes.SingleOrDefault(x => x.Name == "BossEffect");
                template.BossEffect = ReadSpecialEffectFromXml(subNode);
            }
            return template;
        }
        #endregion


        #region Explicit Type WarZoneTemplate
        private static ITemplate ReadWarZoneTemplateFromXml(NanoXMLNode node)
        {
            // Enum.Parse accepts either a member name or a numeric string, and it is
            // case-sensitive. For example, "red" fails if the member is spelled "Red", while "1"
            // parses even when no member has that value.
            var template = new WarZoneTemplate()
            {
				Id = TryGetXmlAttributeValue(node, "id"), 
				SerialNumber = int.Parse(TryGetXmlAttributeValue(node, "serialnumber")), 
				InitialForce = (ForceType)System.Enum.Parse(typeof(ForceType), TryGetXmlAttributeValue(node, "initialforce")), 
				AdjoinZoneStr = TryGetXmlAttributeValue(node, "adjoinzonestr"), 
				Name = TryGetXmlAttributeValue(node, "name"), 
				Landform = TryGetXmlAttributeValue(node, "landform"), 
				Type = (ZoneType)System.Enum.Parse(typeof(ZoneType), TryGetXmlAttributeValue(node, "type")), 
				RedArmyDaldedorScope = (DaldedorAttributes)System.Enum.Parse(typeof(DaldedorAttributes), TryGetXmlAttributeValue(node, "redarmydaldedorscope")), 
				RedArmyBuffType = (WarBuffType)System.Enum.Parse(typeof(WarBuffType), TryGetXmlAttributeValue(node, "redarmybufftype")), 
				RedArmyChangedPercentValue = float.Parse(TryGetXmlAttributeValue(node, "redarmychangedpercentvalue"), CultureInfo.InvariantCulture), 
				BlueArmyDaldedorScope = (DaldedorAttributes)System.Enum.Parse(typeof(DaldedorAttributes), TryGetXmlAttributeValue(node, "bluearmydaldedorscope")), 
				BlueArmyBuffType = (WarBuffType)System.Enum.Parse(typeof(WarBuffType), TryGetXmlAttributeValue(node, "bluearmybufftype")), 
				BlueArmyChangedPercentValue = float.Parse(TryGetXmlAttributeValue(node, "bluearmychangedpercentvalue"), CultureInfo.InvariantCulture), 
				Point = int.Parse(TryGetXmlAttributeValue(node, "point")), 
				WinAwardItemId = TryGetXmlAttributeValue(node, "winawarditemid"), 
				WinAwardItemCount = int.Parse(TryGetXmlAttributeValue(node, "winawarditemcount")), 
				FightAwardItemId = TryGetXmlAttributeValue(node, "fightawarditemid"), 
				FightAwardItemCount = int.Parse(TryGetXmlAttributeValue(node, "fightawarditemcount")), 
				FightAwardCondition = (FightAwardConditionType)System.Enum.Parse(typeof(FightAwardConditionType), TryGetXmlAttributeValue(node, "fightawardcondition")), 
				FightAwardConditionCount = int.Parse(TryGetXmlAttributeValue(node, "fightawardconditioncount")), 
				ZoneBuffType = (WarBuffType)System.Enum.Parse(typeof(WarBuffType), TryGetXmlAttributeValue(node, "zonebufftype")), 
				ZoneBuffProvideArmy = (ForceType)System.Enum.Parse(typeof(ForceType), TryGetXmlAttributeValue(node, "zonebuffprovidearmy")), 
				ZoneBuffProvideZoneId = int.Parse(TryGetXmlAttributeValue(node, "zonebuffprovidezoneid")), 
				ZoneBuffChangedPercentValue = float.Parse(TryGetXmlAttributeValue(node, "zonebuffchangedpercentvalue"), CultureInfo.InvariantCulture), 
            };
            return template;
        }
        #endregion

        /// <summary>
        /// A node with no attributes at all short-circuits to defaultValue before any lookup is
        /// made. Every reader in this file omits defaultValue, so any missing attribute comes back
        /// as null.
        /// </summary>
        private static string TryGetXmlAttributeValue(NanoXMLNode node,string attributeName,string defaultValue=null)
        {
            if (node.Attributes == null || node.Attributes.Count == 0) return defaultValue;
            var attribute=node.GetAttribute(attributeName);
            return attribute == null ? defaultValue : attribute.Value;
        }

        #endregion

        /// <summary>
        /// The registered template types are the keys of TemplateXmlFileNames. A type with no data
        /// file entry therefore never appears here.
        /// </summary>
        public static ICollection<Type> GetTemplateTypes()
        {
            return TemplateXmlFileNames.Keys;
        }

        public static string GetDataFileNameOfTemplate(Type templateType)
        {
            // The type is used as an index with no presence check, unlike GetTemplateReadDelegate,
            // which checks first.
            return TemplateXmlFileNames[templateType];
        }

        public static ReadTemplateDelegate GetTemplateReadDelegate(Type templateType)
        {
            // An unregistered type yields null instead of an exception, so callers must test the
            // result before invoking it.
            if (!ReadTemplateMethods.ContainsKey(templateType)) return null;
            return ReadTemplateMethods[templateType];
        }
    }


}
