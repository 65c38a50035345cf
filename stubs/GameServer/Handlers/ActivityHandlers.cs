// Stand-in for the game server: the activities' data the activity script reads, a JSON text built
// from the ActivityCountdownGift and ActivityLoginDaldedorGift rows.
using System;
using System.Linq;
using System.Text.Json;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    internal static class ActivityHandlers
    {
        /// <summary>
        /// {"activities":[{"id","type","serialNumber","canReceive"}...]}: a login gift can be
        /// received once the player's days since creation (counting the first) reach its login
        /// days; a countdown gift is only listed.
        /// </summary>
        [Handles(CommandCodes.CGetActivityBasicData)]
        private static void GetActivityBasicData(Session session, GetActivityBasicDataResponse response)
        {
            var templates = session.State.Templates;
            var loginDays = (DateTime.Today - session.Player.Entity.CreateTime.Date).Days + 1;
            var countdownGifts = templates.Rows("ActivityCountdownGift").Select(x => new
            {
                id = TemplateData.Text(x, "id"),
                type = TemplateData.Text(x, "type"),
                serialNumber = TemplateData.Number(x, "serialnumber"),
                canReceive = false
            });
            var loginGifts = templates.Rows("ActivityLoginDaldedorGift").Select(x => new
            {
                id = TemplateData.Text(x, "id"),
                type = TemplateData.Text(x, "type"),
                serialNumber = TemplateData.Number(x, "serialnumber"),
                canReceive = TemplateData.Number(x, "requirelogindays") <= loginDays
            });
            response.DataString = JsonSerializer.Serialize(new { activities = countdownGifts.Concat(loginGifts) });
        }
    }
}
