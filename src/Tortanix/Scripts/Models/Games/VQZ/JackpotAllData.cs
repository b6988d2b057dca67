/*
 * Carries a list of jackpot ints and one extra string, obj.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class JackpotAllData
    {
        public List<int> listJackpot { get; set; }

        public string obj { get; set; }
    }
}
