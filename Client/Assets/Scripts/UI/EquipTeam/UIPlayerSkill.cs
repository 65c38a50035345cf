/*
 * Builds one row per key of the current player template's LevelLimitOfSkill and lets each row's
 * button learn that skill or raise it one level. Rows and _skillIds share one index: the row is
 * named "Item" + i, and a click parses that name back to i to pick _skillIds[i]. A click runs the
 * client-side check first, then only on Ok runs the server coroutine and takes its returned code.
 * Any code other than Ok shows a tip box, while Ok redraws just that row through UpdateItem.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// The skills of the player's template, one row each (Grid/Item0, Item1...: LblName, LblLevel,
    /// BtnLearn). The row's button learns the skill, or raises a learned one a level; a refusal,
    /// the client's or the server's, shows its code's message.
    /// </summary>
    internal class UIPlayerSkill : UIBase
    {
        public UIGrid Grid;
        public GameObject SkillItemPrefab;

        /// <summary>
        /// Skill ids in row order; a row's position here is the number in its object name, so the
        /// list and the row names must stay in step.
        /// </summary>
        private List<string> _skillIds;

        public override bool NeedMainMenuMask
        {
            get { return true; }
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            yield break;
        }

        protected override void InitializeComponents()
        {
            transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnClose));
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            // ToList takes a snapshot of the keys, so the indexes handed to the rows stay fixed
            // while the screen is open.
            _skillIds = GameLogic.PlayerSkillLogic.GetCurrentPlayerTemplate().LevelLimitOfSkill.Keys.ToList();
            for (int i = 0; i < _skillIds.Count; i++)
            {
                GameObject itemObject = (GameObject)Instantiate(SkillItemPrefab);
                // This name carries the index that OnClickBtnLearn parses back, e.g. "Item3" gives
                // 3; renaming rows breaks the click lookup.
                itemObject.name = "Item" + i;
                itemObject.transform.parent = Grid.transform;
                itemObject.transform.localScale = Vector3.one;
                itemObject.transform.Find("LblName").GetComponent<UILabel>().text = GameLogic.PlayerSkillLogic.GetPlayerSkillTemplateBySkillId(_skillIds[i]).Name;
                // Every row shares one handler; the row is told apart only by its button's parent
                // name.
                UIEventListener.Get(itemObject.transform.Find("BtnLearn").gameObject).onClick = OnClickBtnLearn;
                UpdateItem(i);
            }
            // Runs once after all rows are parented, so the grid lays them out in one pass.
            Grid.Reposition();
        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnDisableInternal()
        {
        }

        protected override void OnDestroyInternal()
        {
        }

        public void OnClickBtnClose()
        {
            Manager.HideUI(Id);
        }

        /// <summary>
        /// The level, 0 before the skill is learned, and what the button does next.
        /// </summary>
        private void UpdateItem(int index)
        {
            Transform item = Grid.transform.Find("Item" + index);
            byte level;
            // TryGetValue leaves level at 0 when the skill is absent, so an unlearned skill reads
            // "Lv.0".
            bool learned = ClientApplication.Instance.CurrentPlayer.PlayerSkills.TryGetValue(_skillIds[index], out level);
            item.Find("LblLevel").GetComponent<UILabel>().text = "Lv." + level;
            item.Find("BtnLearn/Label").GetComponent<UILabel>().text = learned ? _("升级") : _("学习");
        }

        private void OnClickBtnLearn(GameObject go)
        {
            // The button's parent is the row, so "Item2" with "Item" removed parses to 2; a parent
            // not named that way makes int.Parse throw.
            StartCoroutine(CoLearnOrLevelUp(int.Parse(go.transform.parent.name.Replace("Item", string.Empty))));
        }

        private IEnumerator CoLearnOrLevelUp(int index)
        {
            string skillId = _skillIds[index];
            PlayerSkillOperations logic = GameLogic.PlayerSkillLogic;
            byte level;
            // Learned state and level are read again at click time rather than taken from the
            // label.
            bool learned = ClientApplication.Instance.CurrentPlayer.PlayerSkills.TryGetValue(skillId, out level);
            GameErrorCode error = learned ? logic.CanLevelUpPlayerSkill(skillId) : logic.CanLearnPlayerSkill(skillId);
            if (error == GameErrorCode.Ok)
            {
                // A level-up asks for the current level plus one, so a skill at Lv.3 requests 4;
                // an unlearned skill is learned instead.
                var co = StartCoroutine<GameErrorCode>(learned ? logic.CoLevelUpPlayerSkill(skillId, (byte)(level + 1)) : logic.CoLearnPlayerSkill(skillId));
                yield return co.ActualCoroutine;
                // The server's code replaces the client check's Ok.
                error = co.ReturnValue;
            }

            // Reached with either the client check's refusal or the server's.
            if (error != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(error), 2f);
                yield break;
            }
            // Only a success redraws the row, switching the button text once the skill is learned.
            UpdateItem(index);
        }
    }
}
