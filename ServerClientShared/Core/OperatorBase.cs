using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    /// <summary>
    /// What every operator shares: the server's settings, the template lookup, and the logging and
    /// activity hooks. The client sets CoreSetting and TemplateManager at start; the hooks do
    /// nothing unless replaced.
    /// </summary>
    public abstract class OperatorBase
    {
        static OperatorBase()
        {
            Logger = new OperatorLogger();
            ActivityEventHolder = new ActivityEventHolder();
        }

        protected OperatorBase()
        {
        }

        public static ICoreSettingEntity CoreSetting { get; set; }

        public static ITemplateManager TemplateManager { get; set; }

        public static OperatorLogger Logger { get; set; }

        public static ActivityEventHolder ActivityEventHolder { get; set; }
    }
}
