using System.Net;
using Core.Model;

namespace Print
{
    /// <summary>
    /// Sends tickets to the messaging service of the print-jobs web API (ConfigModel.PrintApiUrl).
    /// </summary>
    public static class Telegram
    {
        /// <summary>
        /// Posts the ticket as JSON to the Telegram route; true when the service took it.
        /// </summary>
        public static bool sendinfo(TicketDetails ticket)
        {
            var client = new JsonHttpClient(ConfigModel.PrintApiUrl);
            HttpResponse<bool> response = client.Request<bool>("/Telegram", HttpMethode.POST, ticket);
            return response.StatusCode == HttpStatusCode.OK && response.Data;
        }
    }
}
