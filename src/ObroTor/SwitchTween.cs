/*
 * Converts EASE_TYPE to the HOTween EaseType with the same numeric value, so the two enums must
 * keep matching numbering.
 */
using Holoville.HOTween;
using System;
namespace ObroTor
{
	public class SwitchTween
	{
		public static EaseType SwitchEaseType(EASE_TYPE type)
		{
			return (EaseType)Enum.Parse(typeof(EaseType), ((int)type).ToString());
		}
	}
}
