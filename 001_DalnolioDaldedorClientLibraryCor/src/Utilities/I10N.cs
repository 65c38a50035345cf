namespace Dalnolio.Daldedor.ClientLibrary.Core.Utilities
{
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// Localized text by its original (key) text. With no table loaded, and for a key the table
    /// lacks, the original text is returned as it is.
    /// </summary>
    public class I10N : SingletonMonoBehaviourBase<I10N>
    {
        private readonly Dictionary<string, string> _table = new Dictionary<string, string>();

        private I10N()
        {
        }

        protected override void OnAwake()
        {
        }

        public string GetI10NString(string original)
        {
            string text;
            return original != null && _table.TryGetValue(original, out text) ? text : original;
        }
    }
}
