/*
 * One winning line with its line id, prize id, prize value and per-item counts; Items stays null
 * until a dictionary is assigned.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class PrizeLine
	{
		public int LineID;

		public int PrizeID;

		public int PrizeValue;

		public Dictionary<string, int> Items;
	}
}
