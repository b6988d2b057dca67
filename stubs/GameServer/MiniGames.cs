// Stand-in game backend: the mini games' HTTP side, read from the tables of the mini-game hub:
// the Tai Xiu statistics and bet details, and the Three Card jackpot wins.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    public partial class StandInServer
    {
        /// <summary>How many sessions each statistics window holds when the request names none.</summary>
        public const int StatisticsWindow1 = 60;
        public const int StatisticsWindow2 = 48;

        public MinigameServerHub MiniGames
        {
            get { return (MinigameServerHub)Hubs.Find("minigameHub"); }
        }

        partial void MapMiniGames(WebApplication web)
        {
            web.MapGet("/TxGetStatitics", async ctx =>
            {
                int count1 = (int)Number(ctx, "count1", StatisticsWindow1), count2 = (int)Number(ctx, "count2", StatisticsWindow2);
                long from = Number(ctx, "from", 0), to = Number(ctx, "to", long.MaxValue);
                await Reply(ctx, Ok, null, MiniGames.TaiXiu.Statistics(count1, count2, from, to));
            });
            web.MapGet("/TxGetBetDetails", async ctx =>
            {
                long session = Number(ctx, "id", 0);
                await Reply(ctx, Ok, null, MiniGames.TaiXiu.BetDetails(session, (int)Number(ctx, "type", 1)));
            });
            web.MapGet("/TcGetJackpotWinSessions", async ctx =>
            {
                await Reply(ctx, Ok, null, MiniGames.ThreeCard.JackpotWins());
            });
        }

        /// <summary>A number from the query; missing, unreadable or 0 gives the default.</summary>
        private static long Number(HttpContext ctx, string name, long fallback)
        {
            return long.TryParse(ctx.Request.Query[name], out long value) && value != 0 ? value : fallback;
        }
    }
}
