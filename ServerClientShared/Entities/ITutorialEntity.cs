/*
 * Tutorial progress kept as bit flags; SetFlag sets a bit by default.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface ITutorialEntity : IEntity
    {
        void SetFlag(int bit, bool flag = true);
        bool HasFlag(int bit);
    }
}
