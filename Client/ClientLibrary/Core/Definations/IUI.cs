namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// A screen, as the shown and hidden events pass it.
    /// </summary>
    public interface IUI
    {
    }
}
