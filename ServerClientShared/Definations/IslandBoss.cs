/*
 * Holds a single string Id with a public getter and setter.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class IslandBoss
    {
        public string Id { get; set; }
    }
}
