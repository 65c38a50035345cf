namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// A scene of the game, as the scene events pass it.
    /// </summary>
    public interface IScene
    {
    }
}
