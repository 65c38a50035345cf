/*
 * Pairs a weekday number with an item id and count; Description is settable only within this
 * assembly.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class AwardsWeekDay
    {
        public int WeekDay { get; set; }
        public string ItemId { get; set; }
        public int ItemCount { get; set; }
        public string Description { get; internal set; }
    }
}
