namespace ObroTor
{
	/// <summary>
	/// The local player of the fishing game: the casino account it enters with, then what the
	/// game server's login reply gives. InGameBalance is the game's own money (gem), OutGameBalance
	/// the casino's (rik).
	/// </summary>
	public class ObroTorMainPlayerInfo
	{
		public static readonly ObroTorMainPlayerInfo Instance = new ObroTorMainPlayerInfo();

		public string UserName { get; set; }
		public string NickName { get; set; }
		public int AvatarId { get; set; }
		public int VipLevel { get; set; }
		public long InGameBalance { get; set; }
		public long OutGameBalance { get; set; }

		public string VipName
		{
			get { return Singleton<GateGameTranslate>.Instance.GetVipName(VipLevel); }
		}

		public void Setup(ClientAccountModel account)
		{
			UserName = account.username;
			NickName = account.nickName;
			AvatarId = account.avatarId;
			VipLevel = account.currentLevel;
			InGameBalance = account.playerInGameBalance;
			OutGameBalance = account.outGameBalance;
		}

		public void SetupMoney(long inGameBalance)
		{
			InGameBalance = inGameBalance;
		}
	}
}
