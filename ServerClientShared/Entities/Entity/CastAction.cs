/*
 * Describes one skill cast: its cast type, skill id, a Guid for the cast and a list of Victim
 * entries. The constructor sets an empty victim list and an empty skill id so neither starts as
 * null.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class CastAction
    {
        private CastType _castType;
        private String _skillId;
        private Guid _castId;
        private List<Victim> _victims;
        public CastAction()
        {
            this.Victims = new List<Victim>();
            this.SkillId = string.Empty;
        }

        public CastType CastType { get => _castType; set => _castType = value; }
        public String SkillId { get => _skillId; set => _skillId = value; }
        public Guid CastId { get => _castId; set => _castId = value; }
        public List<Victim> Victims { get => _victims; set => _victims = value; }
    }
}
