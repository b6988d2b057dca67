using UnityEngine;

namespace Tortanix.Scripts.Models.Common
{
    /// <summary>
    /// Keep information about captcha.
    /// </summary>
    public class CaptchaModel
    {
        public string Verifystring { get; set; }

        /// <summary>
        /// Holds the image as a Unity texture, alongside the Verifystring value.
        /// </summary>
        public Texture2D CaptChaImage { get; set; }
    }
}
