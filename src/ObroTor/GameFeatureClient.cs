/*
 * Holds one EGameFeatureClient value for each client feature, covering play history, the lobby and
 * in-game shops, Gem and Rik exchange, profile, avatar, keyboard, rank, help, offline and play.
 * Every member is a plain settable property with no logic of its own.
 */
using UnityEngine;

namespace ObroTor
{
	public class GameFeatureClient
	{
		public EGameFeatureClient HistoryPlayStatus { get; set; }

		public EGameFeatureClient LobbyShopStatus { get; set; }

		public EGameFeatureClient InGameShopStatus { get; set; }

		public EGameFeatureClient ChangeGemToRikStatus { get; set; }

		public EGameFeatureClient ChangeRikToGemStatus { get; set; }

		public EGameFeatureClient UserProfileStatus { get; set; }

		public EGameFeatureClient ChangeAvatarStatus { get; set; }

		public EGameFeatureClient KeyBoardStatus { get; set; }

		public EGameFeatureClient RankStatus { get; set; }

		public EGameFeatureClient HelpStatus { get; set; }

		public EGameFeatureClient OfflineStatus { get; set; }

		public EGameFeatureClient PlaygameStatus { get; set; }
	}
}
