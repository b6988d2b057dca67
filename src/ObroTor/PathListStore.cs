using System.Collections.Generic;

namespace ObroTor
{
	/// <summary>
	/// One road: the ids of the paths that a school of fish takes side by side.
	/// </summary>
	public class PathListStore
	{
		public List<int> listRoad;
	}
}
