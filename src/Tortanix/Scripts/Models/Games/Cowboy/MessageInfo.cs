/*
 * Pairs a room and an int money type with line data that stays one unparsed string.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class MessageInfo
	{
		public int RoomID
		{
			get;
			set;
		}

		public int MoneyType
		{
			get;
			set;
		}

		public string LineData
		{
			get;
			set;
		}
	}
}
