// Stand-in game backend: one stored path of the fishing game's routes.
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>A path's points, the bend of each segment, and each segment's duration in tenths of a second.</summary>
    public class FishPathElement
    {
        public List<float> x;
        public List<float> y;
        public List<float> radius;
        public List<float> duration;
    }
}
