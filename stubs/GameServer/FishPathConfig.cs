// Stand-in game backend: the fishing game's routes, as the game data gives them to the client's PathStore.
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>The roads by id, each a list of path ids, and the stored paths by id.</summary>
    public class FishPathConfig
    {
        public Dictionary<string, FishRoad> listRoad = new Dictionary<string, FishRoad>();
        public Dictionary<string, FishPathElement> path = new Dictionary<string, FishPathElement>();
    }
}
