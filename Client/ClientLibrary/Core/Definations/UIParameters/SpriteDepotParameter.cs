using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    /// <summary>
    /// Settings for opening the daldedor depot; the mode decides how a selection is used.
    /// </summary>
    public class SpriteDepotParameter : IUIParameter
    {
        /// <summary>
        /// 打开神兽仓库的模式
        /// </summary>
        public enum EnterIntoDepot
        {
            BrowseMode,
            singleMode,
            EventMode,
            EvolutionMode,
            MultiSelect,
            AddSpirit
        }

        private int gridIndex;

        /// <summary>
        /// Grid cell the depot was opened for.
        /// </summary>
        public int GridIndex
        {
            get { return gridIndex; }
            set { gridIndex = value; }
        }

        private EnterIntoDepot intoDepot;

        public EnterIntoDepot IntoDepot
        {
            get { return intoDepot; }
            set { intoDepot = value; }
        }

        private OperationType teamOperation;

        /// <summary>
        /// Team operation to carry out with the chosen daldedor.
        /// </summary>
        public OperationType TeamOperation
        {
            get { return teamOperation; }
            set { teamOperation = value; }
        }

        private int limitRarity;
        /// <summary>
        /// 钓鱼活动，神兽要求的橙色星及以上数量
        /// </summary>
        public int LimitRarity
        {
            get { return limitRarity; }
            set { limitRarity = value; }
        }

        /// <summary>
        /// 当前选中的神兽
        /// </summary>
        private Entities.Daldedor currentSelectDaldedor;

        public Entities.Daldedor CurrentSelectDaldedor
        {
            get { return currentSelectDaldedor; }
            set { currentSelectDaldedor = value; }
        }
    }
}
