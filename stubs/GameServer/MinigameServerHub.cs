// Stand-in game backend: the mini-game hub, "minigameHub". It carries the Tai Xiu table
// (TaiXiuTable.cs) and the Three Card table (ThreeCardTable.cs), which run on the server's clock;
// each hub method hands its call to a table, and a client that asks for a table's state joins
// that table's group, which gets its pushes.
using System.Linq;
using System.Threading;

namespace GameServer
{
    [HubName("minigameHub")]
    public class MinigameServerHub : ServerHub
    {
        /// <summary>The answers that are not a success, shared by both tables.</summary>
        public const long NotBettingTime = -105;
        public const long SeatTaken = -106;
        public const long AlreadySeated = -107;
        public const long NotSeated = -108;
        public const long BothSides = -109;
        public const long Unconfirmed = -110;
        public const long NothingToRebet = -111;

        public const string TaiXiuGroup = "TaiXiu";
        public const string ThreeCardGroup = "ThreeCard";

        private TaiXiuTable taiXiu;
        private ThreeCardTable threeCard;

        public TaiXiuTable TaiXiu
        {
            get { return LazyInitializer.EnsureInitialized(ref taiXiu, () => new TaiXiuTable(this)); }
        }

        public ThreeCardTable ThreeCard
        {
            get { return LazyInitializer.EnsureInitialized(ref threeCard, () => new ThreeCardTable(this)); }
        }

        // Tai Xiu

        public bool TaiXiu_CurrentRooms(HubCall call, int type)
        {
            AddToGroup(call.ConnectionId, TaiXiuGroup);
            SendTo(call.ConnectionId, "Ld_CurrentRooms", TaiXiu.Rooms());
            return true;
        }

        public bool TaiXiu_GetCurrentSession(HubCall call)
        {
            AddToGroup(call.ConnectionId, TaiXiuGroup);
            SendTo(call.ConnectionId, "Ld_Session", TaiXiu.Session());
            SendTo(call.ConnectionId, "Ld_History", TaiXiu.History(TaiXiuTable.HistoryPushed));
            return true;
        }

        public long Ld_SetBet(HubCall call, int type, int location, long amount)
        {
            return TaiXiu.Bet(call.Account, type, location, amount);
        }

        /// <summary>The last result, while it is shown.</summary>
        public bool TaiXiu_CurrentResult(HubCall call)
        {
            object result = TaiXiu.CurrentResult();
            if (result != null) SendTo(call.ConnectionId, "Ld_ResultRandom", result);
            return result != null;
        }

        public bool TaiXiu_GetAccountResult(HubCall call, long sessionId)
        {
            if (call.Account == null) return false;
            SendTo(call.ConnectionId, "Ld_AccountResult", TaiXiu.AccountResult(call.Account, sessionId));
            return true;
        }

        public bool TaiXiu_HideDice(HubCall call)
        {
            return true;
        }

        // Three Card

        public string Tc_Room(HubCall call)
        {
            AddToGroup(call.ConnectionId, ThreeCardGroup);
            ThreeCard.Join(call.ConnectionId, call.Account);
            return "Tc_Room " + ThreeCard.SessionId;
        }

        public long Tc_SitToVip(HubCall call, int position)
        {
            return ThreeCard.Sit(call.Account, position);
        }

        public long Tc_StandUpVip(HubCall call)
        {
            return ThreeCard.StandUp(call.Account);
        }

        public long Tc_SetBet(HubCall call, int zone, int chipIndex, long amount)
        {
            return ThreeCard.Bet(call.Account, zone, chipIndex, amount);
        }

        public string Tc_ReBet(HubCall call, int index, bool isVip)
        {
            return "Tc_ReBet " + ThreeCard.Rebet(call.Account);
        }

        public string Tc_FinishBet(HubCall call, int zone)
        {
            return "Tc_FinishBet " + ThreeCard.Confirm(call.Account, zone);
        }

        public string Tc_Reset(HubCall call, int chipIndex)
        {
            return "Tc_Reset " + ThreeCard.CancelPending(call.Account);
        }

        public string Tc_AccountResult(HubCall call, long reportId)
        {
            if (call.Account == null) return "Tc_AccountResult " + StandInServer.NotLoggedIn;
            SendTo(call.ConnectionId, "Tc_AccountResult", ThreeCard.AccountResult(call.Account, reportId));
            return "Tc_AccountResult " + StandInServer.Ok;
        }

        public string Tc_HideDice(HubCall call)
        {
            return "Tc_HideDice " + StandInServer.Ok;
        }

        /// <summary>A player who leaves with no other connection gives up a VIP seat.</summary>
        public override void OnDisconnected(HubClient client)
        {
            if (client.Account != null && !Clients.Any(c => c.Account != null && c.Account.AccountID == client.Account.AccountID))
            {
                ThreeCard.StandUp(client.Account);
            }
        }
    }
}
