/*
 * Shows one PvP enemy in the picker grid: name, military rank title and level, the uploaded
 * avatar, and an attack button. UIPvp calls SetInstanceScript once to wire the button, then
 * UpdateData for each fetched enemy. An attack looks up the district from the parent's ZoneId,
 * runs the server attack, and on success asks the parent to refetch its enemy list.
 */
using System.Collections;
using Assets.Scripts.Platform;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIPvpEntry : ExtendedMonoBehaviour
    {
        #region Unity fields

        public UITexture TexIcon;
        public UIButton BtnAttack;               //攻击按钮
        public UILabel LblInfo;
        #endregion

        #region Instance fields

        private UIPvp _instanceScript;
        private WarEnemyInfo _warEnemyInfo;

        #endregion

        #region Instance methods

        /// <summary>
        /// Sets the click handler by assignment, so calling this again replaces the handler rather
        /// than adding a second one.
        /// </summary>
        internal void SetInstanceScript(UIPvp script)
        {
            _instanceScript = script;
            UIEventListener.Get(BtnAttack.gameObject).onClick = OnClickBtnAttack;
            BtnAttack.transform.FindChild("Label").GetComponent<UILabel>().text = _("攻击");
        }

        /// <summary>
        /// A null enemy is stored and the method returns, leaving the row's earlier text and avatar
        /// in place.
        /// </summary>
        internal void UpdateData(WarEnemyInfo data)
        {
            _warEnemyInfo = data;
            if (_warEnemyInfo == null)
            {
                return;
            }
            // The rank title is worked out from the enemy's war points together with the enemy
            // force type, not the player's own.
            LblInfo.text = string.Format(_("姓名    {0}\n军衔    {1}\n等级    {2}")
                , _warEnemyInfo.Name
                , GameManager.Instance.CountryWarLogic.GetWarMilitaryRankTitle(
                    _warEnemyInfo.WarPoint, GameManager.Instance.CountryWarLogic.GetEnemyForceType())
                , _warEnemyInfo.Level);

            UpLoadFileManager.Instance.LoadPhoto(data.PlayerId, data.AvatarIconId, data.UploadAvatarTime, LoaeRecordPlayerIconCallback);
        }
        /// <summary>
        /// Releases the texture currently shown before showing the newly loaded avatar.
        /// </summary>
        private void LoaeRecordPlayerIconCallback(Texture2D tex, bool iscache)
        {
            DestroyIcon();
            TexIcon.mainTexture = tex;
        }
        private void OnDestroy()
        {
            DestroyIcon();
        }
        private void DestroyIcon()
        {
            // The widget is emptied first; a null texture means nothing was set, so nothing is
            // released.
            Texture tTexture = TexIcon.mainTexture;
            TexIcon.mainTexture = null;
            if (tTexture == null)
            {
                return;
            }

            ResourceManager.Instance.DestroyCachedResource(tTexture);
        }
        #endregion

        #region Event handlers

        private void OnClickBtnAttack(GameObject go)
        {
            StartCoroutine(CoAttackEnemy());
        }

        /// <summary>
        /// The district indexer throws if the parent's ZoneId has no entry in
        /// DistrictInfoDictionary.
        /// </summary>
        private IEnumerator CoAttackEnemy()
        {
            var tmpDistrictInfo = GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[_instanceScript.ZoneId];
            // ShowFindMonster is handed to the attack coroutine as a callback, so the logic
            // decides when the four-second tip appears.
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoAttackEnemy(_warEnemyInfo.PlayerId, tmpDistrictInfo, ShowFindMonster));
            yield return co.ActualCoroutine;
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                UIManager.Instance.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(co.ReturnValue), 2f);
                // For this one error code, all country-war child panels are closed and the map is
                // refreshed, instead of leaving the picker open.
                if (co.ReturnValue == GameErrorCode.CouldNotFindInformation)
                {
                    GameManager.Instance.CountryWarLogic.OnCloseAllCountryWarChildPanelAndRefreshMap();
                }
            }
            else
            {
                // Reuses the parent's refresh handler, so a failed refetch there cancels the
                // picker's load.
                _instanceScript.OnClickBtnRefresh(_instanceScript.BtnRefresh.gameObject);
            }
        }

        private void ShowFindMonster()
        {
            UIManager.Instance.ShowTipBox(_("发现神兽"), 4f);
        }

        #endregion
    }
}
