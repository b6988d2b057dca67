/*
 * Maps the one-letter JSON keys g, r and b onto GameId, RoomId and Balance through Newtonsoft.Json
 * attributes.
 */
using Newtonsoft.Json;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class Data
	{
		private int gameId;

		private int roomId;

		private int balance;

		[JsonProperty("g")]
		public int GameId
		{
			get
			{
				return this.gameId;
			}
			set
			{
				this.gameId = value;
			}
		}

		[JsonProperty("r")]
		public int RoomId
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

		/// <summary>
		/// Balance is an int here, whereas the balances in the other models are long.
		/// </summary>
		[JsonProperty("b")]
		public int Balance
		{
			get
			{
				return this.balance;
			}
			set
			{
				this.balance = value;
			}
		}
	}
}
