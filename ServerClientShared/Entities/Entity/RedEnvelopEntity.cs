/*
 * Server-side red envelope data implementing the shared entity interfaces. The private constructor
 * means instances come only from CreateForNet, and each one starts with a new random EnvelopeId.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class RedEnvelopEntity : IEntity, IRedEnvelopeEntity
    {
        private RedEnvelopEntity()
        {
            // A new Guid per instance keeps envelopes distinct, though the public setter still
            // lets callers overwrite it.
            EnvelopeId = Guid.NewGuid();
        }

        #region IEntity members

        public Guid EnvelopeId { get; set; }
        public string PlayerName { get; set; }
        public string TemplateId { get; set; }
        public int SendCount { get; set; }
        public RedEnvelopeContentTypes Content { get; set; }
        public RedEnvelopeTriggers Trigger { get; set; }

        public static RedEnvelopEntity CreateForNet()
        {
            return new RedEnvelopEntity();
        }

        public bool IsClientEntity
        {
            get { return false; }
        }

        #endregion
    }
}
