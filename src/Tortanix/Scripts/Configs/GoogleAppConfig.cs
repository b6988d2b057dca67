using UnityEngine;

namespace Tortanix.Scripts.Configs
{
    /// <summary>
    /// Static Google sign-in settings. The endpoint, permission and grant-type ids match
    /// GameConfig's, but the client id, secret and redirect use different ids.
    /// </summary>
    public class GoogleAppConfig
    {
        public static string GG_ClientId = am.uo(611298320);
        public static string GG_ClientSecret = am.uo(611298369);
        public static string GG_AuthorizationEndpoint = am.uo(611295859);
        public static string GG_TokenEndpoint = am.uo(611285649);
        public static string GG_UserInfoEndpoint = am.uo(611295932);
        public static string GG_LogOut = am.uo(611295880);
        public static string GG_RedirectUri = am.uo(611298470);
        public static string GG_ExtendedPermission = am.uo(611277011);
        public static string GG_GrantType = am.uo(611295967);
    }
}
