namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    /// <summary>
    /// Tells a select-daldedor handler which action called it.
    /// </summary>
    public enum OperationType
    {
        Add,
        Replace
    }
}
