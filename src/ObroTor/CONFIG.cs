namespace ObroTor
{
	/// <summary>
	/// Build settings of the fishing client: the merchant it is built for, the log switches, the
	/// setting keys, the seats and the guns with the price of one shot each.
	/// </summary>
	public static class CONFIG
	{
		public static MERCHANT Merchant = MERCHANT.ZON;
		public static bool isShowDebug = false;
		public static bool isShowLog = false;
		/// <summary>
		/// The offline demo plays without a server; the client starts online.
		/// </summary>
		public static bool isModeOffline = false;

		public const string KEY_SOUND = "ObroTor.Sound";
		public const string KEY_MUSIC = "ObroTor.Music";

		public const int SITTING_ID_1 = 1;
		public const int SITTING_ID_2 = 2;
		public const int SITTING_ID_3 = 3;
		public const int SITTING_ID_4 = 4;

		public const int GUN_ID_1 = 1;
		public const int GUN_ID_2 = 2;
		public const int GUN_ID_3 = 3;
		public const int GUN_ID_4 = 4;
		public const int GUN_ID_5 = 5;
		public const int GUN_ID_6 = 6;
		public const int GUN_ID_7 = 7;
		public const int GUN_ID_8 = 8;
		public const int GUN_ID_9 = 9;

		public const long GUN_ID_1_MONEY = 10;
		public const long GUN_ID_2_MONEY = 20;
		public const long GUN_ID_3_MONEY = 50;
		public const long GUN_ID_4_MONEY = 100;
		public const long GUN_ID_5_MONEY = 200;
		public const long GUN_ID_6_MONEY = 500;
		public const long GUN_ID_7_MONEY = 1000;
		public const long GUN_ID_8_MONEY = 2000;
		public const long GUN_ID_9_MONEY = 5000;
	}
}
