using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    /// <summary>
    /// The daldedor to show and how much detail to show for it.
    /// </summary>
    public class SingleDaldedorUIParameter : IUIParameter
    {
        /// <summary>
        /// 要显示的神兽的实体
        /// </summary>
        private Entities.Daldedor entity;

        public Entities.Daldedor Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        private bool detailInfo;

        /// <summary>
        /// True opens the detailed view of the daldedor.
        /// </summary>
        public bool DetailInfo
        {
            get { return detailInfo; }
            set { detailInfo = value; }
        }

        private bool flag;

        private Action callback;

    }
}
