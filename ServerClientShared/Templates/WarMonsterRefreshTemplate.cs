/*
 * Holds one refresh row: an Id, a serial number, a kill-count lower limit, and a list of levels
 * that is built by parsing a comma-separated string. The list can only be filled through the
 * write-only RefreshLevelStr setter.
 */
using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 军需官系统刷新模板类
    /// </summary>
    [TemplateMappingOptions("WarMonsterRefresh")]
    public class WarMonsterRefreshTemplate:ITemplate
    {
        #region Public Property

		private string _id;
        /// <summary>
        /// Id
        /// </summary>
        public string Id
		{
			get { return _id;}
			internal set { _id = value; }
		}

		private int _serialNumber;
        public int SerialNumber
		{
			get { return _serialNumber;}
			internal set { _serialNumber = value; }
		}

		private int _killCountLowerLimit;
        /// <summary>
        /// Boss刷新击杀次数下限
        /// </summary>
        public int KillCountLowerLimit
		{
			get { return _killCountLowerLimit;}
			internal set { _killCountLowerLimit = value; }
		}

        /// <summary>
        /// Write-only input: assigning "3,,7" yields [3, 7] because empty pieces are dropped, and
        /// int.Parse tolerates surrounding spaces as in "3, 7". A non-numeric piece throws
        /// FormatException, and a null value throws when Split is called.
        /// </summary>
        public string RefreshLevelStr
        {
            set 
            {
                // A fresh list is created on every assignment, so the last string set replaces any
                // earlier levels instead of adding to them.
                RefreshLevelList = new List<int>();
                foreach (string str in value.Split(new string[] { ","}, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    RefreshLevelList.Add(int.Parse(str));
                }
            }
        }

        /// <summary>
        /// Stays null until RefreshLevelStr is assigned; values keep their input order and
        /// duplicates are not removed.
        /// </summary>
        [NoXmlMapping]
        public List<int> RefreshLevelList { get; private set; }

        #endregion Public Property
	}
}
