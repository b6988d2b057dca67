/*
 * Carries a long error code and a description string as settable properties.
 */
using UnityEngine;
using UnityEngine.UI;
using FacebookPNG;

namespace ObroTor
{
    public class ResponseFishingJoy{
        public long ErrorCode { get; set; }
        public string Description { get; set; }
    }
}
