/*
 * Holds game configuration values. The constructor sets four seat ids, nine gun ids each with a
 * money value, a bullet time and a gift time; it leaves the arrays and the info string unset.
 */
namespace ObroTor
{
	public class ConfigSetting
	{
		/// <summary>
		/// Filled from the constructor's sitting_type parameters in the same order.
		/// </summary>
		public int sitting_1_id;
		public int sitting_2_id;
		public int sitting_3_id;
		public int sitting_4_id;
		public int gun_id_1;
		public int gun_id_2;
		public int gun_id_3;
		public int gun_id_4;
		public int gun_id_5;
		public int gun_id_6;
		public int gun_id_7;
		public int gun_id_8;
		public int gun_id_9;
		/// <summary>
		/// Each money value pairs with the gun id of the same number.
		/// </summary>
		public long gun_id_1_money;
		public long gun_id_2_money;
		public long gun_id_3_money;
		public long gun_id_4_money;
		public long gun_id_5_money;
		public long gun_id_6_money;
		public long gun_id_7_money;
		public long gun_id_8_money;
		public long gun_id_9_money;
		public int bulletTime;
		public int time_receive_gift;
		/// <summary>
		/// Not set by the constructor, so these stay null until assigned directly.
		/// </summary>
		public int[] baseMoneyArray;
		public int[] battleBetArray;
		public int[] tempArray;
		public string configSettingInfo;
		public int[] fishMultiMoney;

		/// <summary>
		/// Arguments are positional: seats, gun ids, gun money values, then the two times. Gun ids
		/// and money values come in runs of the same type, so swapping two of them still compiles.
		/// </summary>
		public ConfigSetting(int sitting_type_1,
		                     int sitting_type_2,
		                     int sitting_type_3,
		                     int sitting_type_4,
		                     int gun_id_1,
		                     int gun_id_2,
		                     int gun_id_3,
		                     int gun_id_4,
		                     int gun_id_5,
		                     int gun_id_6,
		                     int gun_id_7,
		                     int gun_id_8,
		                     int gun_id_9,
		                     long gun_id_1_money,
		                     long gun_id_2_money,
		                     long gun_id_3_money,
		                     long gun_id_4_money,
		                     long gun_id_5_money,
		                     long gun_id_6_money,
		                     long gun_id_7_money,
		                     long gun_id_8_money,
		                     long gun_id_9_money,
		                     int bulletTime,
		                     int time_receive_gift)
		{
			sitting_1_id = sitting_type_1;
			sitting_2_id = sitting_type_2;
			sitting_3_id = sitting_type_3;
			sitting_4_id = sitting_type_4;
			this.gun_id_1 = gun_id_1;
			this.gun_id_2 = gun_id_2;
			this.gun_id_3 = gun_id_3;
			this.gun_id_4 = gun_id_4;
			this.gun_id_5 = gun_id_5;
			this.gun_id_6 = gun_id_6;
			this.gun_id_7 = gun_id_7;
			this.gun_id_8 = gun_id_8;
			this.gun_id_9 = gun_id_9;
			this.gun_id_1_money = gun_id_1_money;
			this.gun_id_2_money = gun_id_2_money;
			this.gun_id_3_money = gun_id_3_money;
			this.gun_id_4_money = gun_id_4_money;
			this.gun_id_5_money = gun_id_5_money;
			this.gun_id_6_money = gun_id_6_money;
			this.gun_id_7_money = gun_id_7_money;
			this.gun_id_8_money = gun_id_8_money;
			this.gun_id_9_money = gun_id_9_money;
			this.bulletTime = bulletTime;
			this.time_receive_gift = time_receive_gift;
		}
	}
}
