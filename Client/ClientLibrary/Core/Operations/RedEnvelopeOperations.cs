using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The red envelopes waiting to be grabbed, as the latest status reply listed them, and where
    /// the grab panel goes over the screens it may show on.
    /// </summary>
    public class RedEnvelopeOperations : OperationsBase
    {
        public RedEnvelopeOperations()
        {
            RedEnvelopeList = new List<RedEnvelope>();
            CanShowRedEnvelopePanelDict = new Dictionary<string, RedEnvolopeLocalPosition>
            {
                { "UI_MainMenu", new RedEnvolopeLocalPosition(new Vector3(-420f, 160f, 0f)) }
            };
        }

        public List<RedEnvelope> RedEnvelopeList { get; private set; }

        /// <summary>
        /// The panel's place per screen name; a screen not listed does not show it.
        /// </summary>
        public Dictionary<string, RedEnvolopeLocalPosition> CanShowRedEnvelopePanelDict { get; private set; }

        /// <summary>
        /// Raised by OnResetRedEnvelopeUi: the grab panel moves to the position, or hides for null.
        /// </summary>
        public event Action<RedEnvolopeLocalPosition> ResetRedEnvelopeUi;

        public void OnResetRedEnvelopeUi(RedEnvolopeLocalPosition position)
        {
            var handler = ResetRedEnvelopeUi;
            if (handler != null)
                handler(position);
        }

        /// <summary>
        /// The envelopes the status reply lists replace those held.
        /// </summary>
        internal void UpdatePlayerStatusCallback(StatusChangeResponse response)
        {
            RedEnvelopeList = response.RedEnvelopEntities.Select(RedEnvelope.FromServer).ToList();
        }
    }
}
