/*
 * Holds a treasure id with a loot rate and a loot count as auto-properties whose setters are
 * internal, so only this assembly assigns them.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class TreasureDropInfo
    {
        public string Id 
        {
            get;
        internal set;
        }

        public float TreasureLootRate
        {
            get;
        internal set;
        }

        public byte TreasureLootCount
        {
            get;
        internal set;
        }
    }
}
