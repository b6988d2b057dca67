/*
 * Carries one jackpot amount together with the bet type, room and money type it applies to, with
 * the money type held as the EMoneyType enum.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class JackpotData
	{
		public long BetType
		{
			get;
			set;
		}

		public int RoomID
		{
			get;
			set;
		}

		public long Jackpot
		{
			get;
			set;
		}

		public EMoneyType MoneyType
		{
			get;
			set;
		}
	}
}
