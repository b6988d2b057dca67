/*
 * Holds an integer list named listJackpot and a free-form string obj, without logic.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Farm
{
    public class JackpotAllData
    {
        public List<int> listJackpot { get; set; }
        public string obj { get; set; }
    }
}
