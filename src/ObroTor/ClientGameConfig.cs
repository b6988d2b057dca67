/*
 * Plain settings record: gem minimum to shoot, exchange minimums and shop value lists in both
 * directions, and a lobby time.
 */
namespace ObroTor
{
	public class ClientGameConfig
	{
		public int GemMinToShot {
			get;
			set;
		}

		public long GemMinToExchangeToRik {
			get;
			set;
		}

		public long RikMinToExchangeToGem {
			get;
			set;
		}

		public int[] ListShopValueGemtorik {
			get;
			set;
		}

		public int[] ListShopValueRiktoGem {
			get;
			set;
		}

		public long TimeExistLobby {
			get;
			set;
		}
	}
}
