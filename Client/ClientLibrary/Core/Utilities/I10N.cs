namespace Dalnolio.Daldedor.ClientLibrary.Core.Utilities
{
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

    /// <summary>
    /// Localized text by its original (key) text. No table ships, so the original text is
    /// returned as it is.
    /// </summary>
    public class I10N : SingletonMonoBehaviourBase<I10N>
    {
        private I10N()
        {
        }

        protected override void OnAwake()
        {
        }

        public string GetI10NString(string original)
        {
            return original;
        }
    }
}
