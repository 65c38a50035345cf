namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.Scripts.UI;
    using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// 界面管理器：opens screens by asset id under UIManager/UIRoot and closes them, and shows
    /// the tip and message boxes there.
    /// </summary>
    public class UIManager : SingletonMonoBehaviourBase<UIManager>
    {
        /// <summary>
        /// The screen class of each asset id. An id without one (a screen the code does not hold)
        /// fails as a missing resource does.
        /// </summary>
        private static readonly Dictionary<string, Type> ScreenTypes = new Dictionary<string, Type>
        {
            { "UI_Login", typeof(Assets.Scripts.UI.Login.UILogin) },
            { "UI_MainMenu", typeof(UIMainMenu) },
            { "UI_CountryWar", typeof(Assets.Scripts.UI.UICountryWar.UICountryWar) },
            { "UI_CountryWarSelectForce", typeof(Assets.Scripts.UI.UICountryWar.UISelectForce) },
            { "UI_CountryWarGuidance", typeof(Assets.Scripts.UI.UICountryWar.UICountryWarGuidance) },
            { "UI_DistrictInfo", typeof(Assets.Scripts.UI.UICountryWar.UIDistrictInfo) },
            { "UI_PVP", typeof(Assets.Scripts.UI.UICountryWar.UIPvp) },
            { "UI_Monster", typeof(Assets.Scripts.UI.UICountryWar.UIMonster) },
            { "UI_GlobalRankList", typeof(Assets.Scripts.UI.UICountryWar.UIRankList) },
            { "UI_SenkiConquest", typeof(Assets.Scripts.UI.UICountryWar.UISenkiConquest) },
            { "UI_SeaWar", typeof(Assets.Scripts.UI.SeaWar.UISeaWar) },
            { "UI_IslandDaldedor", typeof(Assets.Scripts.UI.IslandDaldedorSelect.UIIslandDaldedorSelect) },
            { "UI_Fight", typeof(Assets.Scripts.UI.Fight.UIFight) },
            { "UI_FightWindow", typeof(Assets.Scripts.UI.Fight.UIFightWindow) },
            { "UI_FirstBlood", typeof(Assets.Scripts.UI.UIFirstBlood.UIFirstBlood) },
            { "UI_RechargeVip", typeof(Assets.Scripts.UI.RechargeVip.UIRecharge) },
            { "UI_RankList", typeof(Assets.Scripts.UI.RankList.UIRankList) },
            { "UIActivity", typeof(Assets.Scripts.UI.Activity.UIActivity) },
            { "UI_EquipTeam", typeof(Assets.Scripts.UI.EquipTeam.UIEquipTeam) },
            { "UI_Depot", typeof(Assets.Scripts.UI.UIDepot.UIDepot) },
            { "UI_PlayerEquipmentGroup", typeof(Assets.Scripts.UI.EquipTeam.UIPlayerEquipmentGroup) },
            { "UI_PlayerSkill", typeof(Assets.Scripts.UI.EquipTeam.UIPlayerSkill) },
        };

        /// <summary>
        /// Each screen draws in its own band of panel depths, one band above the last opened.
        /// </summary>
        private const int DepthBand = 1000;

        /// <summary>
        /// The open screens, loading ones included, in the order they were opened.
        /// </summary>
        private readonly List<UIBase> _screens = new List<UIBase>();

        private Transform _uiRoot;

        private GameObject _tipBox;

        private UIManager()
        {
        }

        /// <summary>
        /// Finds the scene's UIManager/UIRoot (building it when the scene has none) and tells the
        /// others the UI can be used.
        /// </summary>
        protected override void OnAwake()
        {
            var root = GameObject.Find("UIManager/UIRoot");
            if (root == null)
            {
                var manager = GameObject.Find("UIManager");
                if (manager == null)
                {
                    manager = new GameObject("UIManager");
                }

                root = new GameObject("UIRoot");
                root.AddComponent<UIRoot>();
                root.transform.parent = manager.transform;
            }

            _uiRoot = root.transform;
            EventSenders.UIEventHolder.OnUiManagerReady();
        }

        /// <summary>
        /// Loads the screen of the asset id, puts it under UIRoot named by its id and runs its
        /// loading order; it ends when the screen is shown or has failed. A screen opened with a
        /// parent becomes a child of the first-level screen above that parent. The last flag is
        /// kept as the callers pass it; every screen opens the same way here.
        /// </summary>
        public IEnumerator CoShowUI(string id, UIBase parent = null, IUIParameter param = null, bool flag = false)
        {
            Type screenType;
            if (!ScreenTypes.TryGetValue(id, out screenType))
            {
                DebugLog.LogError("UI resource not found: {0}", id);
                yield break;
            }

            GameObject prefab = null;
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<GameObject, string>(id,
                (assetId, asset, version, result, data) => prefab = asset, false));
            if (prefab == null)
            {
                DebugLog.LogError("UI resource not found: {0}", id);
                yield break;
            }

            var go = (GameObject)Instantiate(prefab);
            go.name = id;
            go.transform.parent = _uiRoot;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.layer = _uiRoot.gameObject.layer;
            var panel = go.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.depth = NextDepthBand();
            }

            var ui = (UIBase)go.AddComponent(screenType);
            ui.Manager = this;
            ui.Id = id;
            ui.Parent = parent;
            _screens.Add(ui);

            yield return ui.StartCoroutine(ui.CoLoad(param));

            // Hidden while it loaded: nothing more to do.
            if (!_screens.Contains(ui))
            {
                yield break;
            }

            // Cancelled, or failed with an exception (logged): closed unseen.
            if (!ui.Loaded)
            {
                Close(ui);
                yield break;
            }

            ui.Shown = true;
            var owner = FindFirstLevel(parent);
            if (owner != null && owner != ui)
            {
                owner.Add(ui);
            }

            EventSenders.UIEventHolder.OnUIShowed(ui);
        }

        /// <summary>
        /// Closes the last opened screen of this id, if one is open.
        /// </summary>
        public void HideUI(string id)
        {
            for (int i = _screens.Count - 1; i >= 0; i--)
            {
                if (_screens[i].Id == id)
                {
                    Hide(_screens[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Closes the screen, and first the child screens of a first-level one; the screens that
        /// were shown are announced as hidden.
        /// </summary>
        private void Hide(UIBase ui)
        {
            if (!_screens.Contains(ui))
            {
                return;
            }

            var firstLevel = ui as FirstLevelUIBase;
            if (firstLevel != null)
            {
                for (int i = firstLevel.Count - 1; i >= 0; i--)
                {
                    Hide(firstLevel.GetChildByIndex(i));
                }
            }

            var owner = FindFirstLevel(ui.Parent);
            if (owner != null)
            {
                owner.Remove(ui);
            }

            Close(ui);
            if (ui.Shown)
            {
                EventSenders.UIEventHolder.OnUIHidden(ui);
            }
        }

        public bool IsUIExistByName(string name)
        {
            foreach (var ui in _screens)
            {
                if (ui.gameObject.name == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A short notice: UIRoot/TipBox with the text in its Label, gone after the given seconds.
        /// One shows at a time: a new tip takes the place of the one showing.
        /// </summary>
        public void ShowTipBox(string text, float seconds)
        {
            CloseBox(_tipBox);
            _tipBox = CreateBox("TipBox");
            CreateLabel(_tipBox, "Label", text);
            StartCoroutine(CoCloseBoxAfter(_tipBox, seconds));
        }

        /// <summary>
        /// A changed attribute (e.g. "战斗力+120") in the given colour: UIRoot/AttributeTipBox with
        /// its Label, gone after the given seconds.
        /// </summary>
        public void ShowAttributeChangeTipBox(string text, Color color, float seconds)
        {
            var box = CreateBox("AttributeTipBox");
            CreateLabel(box, "Label", text).color = color;
            StartCoroutine(CoCloseBoxAfter(box, seconds));
        }

        /// <summary>
        /// A question or notice the player answers: UIRoot/MessageBox with the labels Title and
        /// Content and the buttons BtnConfirm and BtnCancel (no cancel button when okOnly), each
        /// with its text in a Label. A click closes the box and then runs that button's action.
        /// isModal and isTop are kept as the callers pass them; every box here stays above the
        /// screens until it is answered.
        /// </summary>
        public void ShowMessageBox(string title, string content, string confirmText, string cancelText,
            bool okOnly = false, bool isModal = false, bool isTop = false,
            Action confirmAction = null, Action cancelAction = null)
        {
            var box = CreateBox("MessageBox");
            CreateLabel(box, "Title", title);
            CreateLabel(box, "Content", content);
            CreateButton(box, "BtnConfirm", confirmText, confirmAction);
            if (!okOnly)
            {
                CreateButton(box, "BtnCancel", cancelText, cancelAction);
            }
        }

        private static FirstLevelUIBase FindFirstLevel(UIBase ui)
        {
            while (ui != null && !(ui is FirstLevelUIBase))
            {
                ui = ui.Parent;
            }

            return ui as FirstLevelUIBase;
        }

        private int NextDepthBand()
        {
            int depth = 0;
            foreach (var ui in _screens)
            {
                var panel = ui.GetComponent<UIPanel>();
                if (panel != null && panel.depth > depth)
                {
                    depth = panel.depth;
                }
            }

            return depth / DepthBand * DepthBand + DepthBand;
        }

        /// <summary>
        /// Takes the screen off the open list and out of UIRoot at once, so a screen opened in
        /// its place is the one found by path; its OnDestroy runs at the end of the frame.
        /// </summary>
        private void Close(UIBase ui)
        {
            _screens.Remove(ui);
            Discard(ui.gameObject);
        }

        private GameObject CreateBox(string name)
        {
            var box = new GameObject(name);
            box.transform.parent = _uiRoot;
            box.layer = _uiRoot.gameObject.layer;
            return box;
        }

        private static UILabel CreateLabel(GameObject parent, string name, string text)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.layer = parent.layer;
            var label = go.AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        private void CreateButton(GameObject box, string name, string text, Action action)
        {
            var go = new GameObject(name);
            go.transform.parent = box.transform;
            go.layer = box.layer;
            CreateLabel(go, "Label", text);
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(() =>
            {
                CloseBox(box);
                if (action != null)
                {
                    action();
                }
            }));
        }

        private IEnumerator CoCloseBoxAfter(GameObject box, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            CloseBox(box);
        }

        private static void CloseBox(GameObject box)
        {
            if (box != null)
            {
                Discard(box);
            }
        }

        private static void Discard(GameObject go)
        {
            go.transform.parent = null;
            Destroy(go);
        }
    }
}
