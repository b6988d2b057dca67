/*
 * Holds the state of a bonus round as plain get/set properties over private fields, with no
 * validation or logic, so every value is whatever the last caller assigned. Turn counters, prize
 * identifiers, a multiplier, prize amounts and two balances sit on the outer object, while
 * BonusItemsData holds BonusItem entries, each with its own step, prize and multiplier. Both lists
 * start null until assigned, so readers must check before iterating.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class BonusGameData
	{
		/// <summary>
		/// The spin identifier is a long like the amounts, while the turn counters and prize IDs
		/// are int.
		/// </summary>
		private long bonusSpinId;

		private bool isZon;

		private long betValue;

		/// <summary>
		/// CurrentTurn and TotalTurn are neither compared nor bounded here, so nothing stops
		/// CurrentTurn from going past TotalTurn.
		/// </summary>
		private int currentTurn;

		private int totalTurn;

		private int prizeId;

		private int bonusPrizeId;

		/// <summary>
		/// Multiplier is a float while PrizeValue is a long; no code here multiplies them, so any
		/// conversion or rounding happens in the caller.
		/// </summary>
		private float multiplier;

		private long prizeValue;

		private List<int> selectedItemIds;

		private long zonBalance;

		private long zeniBalance;

		private long awardedPrizeValue;

		private long totalPrizeValue;

		private long zonPrizeValue;

		private long zeniPrizeValue;

		private List<BonusGameData.BonusItem> bonusItemsData;

		public long BonusSpinID
		{
			get
			{
				return this.bonusSpinId;
			}
			set
			{
				this.bonusSpinId = value;
			}
		}

		public bool IsZon
		{
			get
			{
				return this.isZon;
			}
			set
			{
				this.isZon = value;
			}
		}

		public long BetValue
		{
			get
			{
				return this.betValue;
			}
			set
			{
				this.betValue = value;
			}
		}

		public int CurrentTurn
		{
			get
			{
				return this.currentTurn;
			}
			set
			{
				this.currentTurn = value;
			}
		}

		public int TotalTurn
		{
			get
			{
				return this.totalTurn;
			}
			set
			{
				this.totalTurn = value;
			}
		}

		public int PrizeID
		{
			get
			{
				return this.prizeId;
			}
			set
			{
				this.prizeId = value;
			}
		}

		public int BonusPrizeID
		{
			get
			{
				return this.bonusPrizeId;
			}
			set
			{
				this.bonusPrizeId = value;
			}
		}

		public float Multiplier
		{
			get
			{
				return this.multiplier;
			}
			set
			{
				this.multiplier = value;
			}
		}

		public long PrizeValue
		{
			get
			{
				return this.prizeValue;
			}
			set
			{
				this.prizeValue = value;
			}
		}

		/// <summary>
		/// Unlike the other properties this one is auto-implemented, so it has no named backing
		/// field and starts at 0.
		/// </summary>
		public int ResponseStatus
		{
			get;
			set;
		}

		public List<int> SelectedItemIDs
		{
			get
			{
				return this.selectedItemIds;
			}
			set
			{
				this.selectedItemIds = value;
			}
		}

		public long ZonBalance
		{
			get
			{
				return this.zonBalance;
			}
			set
			{
				this.zonBalance = value;
			}
		}

		public long ZeniBalance
		{
			get
			{
				return this.zeniBalance;
			}
			set
			{
				this.zeniBalance = value;
			}
		}

		public long AwardedPrizeValue
		{
			get
			{
				return this.awardedPrizeValue;
			}
			set
			{
				this.awardedPrizeValue = value;
			}
		}

		public long TotalPrizeValue
		{
			get
			{
				return this.totalPrizeValue;
			}
			set
			{
				this.totalPrizeValue = value;
			}
		}

		public long ZonPrizeValue
		{
			get
			{
				return this.zonPrizeValue;
			}
			set
			{
				this.zonPrizeValue = value;
			}
		}

		public long ZeniPrizeValue
		{
			get
			{
				return this.zeniPrizeValue;
			}
			set
			{
				this.zeniPrizeValue = value;
			}
		}

		public List<BonusGameData.BonusItem> BonusItemsData
		{
			get
			{
				return this.bonusItemsData;
			}
			set
			{
				this.bonusItemsData = value;
			}
		}

		/// <summary>
		/// BonusItem repeats the outer PrizeID, Multiplier and PrizeValue for each Step, and its
		/// explicit empty constructor adds nothing beyond the default one.
		/// </summary>
		public class BonusItem
		{
			private int step;

			private int prizeId;

			private float multiplier;

			private long prizeValue;

			public int Step
			{
				get
				{
					return this.step;
				}
				set
				{
					this.step = value;
				}
			}

			public int PrizeID
			{
				get
				{
					return this.prizeId;
				}
				set
				{
					this.prizeId = value;
				}
			}

			public float Multiplier
			{
				get
				{
					return this.multiplier;
				}
				set
				{
					this.multiplier = value;
				}
			}

			public long PrizeValue
			{
				get
				{
					return this.prizeValue;
				}
				set
				{
					this.prizeValue = value;
				}
			}

			public BonusItem()
			{
			}
		}
	}
}
