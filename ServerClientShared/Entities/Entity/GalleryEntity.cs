/*
 * Wraps a BigFlags bit set held in a readonly field and exposes only reads of it: HasFlag tests
 * one bit and GetInt32RawData hands back its Int32 raw data. Instances come from two factories,
 * one taking an existing BigFlags and one building a BigFlags(0).
 */
using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class GalleryEntity : IEntity, IGalleryEtity
    {
        private readonly Dalnolio.Utilities.BigFlags _collectionDaldedors;

        private GalleryEntity(Dalnolio.Utilities.BigFlags bigFlags)
        {
            this._collectionDaldedors = bigFlags;
        }

        #region ITransactable 成员
        private bool _isClientEntity = false;
        public bool IsClientEntity { get { return _isClientEntity; } }
        #endregion

        public int[] GetInt32RawData()
        {
            return _collectionDaldedors.GetInt32RawData();
        }

        public static GalleryEntity CreateGalleryEntity(Dalnolio.Utilities.BigFlags bigFlags)
        {
            return new GalleryEntity(bigFlags);
        }

        public static GalleryEntity CreateEmptyGalleryEntity()
        {
            return new GalleryEntity(new Dalnolio.Utilities.BigFlags(0));
        }

        /// <summary>
        /// Delegates straight to BigFlags.HasFlag, so the valid range of bit, and what happens
        /// outside it, are whatever BigFlags defines.
        /// </summary>
        public bool HasFlag(int bit)
        {
            return _collectionDaldedors.HasFlag(bit);
        }
    }
}
