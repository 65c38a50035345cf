/*
 * A feed item: its template id, a count, and a real money cost.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class FeedItemInfo
    {
        public string TemplateId { get; set; }

        public int Count { get; set; }

        public int RealMoneyCost { get; set; }
    }
}
