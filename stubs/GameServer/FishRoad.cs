// Stand-in game backend: one road of the fishing game's routes.
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>The ids of the paths that a school takes side by side.</summary>
    public class FishRoad
    {
        public List<int> listRoad;
    }
}
