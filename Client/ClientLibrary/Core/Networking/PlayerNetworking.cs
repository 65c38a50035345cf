/*
 * Handles the player's roles and profile on the server: redeeming codes, the announcement, status
 * changes, creating, listing and selecting roles, the gallery, tutorial and welcome steps, and
 * avatar upload and settings. Each coroutine sends one request through CoSendRequest, waits, then
 * yields the code recorded for its command. Data replies land on PlayerLogic or other GameManager
 * logic; creating or selecting a role runs SetCurrentPlayer, which builds the current player first
 * and then tells the other logic classes. Most code-only commands share the empty
 * ErrorCodeCallback.
 */
using System;
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// The player's roles and profile. Each coroutine sends one request, waits for it, then yields
    /// the error code recorded for its command; a successful reply goes to
    /// GameManager.Instance.PlayerLogic, or becomes the current player.
    /// </summary>
    public class PlayerNetworking : NetworkingBase
    {
        /// <summary>
        /// Test mode gets no reply from this default, so every command here ends as InvalidResponse
        /// there.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoRedeemCode(string code)
        {
            var request = new SimpleStringRequest { Value = code };
            // The code goes out as a plain string, with no checks made on this side.
            yield return StartCoroutine(CoSendRequest<ExChangeCdKeyResponse>(CommandCodes.CExchangeCdKey, request, RedeemCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CExchangeCdKey];
        }

        /// <summary>
        /// The reply's message explains a refused code too, so it is handed on whatever the
        /// Result.
        /// </summary>
        void RedeemCodeCallback(NetworkRequestStatus status, IPacketHeader header, ExChangeCdKeyResponse response)
        {
            // On a failed status the body is default, so only replies that arrived are handed on.
            if (status != NetworkRequestStatus.Ok)
                return;
            GameManager.Instance.PlayerLogic.OnRedeem(response);
        }

        internal IEnumerator CoGetServerAnnouncement()
        {
            yield return StartCoroutine(CoSendRequest<SimpleStringResponse>(CommandCodes.CGetServerAnnouncement, new EmptyRequest(), GetServerAnnouncementCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetServerAnnouncement];
        }

        void GetServerAnnouncementCallback(NetworkRequestStatus status, IPacketHeader header, SimpleStringResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // A missing message is stored as an empty string, so readers of AnnounceText never get
            // null.
            GameManager.Instance.PlayerLogic.AnnounceText = response.Message ?? string.Empty;
        }

        internal IEnumerator CoUpdatePlayerStatus()
        {
            yield return StartCoroutine(CoSendRequest<StatusChangeResponse>(CommandCodes.CGetStatusChange, new EmptyRequest(), UpdatePlayerStatusCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetStatusChange];
        }

        void UpdatePlayerStatusCallback(NetworkRequestStatus status, IPacketHeader header, StatusChangeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The four values for the logic event below are taken from this entity.
            var entity = response.StatusEntity;
            // The red envelope logic gets the whole reply before any event is raised.
            GameManager.Instance.RedEnvelopeLogic.UpdatePlayerStatusCallback(response);
            // An empty or missing activity string raises no UI event; a non-empty one is passed to
            // the UI as it is.
            if (!string.IsNullOrEmpty(response.ActivityBasicDataString))
                EventSenders.UIEventHolder.OnActivityDataResponse(response.ActivityBasicDataString);
            // The logic event carries GenerateRoomChange, NewDaldedorFromGenerateRoom and the
            // counts of new mail and new friend requests from the status entity.
            EventSenders.LogicEventHolder.OnNewStatusChange(new StatusChangeArgs(entity.GenerateRoomChange,
                entity.NewDaldedorFromGenerateRoom, entity.NewIndividualMailCount, entity.NewFriendRequestCount));
        }

        internal IEnumerator CoCreatePlayer(string playerName, string templateId)
        {
            var request = new CreatePlayerRequest { PlayerName = playerName, TemplateId = templateId };
            // The name and template id go out together; a game error leaves the current player
            // unchanged, since the callback returns first.
            yield return StartCoroutine(CoSendRequest<SelectPlayerResponse>(CommandCodes.CCreatePlayer, request, CreatePlayerCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CCreatePlayer];
        }

        void CreatePlayerCallback(NetworkRequestStatus status, IPacketHeader header, SelectPlayerResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The new role becomes the current player the same way a selected one does.
            SetCurrentPlayer(response);
            // Set after SetCurrentPlayer; selecting an existing role does not set this flag.
            GameManager.Instance.PlayerLogic.IsNewPlayer = true;
        }

        internal IEnumerator CoGetGallery()
        {
            yield return StartCoroutine(CoSendRequest<GetGalleryResponse>(CommandCodes.CGetGallery, new EmptyRequest(), GetGalleryCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetGallery];
        }

        void GetGalleryCallback(NetworkRequestStatus status, IPacketHeader header, GetGalleryResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The gallery from the reply replaces PlayerLogic's whole gallery.
            GameManager.Instance.PlayerLogic.Gallery = response.Gallery;
        }

        internal IEnumerator CoGetPlayerList()
        {
            yield return StartCoroutine(CoSendRequest<GetPlayerEntitiesInServerResponse>(CommandCodes.CGetPlayerEntitiesInServer, new EmptyRequest(), GetPlayerListCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetPlayerEntitiesInServer];
        }

        void GetPlayerListCallback(NetworkRequestStatus status, IPacketHeader header, GetPlayerEntitiesInServerResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The list from the reply replaces PlayerLogic's whole player list.
            GameManager.Instance.PlayerLogic.Players = response.Players;
        }

        internal IEnumerator CoSelectPlayer(Guid playerId)
        {
            var request = new SimpleGuidRequest { Id = playerId };
            // The role is named by its id alone.
            yield return StartCoroutine(CoSendRequest<SelectPlayerResponse>(CommandCodes.CSelectPlayer, request, SelectPlayerCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CSelectPlayer];
        }

        void SelectPlayerCallback(NetworkRequestStatus status, IPacketHeader header, SelectPlayerResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            SetCurrentPlayer(response);
        }

        /// <summary>
        /// The selected (or new) role becomes the current player, with the shared rules working on
        /// it and the fights fought while away kept for the summary screen.
        /// </summary>
        private void SetCurrentPlayer(SelectPlayerResponse response)
        {
            // The current player is built first, since the next line wraps Client.CurrentPlayer in
            // a PlayerOperator.
            Client.CurrentPlayer = Player.FromServer(response.Player, response.TutorialEntity, response.RechargeEntity);
            GameManager.Instance.PlayerLogic.SharedPlayerOperator = new PlayerOperator(Client.CurrentPlayer);
            // The fight record and player changes from the reply go to FightLogic as the offline
            // fights.
            GameManager.Instance.FightLogic.OffLineFightingData(response.Record, response.PlayerChangesAfterFight);
            // The friend, destiny tower, activity and country war logic each get the whole reply
            // after the current player is set.
            GameManager.Instance.FriendLogic.SelectPlayerCallback(response);
            GameManager.Instance.DestinyTowerLogic.SelectPlayerCallback(response);
            GameManager.Instance.ActivityLogic.SelectPlayerCallback(response);
            GameManager.Instance.CountryWarLogic.SelectPlayerCallback(response);
        }

        internal IEnumerator CoSendTutorialSerialNumber(int serialNumber)
        {
            // The step number travels in the request's SerialNumber field.
            var request = new SimpleInt32Request { SerialNumber = serialNumber };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CFinishTutorial, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CFinishTutorial];
        }

        internal IEnumerator CoSendFinishWelcome()
        {
            // Unlike the other code-only commands, this one has its own callback so the local flag
            // follows the server.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CFinishAwardProcess, new EmptyRequest(), SendFinishWelcomeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CFinishAwardProcess];
        }

        void SendFinishWelcomeCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The flag is set only after the server accepts, never on failure.
            Client.CurrentPlayer.FinishAwardProcess = true;
        }

        internal IEnumerator CoUpLoadAvatarIcon(byte[] imageBytes)
        {
            // The image bytes are sent as given; the reply is code-only.
            var request = new UploadPlayerAvatarRequest { ImageBytes = imageBytes };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CUploadPlayerAvatar, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CUploadPlayerAvatar];
        }

        internal IEnumerator CoSaveAvatarPlayerInfo(string defaultIconId, bool isDefault)
        {
            var request = new SaveAvatarPlayerInfoRequest { DefaultIconId = defaultIconId, IsDefault = isDefault };
            // The icon id and the default flag go out together in one request.
            yield return StartCoroutine(CoSendRequest<SaveAvatarPlayerInfoResponse>(CommandCodes.CSaveAvatarPlayerInfo, request, SaveAvatarPlayerInfoCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CSaveAvatarPlayerInfo];
        }

        void SaveAvatarPlayerInfoCallback(NetworkRequestStatus status, IPacketHeader header, SaveAvatarPlayerInfoResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // Only the server's upload time is passed on from the reply.
            GameManager.Instance.PlayerLogic.UpLoadAvatarIconResponse(response.UploadServerTime);
        }

        /// <summary>
        /// For the commands whose reply is the code alone; the caller acts on the code.
        /// </summary>
        void ErrorCodeCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
        }
    }
}
