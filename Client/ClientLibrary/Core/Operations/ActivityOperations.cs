using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The server's activities: their data as the activity script reads it, and the gifts the main
    /// menu points out.
    /// </summary>
    public class ActivityOperations : OperationsBase
    {
        private CountdownGiftInfo _countdownGiftInfo;
        private List<int> _awardedLoginDaldedorDays = new List<int>();

        /// <summary>
        /// The activities' data as the server last sent it (a JSON text), for the activity script.
        /// </summary>
        public string StrJson { get; set; }

        /// <summary>
        /// Fetches the activities' data; callback gets the request's error code, which is also
        /// yielded.
        /// </summary>
        public IEnumerator CoSendGetActivitiesInfoRequest(Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Activity.CoGetActivityBasicData());
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
            yield return coroutine.ReturnValue;
        }

        /// <summary>
        /// The countdown gift the player gets next: the first by serial number not awarded yet, or
        /// null when all are.
        /// </summary>
        public ActivityCountdownGiftTemplate GetCountdownGiftTemplate()
        {
            if (_countdownGiftInfo == null)
                return null;
            return TemplateManager.Instance.FindTemplateFromCache<ActivityCountdownGiftTemplate>()
                .Where(x => !_countdownGiftInfo.HasAwardedActivityList.Contains(x.SerialNumber))
                .OrderBy(x => x.SerialNumber)
                .FirstOrDefault();
        }

        /// <summary>
        /// The daldedor gift of the second login day while it is not awarded yet, or null.
        /// </summary>
        public ActivityLoginDaldedorGiftTemplate GetSecondDayGiftTemplate()
        {
            if (_awardedLoginDaldedorDays.Contains(2))
                return null;
            return TemplateManager.Instance.FindTemplateFromCache<ActivityLoginDaldedorGiftTemplate>()
                .FirstOrDefault(x => x.RequireLoginDays == 2);
        }

        internal void SelectPlayerCallback(SelectPlayerResponse response)
        {
            _countdownGiftInfo = response.CountdownGiftInfo;
            _awardedLoginDaldedorDays = response.AwardedLoginDaldedorActivityNumbers;
        }

        internal void GetActivityBasicDataCallback(GetActivityBasicDataResponse response)
        {
            StrJson = response.DataString;
            UIEventHolder.OnActivityDataResponse(response.DataString);
        }
    }
}
