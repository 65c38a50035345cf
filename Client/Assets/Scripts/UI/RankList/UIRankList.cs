/*
 * Shows a ranking screen with four tabs (arena, pet force, map collection, red envelope) that
 * share one recycling list of rows. Opening the screen waits for the arena list from the rank
 * logic. The other tabs fetch their list when the rank logic holds no entries for it, and
 * otherwise reuse what it holds. EnmRankState decides which list both the row count
 * (UpdateListData) and the per-row fill (wciePlayerList_ItemUpdateEvent) read, so it is set before
 * either runs. Each bound row then loads an icon asynchronously, which is applied only if the cell
 * still shows that item, and collected textures are released when the screen is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Config;
using Assets.Scripts.Entities.Item;
using Assets.Scripts.Helpers;
using Assets.Scripts.Logic;
using Assets.Scripts.Platform;
using Assets.Scripts.UI.BagUI;
using Assets.Scripts.UI.NGuiExtend;
using Assets.Scripts.UI.Tools;
using Assets.Scripts.UI.UIBattle;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ClientLibrary.Core.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Assets.Scripts.UI.RankList
{
    /// <summary>
    /// 排行榜界面
    /// </summary>
    class UIRankList : UIBase
    {
        #region 界面初始化

        /// <summary>
        /// Assigned in Awake, so Instance returns null until this screen has woken.
        /// </summary>
        private static UIRankList _instance;

        /// <summary>
        /// Avatar textures that LoadPhoto reported as cached; OnDestroyInternal releases these with
        /// DestroyCachedResource.
        /// </summary>
        private readonly List<Texture2D> _cacheIcon = new List<Texture2D>();
        /// <summary>
        /// Avatar textures reported as not cached; these are released with DestroyResource instead,
        /// so each texture must land in the list that matches its iscache flag.
        /// </summary>
        private readonly List<Texture2D> _notCacheIcon = new List<Texture2D>();
        /// <summary>
        /// Pet icons keyed by asset id, filled by CoLoadIcon; only the first texture loaded for an
        /// id is stored, and all are released on destroy.
        /// </summary>
        internal Dictionary<string, Texture2D> IconsDictionary = new Dictionary<string, Texture2D>();

        public UIToggle TglArena;
        public UIToggle TglPetForce;
        public UIToggle TglMapCollection;
        public UIToggle TglRedEnvelope;
        public UIWrapContentItemExt WciePlayerList;
        /// <summary>
        /// Row components taken from under the wrap list in Awake and indexed by the cell index
        /// that ItemUpdateEvent passes.
        /// </summary>
        private List<UIRankListEntry> _playerEntryList;
        public UILabel LblMyRanking;
        public UIButton BtnExit;

        /// <summary>
        /// Selected tab; it defaults to Arena, the list that CoOnLoad fetches, and
        /// InitializeComponents selects the matching toggle from it.
        /// </summary>
        public RankState EnmRankState = RankState.Arena;

        public UIRankList()
        {
            
        }

        public static UIRankList Instance
        {
            get { return _instance; }
        }

        private void Awake()
        {
            // Instance becomes usable as soon as Awake runs, before the screen has loaded any
            // data.
            _instance = this;
            // The four tabs are one group of radio buttons, as the editor set them.
            TglArena.group = TglPetForce.group = TglMapCollection.group = TglRedEnvelope.group = 1;
            UIEventListener.Get(TglArena.gameObject).onClick = TglArena_Click;
            TglArena.transform.FindChild("Label").GetComponent<UILabel>().text = "竞技场"._();
            UIEventListener.Get(TglPetForce.gameObject).onClick = TglPetForce_Click;
            TglPetForce.transform.FindChild("Label").GetComponent<UILabel>().text = "宠物战力"._();
            UIEventListener.Get(TglMapCollection.gameObject).onClick = TglMapCollection_Click;
            TglMapCollection.transform.FindChild("Label").GetComponent<UILabel>().text = "图鉴收集"._();
            UIEventListener.Get(TglRedEnvelope.gameObject).onClick = TglRedEnvelope_Click;
            TglRedEnvelope.transform.FindChild("Label").GetComponent<UILabel>().text = "每日红包"._();
            UIEventListener.Get(BtnExit.gameObject).onClick = btnExit_Click;
            // Each cell carries its row, as the editor set them up; a list built at run time gets
            // them here.
            for (int i = 0; i < WciePlayerList.GetCellNum(); i++)
            {
                WciePlayerList.GetChildItem(i).GetComponent<UIRankListEntry>();
            }
            _playerEntryList =
                WciePlayerList.GetComponentsInChildren<UIRankListEntry>().ToList();
        }

        public override bool NeedMainMenuMask
        {
            get { return true; }
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            // Setting the row count to zero first means no stale rows show while the arena request
            // is pending.
            WciePlayerList.Init(0);
            // Loading waits for the arena request; on failure CoGetPlayerRankingList cancels the
            // load.
            yield return StartCoroutine(CoGetPlayerRankingList());
        }

        protected override void InitializeComponents()
        {
            ShowSubPanel();
        }

        protected override void OnStartInternal(IUIParameter param)
        {

        }

        /// <summary>
        /// Row updates are subscribed only while the screen is enabled, so a disabled screen
        /// neither refills rows nor starts icon loads.
        /// </summary>
        protected override void OnEnableInternal()
        {
            WciePlayerList.ItemUpdateEvent += wciePlayerList_ItemUpdateEvent;
        }

        protected override void OnDisableInternal()
        {
            WciePlayerList.ItemUpdateEvent -= wciePlayerList_ItemUpdateEvent;
        }

        protected override void OnDestroyInternal()
        {
            // Clears the rank logic's data first, then releases every texture this screen
            // collected in its three collections.
            GameLogic.RankListLogic.ResetRankListData();
            if (IconsDictionary != null && IconsDictionary.Count > 0)
            {
                // Each entry's value is nulled before its texture is destroyed; Count stays the
                // same inside the loop, so every entry is visited once before the dictionary is
                // emptied.
                for (int i = 0; i < IconsDictionary.Count; ++i)
                {
                    var tex = IconsDictionary.ElementAt(i).Value;
                    IconsDictionary[IconsDictionary.ElementAt(i).Key] = null;
                    ResourceManager.Instance.DestroyCachedResource(tex);
                }
                IconsDictionary.Clear();
            }
            if (_cacheIcon != null)
            {
                for (int i = 0; i < _cacheIcon.Count; ++i)
                {
                    // Null entries are skipped before release.
                    if (_cacheIcon[i] == null) continue;
                    ResourceManager.Instance.DestroyCachedResource(_cacheIcon[i]);
                }
            }
            if (_notCacheIcon != null)
            {
                for (int i = 0; i < _notCacheIcon.Count; ++i)
                {
                    if (_notCacheIcon[i] == null) continue;
                    ResourceManager.Instance.DestroyResource(_notCacheIcon[i]);
                }
            }
        }

        #endregion

        /// <summary>
        /// Arena request; the rank logic is handed InitArenaRankListCallback, and on success the
        /// row count is set again here. On an error code a tip shows the error text for 2 seconds
        /// and CancelLoad aborts the opening, since this runs inside CoOnLoad.
        /// </summary>
        private IEnumerator CoGetPlayerRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.RankListLogic.CoGetPlayerRankingList(InitArenaRankListCallback));
            yield return co.ActualCoroutine;
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format("{0}"._(), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2.0f);
                CancelLoad();
            } else
            {
                UpdateListData();
            }
        }

        /// <summary>
        /// Unlike the arena request, a failure here only shows the tip and the screen stays open;
        /// the rows are recounted only on success.
        /// </summary>
        private IEnumerator CoGetDaldedorRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.RankListLogic.CoGetDaldedorRankingList());
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format("{0}"._(), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2.0f);
            } else
            {
                UpdateListData();
            }
        }

        private IEnumerator CoGetGalleryRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.RankListLogic.CoGetGalleryRankingList());
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format("{0}"._(), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2.0f);
            } else
            {
                UpdateListData();
            }
        }

        private IEnumerator CoGetRedEnvelopeRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.RankListLogic.CoGetRedEnvelopeRankingList());
            yield return co.ActualCoroutine;
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format("{0}"._(), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2.0f);
            } else
            {
                UpdateListData();
            }
        }

        /// <summary>
        /// Given to the arena request; refreshes the player's own rank label and then the row
        /// count.
        /// </summary>
        private void InitArenaRankListCallback()
        {
            UpdateRankInfo();
            UpdateListData();
        }

        /// <summary>
        /// Init(0) resets the list, and a second Init with the count runs only when the selected
        /// list has entries, so a null or empty list leaves zero rows. Example: PetForce selected
        /// with 50 entries gives Init(0) and then Init(50).
        /// </summary>
        private void UpdateListData()
        {
            WciePlayerList.Init(0);
            if (EnmRankState == RankState.Arena)
            {
                if (GameManager.Instance.RankListLogic.PlayerRankingList != null && GameManager.Instance.RankListLogic.PlayerRankingList.Count > 0)
                {
                    WciePlayerList.Init(GameManager.Instance.RankListLogic.PlayerRankingList.Count);
                }
            }
            else if (EnmRankState == RankState.PetForce)
            {
                if (GameManager.Instance.RankListLogic.DaldedorRankingList != null && GameManager.Instance.RankListLogic.DaldedorRankingList.Count > 0)
                {
                    WciePlayerList.Init(GameManager.Instance.RankListLogic.DaldedorRankingList.Count);
                }
            }
            else if (EnmRankState == RankState.MapCollection)
            {
                if (GameManager.Instance.RankListLogic.GalleryRankingList != null && GameManager.Instance.RankListLogic.GalleryRankingList.Count > 0)
                {
                    WciePlayerList.Init(GameManager.Instance.RankListLogic.GalleryRankingList.Count);
                }
            }
            else if (EnmRankState == RankState.RedEnvelope)
            {
                if (GameManager.Instance.RankListLogic.RedEnvelopeRankingList != null && GameManager.Instance.RankListLogic.RedEnvelopeRankingList.Count > 0)
                {
                    WciePlayerList.Init(GameManager.Instance.RankListLogic.RedEnvelopeRankingList.Count);
                }
            }
        }

        private void ShowSubPanel()
        {
            // The own-rank label is shown only for Arena, because UpdateRankInfo fills it with the
            // arena rank; every other tab hides it.
            if (EnmRankState == RankState.Arena)
            {
                UITools.Instance.SetToggleValue(TglArena, true);
                UITools.Instance.ShowGameObject(LblMyRanking.gameObject);
            }
            else if (EnmRankState == RankState.PetForce)
            {
                UITools.Instance.SetToggleValue(TglPetForce, true);
                UITools.Instance.HideGameObject(LblMyRanking.gameObject);
            }
            else if (EnmRankState == RankState.MapCollection)
            {
                UITools.Instance.SetToggleValue(TglMapCollection, true);
                UITools.Instance.HideGameObject(LblMyRanking.gameObject);
            }
            else if (EnmRankState == RankState.RedEnvelope)
            {
                UITools.Instance.SetToggleValue(TglRedEnvelope, true);
                UITools.Instance.HideGameObject(LblMyRanking.gameObject);
            }
        }




        /// <summary>
        /// Called by the wrap list for each bound cell: cellIndex picks the row component in
        /// _playerEntryList and itemIndex the entry in the list of the selected tab. An itemIndex
        /// of -1, or one at or past that list's Count, leaves the row untouched.
        /// </summary>
        private void wciePlayerList_ItemUpdateEvent(int cellIndex, int itemIndex)
        {
            if (itemIndex == -1)
            {
                return;
            }
            if (EnmRankState == RankState.Arena)
            {
                if (GameManager.Instance.RankListLogic.PlayerRankingList != null && GameManager.Instance.RankListLogic.PlayerRankingList.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.RankListLogic.PlayerRankingList.Count)
                    {
                        return;
                    }

                    // The row text is filled at once; the avatar arrives later through the
                    // callback, which checks again that the cell still shows this item.
                    _playerEntryList[cellIndex].UpdateData((uint)itemIndex, GameManager.Instance.RankListLogic.PlayerRankingList[itemIndex]);

                    var player = GameManager.Instance.RankListLogic.PlayerRankingList[itemIndex];
                    UpLoadFileManager.Instance.LoadPhoto(player.Id, player.AvatarIconId, player.UploadAvatarTime, ((texture, iscache) =>
                    {
                        LoaeRecordPlayerIconCallback(itemIndex, cellIndex, texture, iscache);
                    }));
                }
            }
            else if (EnmRankState == RankState.PetForce)
            {
                if (GameManager.Instance.RankListLogic.DaldedorRankingList != null && GameManager.Instance.RankListLogic.DaldedorRankingList.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.RankListLogic.DaldedorRankingList.Count)
                    {
                        return;
                    }

                    _playerEntryList[cellIndex].UpdateData((uint)itemIndex, GameManager.Instance.RankListLogic.DaldedorRankingList[itemIndex]);

                    // Pet rows show the template's small picture through CoLoadIcon instead of a
                    // player photo.
                    StartCoroutine(CoLoadIcon(GameManager.Instance.RankListLogic.DaldedorRankingList[itemIndex].Temeplate.PictureLittle, itemIndex, cellIndex));
                }

            }
            else if (EnmRankState == RankState.MapCollection)
            {
                if (GameManager.Instance.RankListLogic.GalleryRankingList != null && GameManager.Instance.RankListLogic.GalleryRankingList.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.RankListLogic.GalleryRankingList.Count)
                    {
                        return;
                    }

                    _playerEntryList[cellIndex].UpdateData((uint)itemIndex, GameManager.Instance.RankListLogic.GalleryRankingList[itemIndex]);

                    var player = GameManager.Instance.RankListLogic.GalleryRankingList[itemIndex];
                    UpLoadFileManager.Instance.LoadPhoto(player.Id, player.AvatarIconId, player.UploadAvatarTime, ((texture, iscache) =>
                    {
                        LoaeRecordPlayerIconCallback(itemIndex, cellIndex, texture, iscache);
                    }));
                }
            }
            else if (EnmRankState == RankState.RedEnvelope)
            {
                if (GameManager.Instance.RankListLogic.RedEnvelopeRankingList != null && GameManager.Instance.RankListLogic.RedEnvelopeRankingList.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.RankListLogic.RedEnvelopeRankingList.Count)
                    {
                        return;
                    }
                    _playerEntryList[cellIndex].UpdateData((uint)itemIndex, GameManager.Instance.RankListLogic.RedEnvelopeRankingList[itemIndex]);

                    var player = GameManager.Instance.RankListLogic.RedEnvelopeRankingList[itemIndex];
                    // Red envelope entries hold a server player record, so it is converted first
                    // to read its id and avatar fields.
                    var targetPlayer = BasePlayer.FromServer(player.Player);
                    UpLoadFileManager.Instance.LoadPhoto(targetPlayer.Id, targetPlayer.AvatarIconId, targetPlayer.UploadAvatarTime, ((texture, iscache) =>
                    {
                        LoaeRecordPlayerIconCallback(itemIndex, cellIndex, texture, iscache);
                    }));
                }

            }
        }

        /// <summary>
        /// Loads the texture through the resource manager and applies it only if the cell still
        /// shows itemIndex when loading ends. Example: cell 3 asks for item 10, then scrolls to
        /// item 22; when item 10's icon arrives, GetItemIndexByCell(3) returns 22 and the icon is
        /// not applied.
        /// </summary>
        private IEnumerator CoLoadIcon(string assetId, int itemIndex, int cellIndex)
        {
            Texture2D tex = null;
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                delegate(string id, Texture2D o, string s, ResourceLoadResult result, string data)
                {
                    tex = o;
                    if (!IconsDictionary.ContainsKey(assetId))
                    {
                        IconsDictionary.Add(assetId, o);
                    }
                }));

            // A skipped texture has already gone into IconsDictionary, so it is still released on
            // destroy.
            if (WciePlayerList.GetItemIndexByCell(cellIndex) != itemIndex) yield break;

            var item = WciePlayerList.GetChildItem(cellIndex).GetComponent<UIRankListEntry>();
            item.SetIcon(tex);
            
        }

        private void LoaeRecordPlayerIconCallback(int itemIndex, int cellIndex, Texture2D tex, bool iscache)
        {
            //ui index is not match the cell, it must has changed, ignore.
            if (WciePlayerList.GetItemIndexByCell(cellIndex) != itemIndex) return;
            // Only textures that reach a cell still showing their item are recorded here, and
            // iscache chooses which release call OnDestroyInternal uses for them.
            if (iscache) _cacheIcon.Add(tex); else _notCacheIcon.Add(tex);
            var item = WciePlayerList.GetChildItem(cellIndex).GetComponent<UIRankListEntry>();
            item.SetIcon(tex);
        }

        private void UpdateRankInfo()
        {
            // Shows the current player's arena rank, whichever data has just arrived.
            LblMyRanking.text = string.Format("您的排名：{0}"._(), ClientApplication.Instance.CurrentPlayer.ArenaRank);
        }

        /// <summary>
        /// Arena data is not fetched again on this tab; the rows are recounted from what the rank
        /// logic already holds.
        /// </summary>
        private void TglArena_Click(GameObject go)
        {
            EnmRankState = RankState.Arena;
            ShowSubPanel();
            UpdateRankInfo();
            UpdateListData();
        }

        /// <summary>
        /// The state is set before any fetch, so the UpdateListData that runs after
        /// CoGetDaldedorRankingList counts the pet list; a list that already has entries is reused
        /// without a request.
        /// </summary>
        private void TglPetForce_Click(GameObject go)
        {
            EnmRankState = RankState.PetForce;
            ShowSubPanel();
            if (GameLogic.RankListLogic.DaldedorRankingList != null && GameLogic.RankListLogic.DaldedorRankingList.Count > 0)
            {
                UpdateListData();
            }
            else
            {
                StartCoroutine(CoGetDaldedorRankingList());
            }
        }

        /// <summary>
        /// Same pattern as the pet tab: reuse the gallery list when it has entries, otherwise fetch
        /// it.
        /// </summary>
        private void TglMapCollection_Click(GameObject go)
        {
            EnmRankState = RankState.MapCollection;
            ShowSubPanel();
            if (GameLogic.RankListLogic.GalleryRankingList != null && GameLogic.RankListLogic.GalleryRankingList.Count > 0)
            {
                UpdateListData();
            }
            else
            {
                StartCoroutine(CoGetGalleryRankingList());
            }
        }

        /// <summary>
        /// Same pattern for the red envelope list: reuse it when it has entries, otherwise fetch
        /// it.
        /// </summary>
        private void TglRedEnvelope_Click(GameObject go)
        {
            EnmRankState = RankState.RedEnvelope;
            ShowSubPanel();
            if (GameLogic.RankListLogic.RedEnvelopeRankingList != null && GameLogic.RankListLogic.RedEnvelopeRankingList.Count > 0)
            {
                UpdateListData();
            }
            else
            {
                StartCoroutine(CoGetRedEnvelopeRankingList());
            }
        }

        private void btnExit_Click(GameObject go)
        {
            // The screen is hidden through the UI manager; the texture release in
            // OnDestroyInternal waits for the object's destruction.
            UIManager.Instance.HideUI(Id);
        }

        /// <summary>
        /// Each value is tested in UpdateListData, ShowSubPanel and the row update, so adding a tab
        /// needs a branch in each of them.
        /// </summary>
        public enum RankState
        {
            Arena = 0,
            PetForce,
            MapCollection,
            RedEnvelope
        }
    }
}
