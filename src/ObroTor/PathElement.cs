using System.Collections.Generic;

namespace ObroTor
{
	/// <summary>
	/// One stored path, in canvas units of a 1280 x 720 screen: its points, the bend of each
	/// segment and each segment's duration in tenths of a second.
	/// </summary>
	public class PathElement
	{
		public List<float> x;
		public List<float> y;
		public List<float> radius;
		public List<float> duration;
	}
}
