/*
 * Gathers one player's game state as plain get/set properties: currency type and balances, bet and
 * auto-spin settings, connection details, and references to the spin, accumulate, x2, bonus and
 * account objects. Nothing here validates or derives a value, and the object references stay null
 * until a caller assigns them.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class GamePlayer
	{
		private int moneyType;

		/// <summary>
		/// IsAutoSpinServer and TotalAutoSpin are independent fields, and no code here clears the
		/// count when the flag is turned off.
		/// </summary>
		private bool isAutoSpinServer;

		private int totalAutoSpin;

		private int totalLine;

		private long betValue;

		private int roomId;

		/// <summary>
		/// Two separate long balances sit beside MoneyType; this class never chooses between them,
		/// so callers decide which one a bet touches.
		/// </summary>
		private long zonBalance;

		private long zeniBalance;

		private bool turbo;

		private SlotAccountInfo slotInfo;

		private SpinData spinData;

		private AccumulateGame accumulateGame;

		private X2GameData x2Game;

		private BonusGameData bonusGame;

		private bool isPlayTry;

		/// <summary>
		/// Account and AccountID are stored separately and not kept in sync, so setting one leaves
		/// the other unchanged.
		/// </summary>
		private AccountModel account;

		private int accountId;

		private int status;

		/// <summary>
		/// RemoteIP and LastActiveTime are kept as raw strings with no parsing or format check
		/// here.
		/// </summary>
		private string remoteIp;

		private string lastActiveTime;

		/// <summary>
		/// ConnectionStatus and Status are both plain ints with no range defined in this class.
		/// </summary>
		private int connectionStatus;

		public int MoneyType
		{
			get
			{
				return this.moneyType;
			}
			set
			{
				this.moneyType = value;
			}
		}

		public bool IsAutoSpinServer
		{
			get
			{
				return this.isAutoSpinServer;
			}
			set
			{
				this.isAutoSpinServer = value;
			}
		}

		public int TotalAutoSpin
		{
			get
			{
				return this.totalAutoSpin;
			}
			set
			{
				this.totalAutoSpin = value;
			}
		}

		public int TotalLine
		{
			get
			{
				return this.totalLine;
			}
			set
			{
				this.totalLine = value;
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

		public int RoomID
		{
			get
			{
				return this.roomId;
			}
			set
			{
				this.roomId = value;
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

		public bool Turbo
		{
			get
			{
				return this.turbo;
			}
			set
			{
				this.turbo = value;
			}
		}

		public SlotAccountInfo SlotInfo
		{
			get
			{
				return this.slotInfo;
			}
			set
			{
				this.slotInfo = value;
			}
		}

		public SpinData SpinData
		{
			get
			{
				return this.spinData;
			}
			set
			{
				this.spinData = value;
			}
		}

		public AccumulateGame AccumulateGame
		{
			get
			{
				return this.accumulateGame;
			}
			set
			{
				this.accumulateGame = value;
			}
		}

		public X2GameData X2Game
		{
			get
			{
				return this.x2Game;
			}
			set
			{
				this.x2Game = value;
			}
		}

		public BonusGameData BonusGame
		{
			get
			{
				return this.bonusGame;
			}
			set
			{
				this.bonusGame = value;
			}
		}

		public bool IsPlayTry
		{
			get
			{
				return this.isPlayTry;
			}
			set
			{
				this.isPlayTry = value;
			}
		}

		public AccountModel Account
		{
			get
			{
				return this.account;
			}
			set
			{
				this.account = value;
			}
		}

		public int AccountID
		{
			get
			{
				return this.accountId;
			}
			set
			{
				this.accountId = value;
			}
		}

		public int Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		public string RemoteIP
		{
			get
			{
				return this.remoteIp;
			}
			set
			{
				this.remoteIp = value;
			}
		}

		public string LastActiveTime
		{
			get
			{
				return this.lastActiveTime;
			}
			set
			{
				this.lastActiveTime = value;
			}
		}

		public int ConnectionStatus
		{
			get
			{
				return this.connectionStatus;
			}
			set
			{
				this.connectionStatus = value;
			}
		}
	}
}
