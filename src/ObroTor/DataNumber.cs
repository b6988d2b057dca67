/*
 * Named integer constants 1 through 37, where each DATA_n equals n.
 */
namespace ObroTor
{
	/// <summary>
	/// Being const, each value is compiled into the calling code, so changing one means rebuilding
	/// its callers.
	/// </summary>
	public static class DataNumber
	{
		public const int DATA_1 = 1;

		public const int DATA_2 = 2;

		public const int DATA_3 = 3;

		public const int DATA_4 = 4;

		public const int DATA_5 = 5;

		public const int DATA_6 = 6;

		public const int DATA_7 = 7;

		public const int DATA_8 = 8;

		public const int DATA_9 = 9;

		public const int DATA_10 = 10;

		public const int DATA_11 = 11;

		public const int DATA_12 = 12;

		public const int DATA_13 = 13;

		public const int DATA_14 = 14;

		public const int DATA_15 = 15;

		public const int DATA_16 = 16;

		public const int DATA_17 = 17;

		public const int DATA_18 = 18;

		public const int DATA_19 = 19;

		public const int DATA_20 = 20;

		public const int DATA_21 = 21;

		public const int DATA_22 = 22;

		public const int DATA_23 = 23;

		public const int DATA_24 = 24;

		public const int DATA_25 = 25;

		public const int DATA_26 = 26;

		public const int DATA_27 = 27;

		public const int DATA_28 = 28;

		public const int DATA_29 = 29;

		public const int DATA_30 = 30;

		public const int DATA_31 = 31;

		public const int DATA_32 = 32;

		public const int DATA_33 = 33;

		public const int DATA_34 = 34;

		public const int DATA_35 = 35;

		public const int DATA_36 = 36;

		/// <summary>
		/// DATA_37 is the highest constant, and no constant exists for zero.
		/// </summary>
		public const int DATA_37 = 37;
	}
}
