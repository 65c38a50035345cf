/*
 * Fills one row of a monster's attack log: the event time, the trigger's name coloured by the
 * player's force, and a phrase chosen by event type. The owning UIMonster panel passes itself in,
 * and its WarMonsterId picks the monster whose boss name appears in the text. Each call to
 * UpdateData rebuilds both labels from scratch.
 */
using System;
using System.Text;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIMonsterAttackInfoEntry : ExtendedMonoBehaviour
    {
        #region Unity fields

        public UILabel LblTime;
        public UILabel LblContent;

        #endregion

        private UIMonster _instanceScript;

        #region Internal used methods

        /// <summary>
        /// Builds the content text in one StringBuilder: the coloured trigger name always comes
        /// first and the event-type case appends the rest. For example, a FightWithMonster event
        /// with Data "1200" reads as the trigger name, then the red boss name, then the red damage
        /// value 1200 between the fixed phrases.
        /// </summary>
        internal void UpdateData(WarMonsterEventInfo info, UIMonster script)
        {
            _instanceScript = script;

            // The monster comes from the panel's currently selected WarMonsterId, not from the
            // event, so every row in one log names the same boss; only the find, fight and kill
            // cases read it.
            WarMonster monster = GameManager.Instance.CountryWarLogic.GetMonser(_instanceScript.WarMonsterId);
            // ToShortTimeString formats by the current culture, so the time layout can vary
            // between devices.
            LblTime.text = info.TriggerTime.ToShortTimeString();
            StringBuilder sb = new StringBuilder();
            // The colour is chosen from the local player's force type, not from the trigger's own
            // force.
            sb.Append(GameManager.Instance.CountryWarLogic.GetColorStrByForceType(
                GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType, info.TriggerName));

            switch (info.EventType)
            {
                    #region

                case WarMonsterEventType.FindMonster:
                    sb.Append(_("发现了"));
                    sb.Append(CommonUtility.GetColoredTextString(monster.WarMonsterTemplateInfo.BossName, Color.red));
                    break;
                case WarMonsterEventType.AskGuildForHelp:
                    sb.Append(_("向战团发出求援"));
                    break;
                case WarMonsterEventType.AskForceForHelp:
                    sb.Append(_("向"));
                    sb.Append(GameManager.Instance.CountryWarLogic.GetColorForceNameByForceType(
                        GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType, false));
                    sb.Append(_("发出求援"));
                    break;
                case WarMonsterEventType.FightWithMonster:
                    sb.Append(_("对"));
                    sb.Append(CommonUtility.GetColoredTextString(monster.WarMonsterTemplateInfo.BossName, Color.red));
                    sb.Append(_("造成"));
                    sb.Append(CommonUtility.GetColoredTextString(info.Data, Color.red));
                    sb.Append((_("点伤害")));
                    break;
                // FightEnd adds no text, so the row shows only the coloured trigger name.
                case WarMonsterEventType.FightEnd:
                    break;
                case WarMonsterEventType.KillMonster:
                    sb.Append(_("杀死了"));
                    sb.Append(CommonUtility.GetColoredTextString(monster.WarMonsterTemplateInfo.BossName, Color.red));
                    break;
                // Any event type without a case here throws instead of showing a row with partial
                // text.
                default:
                    throw new ArgumentOutOfRangeException();

                    #endregion
            }

            LblContent.text = sb.ToString();
        }

        #endregion
    }
}
