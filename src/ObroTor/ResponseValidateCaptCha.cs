/*
 * Holds a boolean status flag and a description string, both settable.
 */
using UnityEngine;
using UnityEngine.UI;
using FacebookPNG;

namespace ObroTor
{
    public class ResponseValidateCaptCha
    {
        public bool status { get; set; }
        public string Description { get; set; }
    }
}
