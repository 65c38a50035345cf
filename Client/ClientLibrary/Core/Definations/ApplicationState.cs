namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// Where the game is: choosing a server and account, making a role, choosing one of several
    /// roles, or playing.
    /// </summary>
    public enum ApplicationState
    {
        Login,
        CreatePlayer,
        CombineRole,
        MainMenu
    }
}
