/*
 * Client copy of a red envelope. FromServer copies each field of the server entity into this
 * object's own properties, so later changes to one do not reach the other.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class RedEnvelope : IRedEnvelopeEntity
    {
        /// <summary>
        /// Private, so FromServer is the only way to build one.
        /// </summary>
        private RedEnvelope()
        {
        }

        public bool IsClientEntity { get; private set; }

        public Guid EnvelopeId { get; set; }

        public RedEnvelopeContentTypes Content { get; set; }

        public int SendCount { get; set; }

        public RedEnvelopeTriggers Trigger { get; set; }

        public string PlayerName { get; set; }

        public string TemplateId { get; set; }

        /// <summary>
        /// Every field is copied by value; the Guid, enums and int are value types, and the strings
        /// are immutable.
        /// </summary>
        public static RedEnvelope FromServer(RedEnvelopEntity entity)
        {
            return new RedEnvelope
            {
                EnvelopeId = entity.EnvelopeId,
                Content = entity.Content,
                SendCount = entity.SendCount,
                Trigger = entity.Trigger,
                PlayerName = entity.PlayerName,
                TemplateId = entity.TemplateId,
            };
        }
    }
}
