/*
 * Tells the recharge screen whether to show VIP info; defaults to false.
 */
using UnityEngine;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters 
{
    public class RechargeParameter : IUIParameter
    {
        private bool viewVipInfo = false;
        public bool ViewVipInfo
        {
            get { return viewVipInfo; }
            set { viewVipInfo = value; }
        }
        
    }
}
