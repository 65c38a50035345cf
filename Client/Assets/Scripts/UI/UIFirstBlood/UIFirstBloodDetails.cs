/*
 * Shows the details of one reward in a popup panel. UIFirstBlood makes the panel visible and calls
 * UpdateData with the values stored on the clicked entry. The exit button, wired in Awake, hides
 * the panel again.
 */
using UnityEngine;
using Assets.Scripts.UI.Tools;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ServerClientShared.Templates;



namespace Assets.Scripts.UI.UIFirstBlood
{
    internal class UIFirstBloodDetails : ExtendedMonoBehaviour
    {
        #region Variables

        public UITexture TexIcon;
        public UISprite SprIconBg;
        public UISprite SprFrame;
        public UITexture TexFrame;
        public UILabel LblNum;
        public UISprite SprStar;
        public UILabel LblName;
        public UILabel LblDescription;
        public UIButton BtnExit;

        
        #endregion


        private void Awake()
        {
            UIEventListener.Get(BtnExit.gameObject).onClick = BtnExit_Click;
        }

        internal void UpdateData(Texture tex2D, byte rarity, ulong count, string entryName, string description)
        {
            // Count, star and background are hidden first, so values left from a previously shown
            // entry disappear unless this call shows them again.
            UITools.Instance.HideGameObject(LblNum.gameObject, SprStar.gameObject, SprIconBg.gameObject);
            
            TexIcon.mainTexture = tex2D;
            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, rarity, SprFrame);

            // A count of 1 is not shown, so a single daldedor shows no "×1".
            if (count > 1)
            {
                UITools.Instance.ShowGameObject(LblNum.gameObject);
                LblNum.text = string.Format(_("×{0}"), count);
            }
            if (rarity > 0)
            {
                UITools.Instance.ShowGameObject(SprStar.gameObject, SprIconBg.gameObject);
                // The star strip is 29 pixels wide per rarity point, so rarity 3 gives 87. Rarity
                // 0 keeps both the star and the background hidden.
                SprStar.width = 29*rarity;
                SpriteTools.Instance.SetIconBGByRarity(SprIconBg,rarity);
            }
            LblName.text = entryName;
            LblDescription.text = description;
        }

        private void BtnExit_Click(GameObject go)
        {
            UITools.Instance.HideGameObject(gameObject);
        }
    }
}
