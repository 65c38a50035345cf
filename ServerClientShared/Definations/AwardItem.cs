/*
 * Describes an award as an item id, a count and a float rate.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class AwardItem
    {
        public string Id { get; set; }

        public int Count { get; set; }
        public float Rate { get; set; }
    }
}
