/*
 * Mirrors a 2D offset for a seat by multiplying each component by plus or minus one: seat 2 is
 * unchanged, 3 flips x, 5 flips both and 7 flips y.
 */
namespace ObroTor
{
	public class SlicePosition
	{
		private static UnityEngine.Vector2 signNone = new UnityEngine.Vector2(1f, 1f);
		private static UnityEngine.Vector2 signFlipX = new UnityEngine.Vector2(-1f, 1f);
		private static UnityEngine.Vector2 signFlipXY = new UnityEngine.Vector2(-1f, -1f);
		private static UnityEngine.Vector2 signFlipY = new UnityEngine.Vector2(1f, -1f);
		public static UnityEngine.Vector2 GetPositionSliceBySittingId(int seatId, UnityEngine.Vector2 vt)
		{
			UnityEngine.Vector2 vector = SlicePosition.GetSignBySeat(seatId);
			// Example: seat 5 with (3, 4) gives (-3, -4); an unlisted seat such as 4 returns (3,
			// 4) unchanged.
			return new UnityEngine.Vector2(vt.x * vector.x, vt.y * vector.y);
		}
		private static UnityEngine.Vector2 GetSignBySeat(int seatId)
		{
			switch (seatId)
			{
			case 2:
				return SlicePosition.signNone;
			case 3:
				return SlicePosition.signFlipX;
			case 5:
				return SlicePosition.signFlipXY;
			case 7:
				return SlicePosition.signFlipY;
			default:
				return SlicePosition.signNone;
			}
		}
	}
}
