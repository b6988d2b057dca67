/*
 * Result of one spin: reel symbols, winning lines, bonus data, prize and balance figures, and the
 * flags and counts that follow it, all plain settable properties.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class SpinData
	{
		public long GameBank
		{
			get;
			set;
		}

		/// <summary>
		/// Slots and PrizeLines are null until assigned, so readers must check before iterating
		/// them.
		/// </summary>
		public List<int> Slots
		{
			get;
			set;
		}

		public List<PrizeLine> PrizeLines
		{
			get;
			set;
		}

		public BonusGameData BonusGameData
		{
			get;
			set;
		}

		public bool IsAccumulate
		{
			get;
			set;
		}

		/// <summary>
		/// A bool here, whereas SlotAccountInfo.GameStatus is an int, so one cannot be assigned to
		/// the other directly.
		/// </summary>
		public bool GameStatus
		{
			get;
			set;
		}

		public bool IsJackpot
		{
			get;
			set;
		}

		public int RoomID
		{
			get;
			set;
		}

		public int AccountID
		{
			get;
			set;
		}

		public long SpinID
		{
			get;
			set;
		}

		public int TotalLine
		{
			get;
			set;
		}

		public int MoneyType
		{
			get;
			set;
		}

		public long TotalBetValue
		{
			get;
			set;
		}

		public long PayLinePrizeValue
		{
			get;
			set;
		}

		public long ZonPrizeValue
		{
			get;
			set;
		}

		public long ZeniPrizeValue
		{
			get;
			set;
		}

		/// <summary>
		/// Long here against the int in SlotAccountInfo; a cast across loses values above
		/// int.MaxValue.
		/// </summary>
		public long TicketBalance
		{
			get;
			set;
		}

		public long Jackpot
		{
			get;
			set;
		}

		public long X2StartValue
		{
			get;
			set;
		}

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

		public int ResponseStatus
		{
			get;
			set;
		}

		public int StartBonus
		{
			get;
			set;
		}

		public int TotalFreeSpin
		{
			get;
			set;
		}

		public string PrizesData
		{
			get;
			set;
		}

		public string PositionData
		{
			get;
			set;
		}
	}
}
