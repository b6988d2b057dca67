/*
 * Holds a page of history records: total is an int count and results is a list of nested Data
 * entries, each describing one recorded play with its session identifiers, bet settings, value
 * totals and several raw string payloads. The count and the list are set independently, so total
 * need not equal results.Count. The property names are lowercase, unlike the PascalCase used in
 * the other models.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class HistoryModel
	{
		private int _total;

		/// <summary>
		/// Inside HistoryModel the simple name Data binds to the nested HistoryModel.Data rather
		/// than the namespace-level Cowboy.Data, so this field and the results property share one
		/// type.
		/// </summary>
		private List<Data> _results;

		public int total
		{
			get
			{
				return this._total;
			}
			set
			{
				this._total = value;
			}
		}

		public List<HistoryModel.Data> results
		{
			get
			{
				return this._results;
			}
			set
			{
				this._results = value;
			}
		}

		/// <summary>
		/// Record for one history entry; all members are plain get/set properties, and the explicit
		/// empty constructor adds nothing beyond the default.
		/// </summary>
		public class Data
		{
			private long _sessionID;

			/// <summary>
			/// parentSessionID is a second long identifier beside sessionID, and this class does
			/// not relate the two.
			/// </summary>
			private long _parentSessionID;

			private long _accountID;

			private string _nickname;

			private int _totalLines;

			private int _moneyType;

			private long _betValue;

			private int _roomID;

			/// <summary>
			/// The totals below are independent longs; no code here sums totalPayLineValue,
			/// totalBonusValue and totalJackpotValue into totalPrizeValue or checks that
			/// zonPrizeValue and zeniPrizeValue add up to it.
			/// </summary>
			private long _totalBetValue;

			private long _totalPayLineValue;

			private long _totalBonusValue;

			private long _totalJackpotValue;

			private long _totalFreeSpins;

			private long _totalPrizeValue;

			private long _zonPrizeValue;

			private long _zeniPrizeValue;

			private long _totalAccumulate;

			/// <summary>
			/// prizeLines, slotsData and prizesData are stored as raw strings; any structure inside
			/// them is decoded by callers, not here.
			/// </summary>
			private string _prizeLines;

			private int _gameType;

			private string _slotsData;

			private string _prizesData;

			private string _description;

			/// <summary>
			/// createdDate is a string, so ordering or comparing entries by date needs parsing
			/// outside this class.
			/// </summary>
			private string _createdDate;

			public long sessionID
			{
				get
				{
					return this._sessionID;
				}
				set
				{
					this._sessionID = value;
				}
			}

			public long parentSessionID
			{
				get
				{
					return this._parentSessionID;
				}
				set
				{
					this._parentSessionID = value;
				}
			}

			public long accountID
			{
				get
				{
					return this._accountID;
				}
				set
				{
					this._accountID = value;
				}
			}

			public string nickname
			{
				get
				{
					return this._nickname;
				}
				set
				{
					this._nickname = value;
				}
			}

			public int totalLines
			{
				get
				{
					return this._totalLines;
				}
				set
				{
					this._totalLines = value;
				}
			}

			public int moneyType
			{
				get
				{
					return this._moneyType;
				}
				set
				{
					this._moneyType = value;
				}
			}

			public long betValue
			{
				get
				{
					return this._betValue;
				}
				set
				{
					this._betValue = value;
				}
			}

			public int roomID
			{
				get
				{
					return this._roomID;
				}
				set
				{
					this._roomID = value;
				}
			}

			public long totalBetValue
			{
				get
				{
					return this._totalBetValue;
				}
				set
				{
					this._totalBetValue = value;
				}
			}

			public long totalPayLineValue
			{
				get
				{
					return this._totalPayLineValue;
				}
				set
				{
					this._totalPayLineValue = value;
				}
			}

			public long totalBonusValue
			{
				get
				{
					return this._totalBonusValue;
				}
				set
				{
					this._totalBonusValue = value;
				}
			}

			public long totalJackpotValue
			{
				get
				{
					return this._totalJackpotValue;
				}
				set
				{
					this._totalJackpotValue = value;
				}
			}

			public long totalFreeSpins
			{
				get
				{
					return this._totalFreeSpins;
				}
				set
				{
					this._totalFreeSpins = value;
				}
			}

			public long totalPrizeValue
			{
				get
				{
					return this._totalPrizeValue;
				}
				set
				{
					this._totalPrizeValue = value;
				}
			}

			public long zonPrizeValue
			{
				get
				{
					return this._zonPrizeValue;
				}
				set
				{
					this._zonPrizeValue = value;
				}
			}

			public long zeniPrizeValue
			{
				get
				{
					return this._zeniPrizeValue;
				}
				set
				{
					this._zeniPrizeValue = value;
				}
			}

			public long totalAccumulate
			{
				get
				{
					return this._totalAccumulate;
				}
				set
				{
					this._totalAccumulate = value;
				}
			}

			public string prizeLines
			{
				get
				{
					return this._prizeLines;
				}
				set
				{
					this._prizeLines = value;
				}
			}

			public int gameType
			{
				get
				{
					return this._gameType;
				}
				set
				{
					this._gameType = value;
				}
			}

			public string slotsData
			{
				get
				{
					return this._slotsData;
				}
				set
				{
					this._slotsData = value;
				}
			}

			public string prizesData
			{
				get
				{
					return this._prizesData;
				}
				set
				{
					this._prizesData = value;
				}
			}

			public string description
			{
				get
				{
					return this._description;
				}
				set
				{
					this._description = value;
				}
			}

			public string createdDate
			{
				get
				{
					return this._createdDate;
				}
				set
				{
					this._createdDate = value;
				}
			}

			public Data()
			{
			}
		}
	}
}
