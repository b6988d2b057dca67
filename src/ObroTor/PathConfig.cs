using System.Collections.Generic;

namespace ObroTor
{
	/// <summary>
	/// The fish routes of the game data: the roads, each a list of path ids, and the paths by id.
	/// </summary>
	public class PathConfig
	{
		public Dictionary<string, PathListStore> listRoad;
		public Dictionary<string, PathElement> path;
	}
}
