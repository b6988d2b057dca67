using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Vqmm
{
    /// <summary>
    /// The lucky wheel's top winners, best first.
    /// </summary>
    public class LwTopRankModel
    {
        public List<LwRankModel> List { get; set; }
    }
}
