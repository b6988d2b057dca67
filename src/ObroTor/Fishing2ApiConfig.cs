using System;
using Newtonsoft.Json;

namespace ObroTor
{
	/// <summary>
	/// The fishing game's configuration, read from the server at DomainConfig.TLNUrlConfig when
	/// the game starts; gameData stays null until it has arrived.
	/// </summary>
	public class Fishing2ApiConfig
	{
		public static readonly Fishing2ApiConfig Instance = new Fishing2ApiConfig();

		public Fishing2GameData gameData;

		/// <summary>
		/// Fetches the game data; done gets whether it arrived. A failed request keeps the data
		/// read before.
		/// </summary>
		public void Load(Action<bool> done)
		{
			BDontDestroySingleton<GameManager>.Instance.Connector.GetGameDataFishing2(response =>
			{
				if (!AppUtils.CheckErrorFromServerAPI(response, COMMAND_SERVER.KICK_PLAYER, false))
				{
					done(false);
					return;
				}
				gameData = JsonConvert.DeserializeObject<Fishing2GameData>(response.data);
				done(true);
			});
		}
	}
}
