/*
 * Carries an item entity to a UI screen, with a flag for where the item came from and a Unity
 * GameObject for the backpack. Each property reads and writes its own backing field with no
 * checks.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    public class ItemUIParameter : IUIParameter
    {
        /// <summary>
        /// Only these two sources exist, so a screen that opens from anywhere else needs a new
        /// member here.
        /// </summary>
        public enum FromFlag
        { 
            Backpack,
            DaldedorEvolution,
        }

        private Item item;
        /// <summary>
        /// 物品实体
        /// </summary>
        public Item Item
        {
            get { return item; }
            set { item = value; }
        }

        private FromFlag fromFlag;
        /// <summary>
        /// 指示物品实体来自哪个地方
        /// </summary>
        public FromFlag EnmFromFlag
        {
            get { return fromFlag; }
            set { fromFlag = value; }
        }

        private UnityEngine.GameObject backpackGameObject;
        public UnityEngine.GameObject BackpackGameObject
        {
            get { return backpackGameObject; }
            set { backpackGameObject = value; }
        }
    }
}
