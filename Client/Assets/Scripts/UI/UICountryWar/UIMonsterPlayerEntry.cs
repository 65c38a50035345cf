/*
 * Shows one monster as a clickable row: a status sprite, HP, a line about who found it or called
 * for help, the minutes left, and its small portrait. The owning UIMonster panel is set once
 * through SetInstanceScript; UpdateData then fills the row from a WarMonster, and a click selects
 * that monster on the panel and switches it to its overview tab. Portrait textures are returned to
 * the resource manager's cache when replaced or destroyed.
 */
using System;
using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIMonsterPlayerEntry : ExtendedMonoBehaviour
    {
        #region Unity fields

        public UITexture TexIcon;
        public UILabel LblInfo;
        public UISprite SprAttacked;

        #endregion

        private UIMonster _instanceScript;
        private WarMonster _monster;

        #region Internal used methods

        internal void SetInstanceScript(UIMonster script)
        {
            _instanceScript = script;
        }

        /// <summary>
        /// A null monster is stored and the method returns, leaving the labels and sprite from the
        /// previous call unchanged.
        /// </summary>
        internal void UpdateData(WarMonster monster)
        {
            _monster = monster;

            if (_monster == null)
            {
                return;
            }

            // The sprite has three states: dead at HP 0 or below, otherwise attacked or attacking
            // depending on whether the current player has already hit this monster.
            if (_monster.HP <= 0)
            {
                SprAttacked.spriteName = "dead";
            }
            else
            {
                SprAttacked.spriteName = GameManager.Instance.CountryWarLogic.HasCurrentPlayerAttackedMonster(_monster)
                    ? "attacked"
                    : "attacking";
            }
            // For example, HP 300 of template Hp 1000 with 12 minutes left gives 300/1000, then
            // the event line, then the remaining minutes 12 on the third line.
            LblInfo.text = String.Format(_("{0}/{1}\n{2}\n剩余{3}分"), monster.HP, monster.WarMonsterTemplateInfo.Hp,
                GetPlayerEventStr(),
                GameManager.Instance.CountryWarLogic.GetRestMonsterLeaveMinute(_monster));

            // The row is shown before the icon load starts, as a coroutine needs an active object.
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
            StartCoroutine(CoLoadIcon(TexIcon, monster.DaldedorTemplateInfo.PictureLittle));
        }

        #endregion

        #region

        private IEnumerator CoLoadIcon(UITexture assetTexture, string assetId)
        {
            // Releases the earlier portrait before loading the new one, so repeated updates do not
            // pile up cached textures.
            DestroyIcon();
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                (string id, Texture2D o, string v, ResourceLoadResult result, string data) => { assetTexture.mainTexture = o; }));
        }

        private void OnDestroy()
        {
            DestroyIcon();
        }

        /// <summary>
        /// The widget is emptied first, and only a texture that was actually set is handed back to
        /// the cache.
        /// </summary>
        private void DestroyIcon()
        {
            Texture tTexture = TexIcon.mainTexture;
            TexIcon.mainTexture = null;
            if (tTexture == null)
            {
                return;
            }

            ResourceManager.Instance.DestroyCachedResource(tTexture);
        }

        /// <summary>
        /// Walks every event and keeps the last one of each kind, then picks one line by priority:
        /// the current player's own discovery, then a force-wide help call, then a guild help call,
        /// else an empty string.
        /// </summary>
        private string GetPlayerEventStr()
        {
            Guid triggerId = Guid.Empty;
            String militaryname = string.Empty;
            String townname = string.Empty;
            foreach (var tVEvent in _monster.MonsterEvents)
            {
                if (tVEvent.EventType == WarMonsterEventType.FindMonster)
                {
                    triggerId = tVEvent.Trigger;
                }
                else if (tVEvent.EventType == WarMonsterEventType.AskForceForHelp)
                {
                    militaryname = tVEvent.TriggerName;
                }
                else if (tVEvent.EventType == WarMonsterEventType.AskGuildForHelp)
                {
                    townname = tVEvent.TriggerName;
                }
            }
            // Only a FindMonster whose trigger is the current player counts; a discovery by anyone
            // else falls through to the help checks.
            if (triggerId == ClientApplication.Instance.CurrentPlayer.Id)
            {
                return String.Format(_("{0}发现"), ClientApplication.Instance.CurrentPlayer.Name);
            }
            // Trim makes a name of only spaces count as absent.
            if (militaryname.Trim() != String.Empty)
            {
                return String.Format(_("{0}求援(阵营)"), militaryname);
            }
            if (townname.Trim() != String.Empty)
            {
                return String.Format(_("{0}求援(战团)"), townname);
            }

            return string.Empty;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Relies on UpdateData having set a non-null monster; it writes the id into the panel and
        /// then triggers the overview tab as if it had been clicked.
        /// </summary>
        private void OnClick()
        {
            _instanceScript.WarMonsterId = _monster.Id;
            _instanceScript.OnClickTglOverview(_instanceScript.TglOverview.gameObject);
        }

        #endregion
    }
}
