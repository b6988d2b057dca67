/*
 * Plain data record of one player's identity, two balances, level and avatar.
 */
namespace ObroTor
{
	public class ClientAccountModel
	{
		public int playerId;
		public string username;
		public string nickName;
		public long outGameBalance;
		public long playerInGameBalance;
		public int currentLevel;
		public int avatarId;
	}
}
