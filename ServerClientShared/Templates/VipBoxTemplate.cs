/*
 * Maps a VipBox record: the item it stands for, the VIP level and real money it requires, and the
 * items with counts it contains.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("VipBox")]
    public class VipBoxTemplate : ITemplate
    {
        public String Id { get; internal set; }

        public String ItemId { get; internal set; }

        public Byte RequireVipLevel { get; internal set; }

        public UInt32 ConsumeRealMoney { get; internal set; }

        public List<TemplateWithCount> Items { get; internal set; }
    }
}
