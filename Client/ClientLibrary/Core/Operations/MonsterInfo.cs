namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The monster an attack line refers to; an attack keeps its own copy.
    /// </summary>
    public class MonsterInfo
    {
        public MonsterInfo(MonsterInfo monster)
        {
        }
    }
}
