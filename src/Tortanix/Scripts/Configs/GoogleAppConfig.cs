/*
 * Holds Google sign-in settings as static strings decoded once, when the class is first used.
 */
using UnityEngine;

namespace Tortanix.Scripts.Configs
{
    public class GoogleAppConfig
    {
        /// <summary>
        /// ClientId, ClientSecret and RedirectUri use different keys from GameConfig's GG_ fields,
        /// while the six other entries share its keys.
        /// </summary>
        public static string GG_ClientId = StringDecryptor.Decrypt(611298320);
        public static string GG_ClientSecret = StringDecryptor.Decrypt(611298369);
        public static string GG_AuthorizationEndpoint = StringDecryptor.Decrypt(611295859);
        public static string GG_TokenEndpoint = StringDecryptor.Decrypt(611285649);
        public static string GG_UserInfoEndpoint = StringDecryptor.Decrypt(611295932);
        public static string GG_LogOut = StringDecryptor.Decrypt(611295880);
        public static string GG_RedirectUri = StringDecryptor.Decrypt(611298470);
        public static string GG_ExtendedPermission = StringDecryptor.Decrypt(611277011);
        public static string GG_GrantType = StringDecryptor.Decrypt(611295967);
    }
}
