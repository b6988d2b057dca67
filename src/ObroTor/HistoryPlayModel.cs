/*
 * Plain data holder for one play history record; every property is a string except Time, which is
 * typed object and is not converted here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    public class HistoryPlayModel
    {
        public string Id { get; set; }
        public string User_id { get; set; }
        public string Room_id { get; set; }
        public string Game_type { get; set; }
        public string Amount { get; set; }
        public object Time { get; set; }
        public string Description { get; set; }
		public string Action_time {get;set;}
    }
}
