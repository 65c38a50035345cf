using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// One equipment slot of the team screen, named Item1 to Item10 after its slot: the piece's
    /// icon, enhance level and jewel sockets (Diamond), and a red marker when a better piece is
    /// in the bag. A click opens the piece in the equipment screen, read-only in ViewMode.
    /// </summary>
    internal class UIPlayerEquipItem : ExtendedMonoBehaviour
    {
        public UITexture Icon;
        public UILabel LblLevel;
        public UISprite RedTip;
        public GameObject Diamond;

        private UIEquipTeam _owner;

        /// <summary>
        /// True when the equipment belongs to another player and is only looked at.
        /// </summary>
        public bool ViewMode { get; set; }

        public void InitData(UIEquipTeam owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// A null piece leaves the slot empty.
        /// </summary>
        public void UpdateItemData(PlayerEquipment equipment)
        {
            LblLevel.text = equipment == null ? string.Empty : "+" + equipment.EnhanceLevel;
            CommonUtility.SetEquipDiamondInfo(Diamond, true, equipment);
            FreeItemRes();
            if (equipment != null)
            {
                StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(equipment.Template.PictureSmall,
                    (id, o, v, result, data) => Icon.mainTexture = o));
            }
        }

        public void ShowRedTip(bool show)
        {
            RedTip.enabled = show;
        }

        /// <summary>
        /// Releases the icon back to the resource cache.
        /// </summary>
        public void FreeItemRes()
        {
            Texture texture = Icon.mainTexture;
            Icon.mainTexture = null;
            if (texture != null)
            {
                ResourceManager.Instance.DestroyCachedResource(texture);
            }
        }

        /// <summary>
        /// Tells the team screen which slot is being changed (AddEquipCallBack writes the new
        /// piece there) and opens the slot's piece.
        /// </summary>
        private void OnClick()
        {
            int index = int.Parse(gameObject.name.Replace("Item", string.Empty)) - 1;
            UIEquipTeam._selectEquipSlotIndex = index;
            _owner.SetSelectedEquipment(index);

            var param = new PlayerEquipmentUIParameter
            {
                Equipment = _owner.GetEquipmentByIndex(index),
                PreviewMode = ViewMode
            };
            StartCoroutine(UIManager.Instance.CoShowUI("UI_PlayerEquipmentGroup", _owner, param));
        }
    }
}
