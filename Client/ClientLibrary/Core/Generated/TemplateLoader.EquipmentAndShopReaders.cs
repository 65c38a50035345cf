using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Templates;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.ClientLibrary.Core.Templates.FusionEquipTemplates;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using System.Collections.Concurrent;
// DO NOT EDIT THIS AUTO GENERATED FILE

namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{	
	internal static partial class TemplateLoader
	{
		#region DBC Loaders
		
		
		private static ServerClientShared.Definations.ITemplate ReadRechargeTemplateFromXml(NanoXMLNode node)
		{
			return new ServerClientShared.Templates.RechargeTemplate
			{
				Id = TryGetXmlAttributeValue(node,"id"),
                Count = int.Parse(TryGetXmlAttributeValue(node,"count")),
                Name = TryGetXmlAttributeValue(node,"name"),
                LenovoCode = TryGetXmlAttributeValue(node,"lenovocode"),
                CoolpadCode = TryGetXmlAttributeValue(node,"coolpadcode"),
                AibeiCode = TryGetXmlAttributeValue(node,"aibeicode"),
                Amount = uint.Parse(TryGetXmlAttributeValue(node,"amount")),
                BaseRealMoneyCount = uint.Parse(TryGetXmlAttributeValue(node,"baserealmoneycount")),
                FirstTimeRealMoneyGift = uint.Parse(TryGetXmlAttributeValue(node,"firsttimerealmoneygift")),
                NormalRealMoneyGift = uint.Parse(TryGetXmlAttributeValue(node,"normalrealmoneygift")),
                Kind = (ServerClientShared.Definations.OrderType)Enum.Parse(typeof(ServerClientShared.Definations.OrderType), TryGetXmlAttributeValue(node,"kind")),
                DailyRealMoneyGiftDays = uint.Parse(TryGetXmlAttributeValue(node,"dailyrealmoneygiftdays")),
                DailyRealMoneyGiftCount = uint.Parse(TryGetXmlAttributeValue(node,"dailyrealmoneygiftcount")),
                DailyItemGiftStr = TryGetXmlAttributeValue(node,"dailyitemgiftstr"),
                ExtraExpRate = float.Parse(TryGetXmlAttributeValue(node,"extraexprate"), CultureInfo.InvariantCulture),
                RedEnvelopeType = (ServerClientShared.Definations.RedEnvelopeTriggers)Enum.Parse(typeof(ServerClientShared.Definations.RedEnvelopeTriggers), TryGetXmlAttributeValue(node,"redenvelopetype")),
                GuildRedEnvelopeType = (ServerClientShared.Definations.RedEnvelopeTriggers)Enum.Parse(typeof(ServerClientShared.Definations.RedEnvelopeTriggers), TryGetXmlAttributeValue(node,"guildredenvelopetype"))
			};
		}
		

		
		private static List<ServerClientShared.Templates.PlayerEquipmentLevelInfo> ReadPlayerEquipmentLevelInfoListFromXml(NanoXMLNode node)
		{
			var templatelist = new List<ServerClientShared.Templates.PlayerEquipmentLevelInfo>();
			if(node != null && node.SubNodes.Count > 0)
			{
				ServerClientShared.Templates.PlayerEquipmentLevelInfo template;
				foreach(var item in node.SubNodes)
				{
				    try
				    {
				        template =  new ServerClientShared.Templates.PlayerEquipmentLevelInfo();
				        template.LevelUpConsumeExp = uint.Parse(TryGetXmlAttributeValue(item,"levelupconsumeexp"));
                        template.RelicInheritConsumeGameMoney  = uint.Parse(TryGetXmlAttributeValue(item,"relicinheritconsumegamemoney"));
                        template.RelicLevelUpConsumeGameMoney  = uint.Parse(TryGetXmlAttributeValue(item,"reliclevelupconsumegamemoney"));
                        templatelist.Add(template);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + item.Name);	
                    }
                }
             }				
			return templatelist; 
		}
		
        private static ServerClientShared.Definations.ITemplate ReadRelicAttributeTemplateFromXml(NanoXMLNode node)
        {
            var template = new ServerClientShared.Templates.RelicAttributeTemplate();
            template.Id = TryGetXmlAttributeValue(node,"id");
            template.Description = TryGetXmlAttributeValue(node,"description");
            template.Type = (ServerClientShared.Definations.RelicAttributeType)Enum.Parse(typeof(ServerClientShared.Definations.RelicAttributeType), TryGetXmlAttributeValue(node,"type"));
            template.Value = ushort.Parse(TryGetXmlAttributeValue(node,"value"));
            template.MaxLevel = int.Parse(TryGetXmlAttributeValue(node,"maxlevel"));
            template.LevelUpIncrement = int.Parse(TryGetXmlAttributeValue(node,"levelupincrement"));
            var PlayerEquipmentLevelInfoListNode = node.SubNodes.SingleOrDefault(x => x.Name == "PlayerEquipmentLevelInfoList");
            template.LevelInfos = ReadPlayerEquipmentLevelInfoListFromXml(PlayerEquipmentLevelInfoListNode);
            return template;
        }
        

		
		private static List<ServerClientShared.Definations.EquipmentBoxInfo> ReadEquipmentBoxInfoListFromXml(NanoXMLNode node)
		{
			var templatelist = new List<ServerClientShared.Definations.EquipmentBoxInfo>();
			if(node != null && node.SubNodes.Count > 0)
			{
				ServerClientShared.Definations.EquipmentBoxInfo template;
				foreach(var item in node.SubNodes)
				{
				    try
				    {
				        template =  new ServerClientShared.Definations.EquipmentBoxInfo();
				        template.ItemId = TryGetXmlAttributeValue(item,"itemid");
                        template.EquipmentRarity = byte.Parse(TryGetXmlAttributeValue(item,"equipmentrarity"));
                        template.EquipmentId = TryGetXmlAttributeValue(item,"equipmentid");
                        templatelist.Add(template);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + item.Name);	
                    }
                }
             }				
			return templatelist; 
		}
		
        private static ServerClientShared.Definations.ITemplate ReadDaldedorEquipmentBoxTemplateFromXml(NanoXMLNode node)
        {
            var template = new ServerClientShared.Templates.DaldedorEquipmentBoxTemplate();
            template.Id = TryGetXmlAttributeValue(node,"id");
            template.PlayerLevelUpperLimit = byte.Parse(TryGetXmlAttributeValue(node,"playerlevelupperlimit"));
            var EquipmentBoxInfoListNode = node.SubNodes.SingleOrDefault(x => x.Name == "EquipmentBoxInfoList");
            template.equipmentBoxInfos = ReadEquipmentBoxInfoListFromXml(EquipmentBoxInfoListNode);
            return template;
        }
        

		
		private static List<ServerClientShared.Templates.RandomAttributeInfo> ReadRandomAttributeInfoListFromXml(NanoXMLNode node)
		{
			var templatelist = new List<ServerClientShared.Templates.RandomAttributeInfo>();
			if(node != null && node.SubNodes.Count > 0)
			{
				ServerClientShared.Templates.RandomAttributeInfo template;
				foreach(var item in node.SubNodes)
				{
				    try
				    {
				        template =  new ServerClientShared.Templates.RandomAttributeInfo();
				        template.AttributeType = (ServerClientShared.Definations.FightAttributeTypes)Enum.Parse(typeof(ServerClientShared.Definations.FightAttributeTypes), TryGetXmlAttributeValue(item,"attributetype"));
                        template.LowerLimit = ushort.Parse(TryGetXmlAttributeValue(item,"lowerlimit"));
                        template.UpperLimit = ushort.Parse(TryGetXmlAttributeValue(item,"upperlimit"));
                        templatelist.Add(template);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + item.Name);	
                    }
                }
             }				
			return templatelist; 
		}
		

		
		private static List<ServerClientShared.Templates.PlayerEquipmentLevelUpInfo> ReadPlayerEquipmentLevelUpInfoListFromXml(NanoXMLNode node)
		{
			var templatelist = new List<ServerClientShared.Templates.PlayerEquipmentLevelUpInfo>();
			if(node != null && node.SubNodes.Count > 0)
			{
				ServerClientShared.Templates.PlayerEquipmentLevelUpInfo template;
				foreach(var item in node.SubNodes)
				{
				    try
				    {
				        template =  new ServerClientShared.Templates.PlayerEquipmentLevelUpInfo();
				        template.Level = byte.Parse(TryGetXmlAttributeValue(item,"level"));
                        template.Rate = float.Parse(TryGetXmlAttributeValue(item,"rate"), CultureInfo.InvariantCulture);
                        template.ConsumeMaterial  = int.Parse(TryGetXmlAttributeValue(item,"consumematerial"));
                        template.ConsumeGameMoney  = uint.Parse(TryGetXmlAttributeValue(item,"consumegamemoney"));
                        templatelist.Add(template);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + item.Name);	
                    }
                }
             }				
			return templatelist; 
		}
		
        private static ServerClientShared.Definations.ITemplate ReadPlayerEquipmentTemplateFromXml(NanoXMLNode node)
        {
            var template = new ServerClientShared.Templates.PlayerEquipmentTemplate();
            template.Id = TryGetXmlAttributeValue(node,"id");
            template.Name = TryGetXmlAttributeValue(node,"name");
            template.Level = byte.Parse(TryGetXmlAttributeValue(node,"level"));
            template.Rarity = byte.Parse(TryGetXmlAttributeValue(node,"rarity"));
            template.IsFusionLoot =  int.Parse(TryGetXmlAttributeValue(node,"isfusionloot")) == 1;
            template.Part = (ServerClientShared.Definations.PlayerEquipmentPart)Enum.Parse(typeof(ServerClientShared.Definations.PlayerEquipmentPart), TryGetXmlAttributeValue(node,"part"));
            template.RandomAttributeCount = byte.Parse(TryGetXmlAttributeValue(node,"randomattributecount"));
            template.RelicAttributeRate = float.Parse(TryGetXmlAttributeValue(node,"relicattributerate"), CultureInfo.InvariantCulture);
            template.RelicAttributeListStr = TryGetXmlAttributeValue(node,"relicattributeliststr");
            template.SellGameMoney = uint.Parse(TryGetXmlAttributeValue(node,"sellgamemoney"));
            template.BuyGameMoney = uint.Parse(TryGetXmlAttributeValue(node,"buygamemoney"));
            template.BuyRealMoney = uint.Parse(TryGetXmlAttributeValue(node,"buyrealmoney"));
            template.FusionPoint = uint.Parse(TryGetXmlAttributeValue(node,"fusionpoint"));
            template.NormalForgeConsumeFusionPoint = uint.Parse(TryGetXmlAttributeValue(node,"normalforgeconsumefusionpoint"));
            template.HonorForgeConsumeFusionPoint = uint.Parse(TryGetXmlAttributeValue(node,"honorforgeconsumefusionpoint"));
            template.HonorForgeConsumeHonorPoint = uint.Parse(TryGetXmlAttributeValue(node,"honorforgeconsumehonorpoint"));
            template.PictureBig = TryGetXmlAttributeValue(node,"picturebig");
            template.PictureSmall = TryGetXmlAttributeValue(node,"picturesmall");
            template.MaxLevel = byte.Parse(TryGetXmlAttributeValue(node,"maxlevel"));
            template.LevelUpIncreasement = float.Parse(TryGetXmlAttributeValue(node,"levelupincreasement"), CultureInfo.InvariantCulture);
            var RandomAttributeListNode = node.SubNodes.SingleOrDefault(x => x.Name == "RandomAttributeList");
            template.RandomAttributes = ReadRandomAttributeInfoListFromXml(RandomAttributeListNode);
            var LevelUpInfoListNode = node.SubNodes.SingleOrDefault(x => x.Name == "LevelUpInfoList");
            template.levelUpInfos = ReadPlayerEquipmentLevelUpInfoListFromXml(LevelUpInfoListNode);
            var FixedAttributesNode = node.SubNodes.SingleOrDefault(x => x.Name == "FixedAttributes");
            template.FixedAttributes = ReadDaldedorAttributeFromXml(FixedAttributesNode);
            return template;
        }
        
        private static ServerClientShared.Definations.ITemplate ReadDaldedorWonderTradeTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.DaldedorWonderTradeTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                Rarity = byte.Parse(TryGetXmlAttributeValue(node,"rarity")),
                TradeDaldedorsStr = TryGetXmlAttributeValue(node,"tradedaldedorsstr")
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadRefreshByGameMoneyTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.RefreshByGameMoneyTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                EffortUpperLimit = uint.Parse(TryGetXmlAttributeValue(node,"effortupperlimit")),
                ChangeLowerLimit = int.Parse(TryGetXmlAttributeValue(node,"changelowerlimit")),
                ChangeUpperLimit = int.Parse(TryGetXmlAttributeValue(node,"changeupperlimit"))
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadRefreshByRealMoneyTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.RefreshByRealMoneyTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                EffortUpperLimit = uint.Parse(TryGetXmlAttributeValue(node,"effortupperlimit")),
                ChangeLowerLimit = int.Parse(TryGetXmlAttributeValue(node,"changelowerlimit")),
                ChangeUpperLimit = int.Parse(TryGetXmlAttributeValue(node,"changeupperlimit"))
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadAttributeTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.AttributeTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                AttackAttribute = (ServerClientShared.Definations.DaldedorAttributes)Enum.Parse(typeof(ServerClientShared.Definations.DaldedorAttributes), TryGetXmlAttributeValue(node,"attackattribute")),
                FireCoefficient = float.Parse(TryGetXmlAttributeValue(node,"firecoefficient"), CultureInfo.InvariantCulture),
                WaterCoefficient = float.Parse(TryGetXmlAttributeValue(node,"watercoefficient"), CultureInfo.InvariantCulture),
                GrassCoefficient = float.Parse(TryGetXmlAttributeValue(node,"grasscoefficient"), CultureInfo.InvariantCulture),
                LightCoefficient = float.Parse(TryGetXmlAttributeValue(node,"lightcoefficient"), CultureInfo.InvariantCulture),
                DarknessCoefficient = float.Parse(TryGetXmlAttributeValue(node,"darknesscoefficient"), CultureInfo.InvariantCulture),
                AdvantageAttribute = (ServerClientShared.Definations.DaldedorAttributes)Enum.Parse(typeof(ServerClientShared.Definations.DaldedorAttributes), TryGetXmlAttributeValue(node,"advantageattribute")),
                DisadvantageAttribute = (ServerClientShared.Definations.DaldedorAttributes)Enum.Parse(typeof(ServerClientShared.Definations.DaldedorAttributes), TryGetXmlAttributeValue(node,"disadvantageattribute"))
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadDaldedorBagExpandTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.DaldedorBagExpandTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                BagTopLimit = ushort.Parse(TryGetXmlAttributeValue(node,"bagtoplimit")),
                ConsumeRealMoney = uint.Parse(TryGetXmlAttributeValue(node,"consumerealmoney")),
                NextId = TryGetXmlAttributeValue(node,"nextid")
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadNormalGachaTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.NormalGachaTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                ItemId = TryGetXmlAttributeValue(node,"itemid"),
                Weight = int.Parse(TryGetXmlAttributeValue(node,"weight")),
                WeightPosition = int.Parse(TryGetXmlAttributeValue(node,"weightposition"))
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadRareGachaTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.RareGachaTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                ItemId = TryGetXmlAttributeValue(node,"itemid"),
                Weight = int.Parse(TryGetXmlAttributeValue(node,"weight")),
                WeightPosition = int.Parse(TryGetXmlAttributeValue(node,"weightposition")),
                IsShow =  int.Parse(TryGetXmlAttributeValue(node,"isshow")) == 1,
                IsFirstGacha =  int.Parse(TryGetXmlAttributeValue(node,"isfirstgacha")) == 1
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadEquipmentBagExpandTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.EquipmentBagExpandTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                BagTopLimit = ushort.Parse(TryGetXmlAttributeValue(node,"bagtoplimit")),
                ConsumeRealMoney = uint.Parse(TryGetXmlAttributeValue(node,"consumerealmoney")),
                NextId = TryGetXmlAttributeValue(node,"nextid")
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadActivityCountdownGiftTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.ActivityCountdownGiftTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                Type = (ServerClientShared.Definations.ActivityType)Enum.Parse(typeof(ServerClientShared.Definations.ActivityType), TryGetXmlAttributeValue(node,"type")),
                SerialNumber = int.Parse(TryGetXmlAttributeValue(node,"serialnumber")),
                ActivityUniqueId = TryGetXmlAttributeValue(node,"activityuniqueid"),
                SecondCount = int.Parse(TryGetXmlAttributeValue(node,"secondcount")),
                TemplateId = TryGetXmlAttributeValue(node,"templateid"),
                Count = int.Parse(TryGetXmlAttributeValue(node,"count")),
                Picture = TryGetXmlAttributeValue(node,"picture"),
                RelicCount = int.Parse(TryGetXmlAttributeValue(node,"reliccount"))
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadShopTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.ShopTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                ItemId = TryGetXmlAttributeValue(node,"itemid"),
                ItemCount = byte.Parse(TryGetXmlAttributeValue(node,"itemcount")),
                ItemDiscount = float.Parse(TryGetXmlAttributeValue(node,"itemdiscount"), CultureInfo.InvariantCulture),
                PlayerLevelLowerLimit = byte.Parse(TryGetXmlAttributeValue(node,"playerlevellowerlimit")),
                PlayerLevelUpperLimit = byte.Parse(TryGetXmlAttributeValue(node,"playerlevelupperlimit")),
                PlayerVipLowerLimit = byte.Parse(TryGetXmlAttributeValue(node,"playerviplowerlimit")),
                PlayerVipUpperLimit = byte.Parse(TryGetXmlAttributeValue(node,"playervipupperlimit"))
			};
		}
		
        private static ServerClientShared.Definations.ITemplate ReadSloganTemplateFromXml(NanoXMLNode node)
        {
            return new ServerClientShared.Templates.SloganTemplate
            {
				Id = TryGetXmlAttributeValue(node,"id"),
                SerialNumber = uint.Parse(TryGetXmlAttributeValue(node,"serialnumber")),
                Content = TryGetXmlAttributeValue(node,"content"),
                SexType = (ServerClientShared.Templates.SexTypes)Enum.Parse(typeof(ServerClientShared.Templates.SexTypes), TryGetXmlAttributeValue(node,"sextype"))
			};
		}
		

		
		private static List<ServerClientShared.Definations.TreasureDropInfo> ReadTreasureDropInfoListFromXml(NanoXMLNode node)
		{
			var templatelist = new List<ServerClientShared.Definations.TreasureDropInfo>();
			if(node != null && node.SubNodes.Count > 0)
			{
				ServerClientShared.Definations.TreasureDropInfo template;
				foreach(var item in node.SubNodes)
				{
				    try
				    {
				        template =  new ServerClientShared.Definations.TreasureDropInfo();
				        template.Id = TryGetXmlAttributeValue(item,"id");
                        template.TreasureLootRate = float.Parse(TryGetXmlAttributeValue(item,"treasurelootrate"), CultureInfo.InvariantCulture);
                        template.TreasureLootCount = byte.Parse(TryGetXmlAttributeValue(item,"treasurelootcount"));
                        templatelist.Add(template);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + item.Name);	
                    }
                }
             }				
			return templatelist; 
		}
		
        private static ServerClientShared.Definations.ITemplate ReadStageBossTemplateFromXml(NanoXMLNode node)
        {
            var template = new ServerClientShared.Templates.StageBossTemplate();
            template.Id = TryGetXmlAttributeValue(node,"id"); 
            template.Character = TryGetXmlAttributeValue(node,"character");
            template.Level = byte.Parse(TryGetXmlAttributeValue(node,"level")); 
            template.Hp = uint.Parse(TryGetXmlAttributeValue(node,"hp")); 
            template.Attack = uint.Parse(TryGetXmlAttributeValue(node,"attack")); 
            template.Defense = uint.Parse(TryGetXmlAttributeValue(node,"defense")); 
            template.SpAtk = uint.Parse(TryGetXmlAttributeValue(node,"spatk")); 
            template.SpDef = uint.Parse(TryGetXmlAttributeValue(node,"spdef")); 
            template.Speed = uint.Parse(TryGetXmlAttributeValue(node,"speed")); 
            var SkillInfoListNode = node.SubNodes.SingleOrDefault(x => x.Name == "SkillInfoList");
            template.SkillInfos = ReadSkillInfoListFromXml(SkillInfoListNode);
            return template;
        }
        

		
		private static List<ServerClientShared.Definations.BossId> ReadBossIdListFromXml(NanoXMLNode node)
		{
			var templatelist = new List<ServerClientShared.Definations.BossId>();
			if(node != null && node.SubNodes.Count > 0)
			{
				ServerClientShared.Definations.BossId template;
				foreach(var item in node.SubNodes)
				{
				    try
				    {
				        template =  new ServerClientShared.Definations.BossId();
				        template.Id = TryGetXmlAttributeValue(item,"id");
                        templatelist.Add(template);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + item.Name);	
                    }
                }
             }				
			return templatelist; 
		}
		#endregion


	}

}
