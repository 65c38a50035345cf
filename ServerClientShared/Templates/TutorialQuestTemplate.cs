/*
 * Maps a TutorialQuest record: a serial number, plus the names of the events that start and
 * complete the quest. The names are kept as plain strings and nothing here parses them.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("TutorialQuest")]
    public class TutorialQuestTemplate : ITemplate
    {
        public String Id { get; internal set; }

        public Int32 SerialNumber { get; internal set; }

        public String TriggerEvent { get; internal set; }

        public String CompleteEvent { get; internal set; }
    }
}
