/*
 * Holds a message's text with its numeric id, which default to null and zero until set.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class MessageModel
	{
		public string Content
		{
			get;
			set;
		}

		public int Id
		{
			get;
			set;
		}
	}
}
