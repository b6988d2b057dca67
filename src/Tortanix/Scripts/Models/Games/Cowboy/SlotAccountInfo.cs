/*
 * Snapshot of one account's slot state: balances in two currencies, current room and bet, last
 * results, free-spin counters and the double-up flag, all settable with no checks.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class SlotAccountInfo
	{
		public long ZonBalance
		{
			get;
			set;
		}

		public long ZeniBalance
		{
			get;
			set;
		}

		/// <summary>
		/// Plain int, so turning it into the EMoneyType that JackpotData uses needs an explicit
		/// cast.
		/// </summary>
		public int MoneyType
		{
			get;
			set;
		}

		public int GameStatus
		{
			get;
			set;
		}

		public int RoomID
		{
			get;
			set;
		}

		public long BetValue
		{
			get;
			set;
		}

		public long Jackpot
		{
			get;
			set;
		}

		/// <summary>
		/// LastLines and LastPrizeValues sit beside LastLinesData and LastPrizeValue; each is set
		/// on its own and nothing here keeps them in step.
		/// </summary>
		public int LastLines
		{
			get;
			set;
		}

		public long LastPrizeValues
		{
			get;
			set;
		}

		public long X2StartValue
		{
			get;
			set;
		}

		public int FreeSpins
		{
			get;
			set;
		}

		public bool IsFreeSpin
		{
			get;
			set;
		}

		public bool IsLastFreeSpin
		{
			get;
			set;
		}

		public int TotalFreeSpins
		{
			get;
			set;
		}

		public int CountFreeSpinWin
		{
			get;
			set;
		}

		public long TotalFreeSpinPrizeValue
		{
			get;
			set;
		}

		/// <summary>
		/// An int here, while SpinData carries TicketBalance as long, so copying a spin result
		/// across needs an explicit narrowing cast.
		/// </summary>
		public int TicketBalance
		{
			get;
			set;
		}

		public bool CanPlayX2Game
		{
			get;
			set;
		}

		public int AccountID
		{
			get;
			set;
		}

		public string UserName
		{
			get;
			set;
		}

		public string Nickname
		{
			get;
			set;
		}

		public long LastPrizeValue
		{
			get;
			set;
		}

		public string LastLinesData
		{
			get;
			set;
		}

		public long StartBetValue
		{
			get;
			set;
		}
	}
}
