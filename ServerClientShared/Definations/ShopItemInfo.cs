/*
 * Describes one shop slot: its position, the item template offered there, and whether it has
 * already been sold.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 商店物品信息
    /// </summary>
    [Serializable]
    public class ShopItemInfo
    {
        /// <summary>
        /// Slot and the sold flag are set to 0 and false explicitly, the same as their defaults, so
        /// a new entry is an unsold item in slot 0 until assigned.
        /// </summary>
        private byte _slot = 0;
        private string _templateId;
        private bool _haveBeenSold = false;

        /// <summary>
        /// 位置
        /// </summary>
        public byte Slot 
        {
            get { return _slot; }
            set { _slot = value; } 
        }

        /// <summary>
        /// 卖出商品模版id
        /// </summary>
        public string TemplateId 
        {
            get { return _templateId; }
            set { _templateId = value; } 
        }

        /// <summary>
        /// 是否已售出
        /// </summary>
        public bool HaveBeenSold 
        {
            get { return _haveBeenSold; }
            set { _haveBeenSold = value; } 
        }
    }
}
