/*
 * Keeps item counts keyed by template id, each entry a TemplateWithCount, plus a luck-point
 * counter. AddItem adds to an existing entry or creates one; ConsumeItem checks presence and
 * amount before subtracting and deletes the entry once its count reaches zero; HasEnoughItem and
 * GetItemCount only read. Items must be non-null before any of these run, which CreateForNet
 * ensures by giving it an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ItemInventoryEntity : IEntity, IItemInventoryEntity
    {
        private ItemInventoryEntity()
        {


        }

        private uint _levelUpJewelLuckPoint;
        public uint LevelUpJewelLuckPoint
        {
            get { return _levelUpJewelLuckPoint; }
            set { _levelUpJewelLuckPoint = value; }
        }

        private Dictionary<string, TemplateWithCount> _items;
        public Dictionary<string, TemplateWithCount> Items
        {
            get { return _items; }
            set { this._items = value; }
        }

        #region ITransactable 成员
        private bool _isClientEntity = false;
        public bool IsClientEntity { get { return _isClientEntity; } }
        #endregion

        /// <summary>
        /// Example: AddItem("a", 3) on an empty inventory creates Count 3, and a second
        /// AddItem("a", 2) raises it to 5. count is not checked, so zero creates an entry with
        /// Count 0 and a negative value lowers an existing count.
        /// </summary>
        public void AddItem(string templateId, int count, LogEventTypes.ItemChangeReason reason)
        {

            if (this.Items.ContainsKey(templateId))
            {
                this.Items[templateId].Count += count;
            }
            else
            {
                this.Items.Add(
                    templateId, 
                    new TemplateWithCount()
                    { 
                        TemplateId = templateId,
                        Count = count
                    }
                );
            }
        }

        public GameErrorCode ConsumeItem(string templateId, int count, LogEventTypes.ItemChangeReason reason)
        {
            
            if (!this.Items.ContainsKey(templateId))
            {
                return GameErrorCode.ItemNotExist;
            }

            if (this.Items[templateId].Count < count)
            {
                return GameErrorCode.ItemNotEnough;
            }

            // Example: with Count 5, consuming 6 returns ItemNotEnough and leaves the entry alone;
            // consuming 5 drops it to 0 and removes the key, so later lookups treat the template
            // as absent.
            this.Items[templateId].Count -= count;
            if (this.Items[templateId].Count == 0)
            {
                this.Items.Remove(templateId);
            }

            return GameErrorCode.Ok;
        }

        public GameErrorCode HasEnoughItem(string templateId, int count)
        {
            // An unknown template reports ItemNotEnough here, unlike ConsumeItem, which reports
            // ItemNotExist.
            if (!this.Items.ContainsKey(templateId))
            {
                return GameErrorCode.ItemNotEnough;
            }

            if (this.Items[templateId].Count < count)
            {
                return GameErrorCode.ItemNotEnough;
            }

            return GameErrorCode.Ok;
        }

        /// <summary>
        /// A missing template reads as 0 instead of throwing.
        /// </summary>
        public int GetItemCount(string templateId)
        {
            if (!this.Items.ContainsKey(templateId))
            {
                return 0;
            }
            return this.Items[templateId].Count;
        }

        /// <summary>
        /// The private constructor leaves Items null, so instances must come from here before any
        /// of the methods above run.
        /// </summary>
        public static ItemInventoryEntity CreateForNet()
        {
            var entity = new ItemInventoryEntity();
            entity.Items = new Dictionary<string,TemplateWithCount>();
            return entity;
        }


    }
}
