/*
 * Stores two plain values, LastFreeRareGachaTime and IsFirstRareGacha, with no logic between them.
 * The private constructor makes CreateForNet the only way to get an instance from outside the
 * class.
 */
using System;

using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class GachaEntity : IEntity, IGachaEntity
    {
        private GachaEntity()
        {
        }

        private DateTime _lastFreeRareGachaTime;
        public DateTime LastFreeRareGachaTime
        {
            get { return _lastFreeRareGachaTime; }
            set { _lastFreeRareGachaTime = value; }
        }

        private bool _isFirstRareGacha;
        public bool IsFirstRareGacha
        {
            get { return _isFirstRareGacha; }
            set { _isFirstRareGacha = value; }
        }


        /// <summary>
        /// New instances have LastFreeRareGachaTime at DateTime.MinValue and IsFirstRareGacha false
        /// until a caller sets them.
        /// </summary>
        public static GachaEntity CreateForNet()
        {
            return new GachaEntity();
        }

        #region ITransactable 成员
        public bool IsClientEntity { get { return false; } }
        #endregion
    }
}
