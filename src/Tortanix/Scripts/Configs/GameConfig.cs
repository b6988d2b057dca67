/*
 * Assembles the full client configuration from its sub-configs. GetConfigAlpha and GetConfigPublic
 * differ only in the EConfigType passed to DomainConfig, Alpha or Real. Both then extend the asset
 * bundle URL with the app version and pull the default button, drop-list, notify, event,
 * game-button and chat configs. They also read both lucky wheel dictionaries and deserialize the
 * IAP product list from a decoded JSON string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Configs
{
    public class GameConfig
    {
        /// <summary>
        /// Both factories set Status to 1; IapVersion, ServerMessage and UpdateURL are left at
        /// their defaults of 0, null and null.
        /// </summary>
        public int Status;
        public string ServerMessage;
        public string UpdateURL;
        public int IapVersion;
        public DomainConfig DomainConfig;
        public ButtonConfig ButtonConfig;
        public List<IapProductConfig> IapConfig;
        public ConditionChatConfig ConditionChatConfig;
        public DropListConfig DropListConfig;
        public List<ButtonGameConfig> LsButtonGameConfig;
        public NotifyConfig NotifyConfig;
        public EventConfig EventConfig;
        public Dictionary<int, LuckyWheelConfig> LuckyWheelCircleConfig;
        public Dictionary<int, LuckyWheelConfig> LuckyWheelSpecialConfig;
        /// <summary>
        /// These initializers run for every new GameConfig before a factory assigns its fields;
        /// instance string initializers call Decrypt each time, while the static GG_ fields below
        /// are decoded once per type.
        /// </summary>
        public byte LogClientLevel = 5;
        public int SpinTimeout = 10;
        public int InReview = 11;
        public string AuthenCookieName = StringDecryptor.Decrypt(611272466);
        public string AuthenCookieDomain = StringDecryptor.Decrypt(611272572);
        public float ExchangePostpaidRatio = 1.17f;

        //google
        public string GG_ClientId = StringDecryptor.Decrypt(611295618);
        public string GG_ClientSecret = StringDecryptor.Decrypt(611295795);
        public string GG_RedirectUri = StringDecryptor.Decrypt(611295760);
        /// <summary>
        /// All six static GG_ fields share keys with GoogleAppConfig, so both classes expose the
        /// same endpoint strings.
        /// </summary>
        public static string GG_AuthorizationEndpoint = StringDecryptor.Decrypt(611295859);
        public static string GG_TokenEndpoint = StringDecryptor.Decrypt(611285649);
        public static string GG_UserInfoEndpoint = StringDecryptor.Decrypt(611295932);
        public static string GG_LogOut = StringDecryptor.Decrypt(611295880);
        public static string GG_ExtendedPermission = StringDecryptor.Decrypt(611277011);
        public static string GG_GrantType = StringDecryptor.Decrypt(611295967);
        
        
        public static GameConfig GetConfigAlpha()
        {
          
            GameConfig config = new GameConfig();

            config.DomainConfig = new DomainConfig(EConfigType.Alpha);
            // At most the first six characters of Application.version are taken. The suffix is
            // appended once to the DomainConfig created just above.
            config.DomainConfig.AssetBundleUrl += Application.version.Substring(0, Mathf.Min(6, Application.version.Length)) + StringDecryptor.Decrypt(611281412);

            config.ButtonConfig = ButtonConfig.GetDefault();
            
            config.DropListConfig = DropListConfig.GetDefault();
            config.NotifyConfig = NotifyConfig.GetDefault();
            config.EventConfig = EventConfig.GetDefault();
            config.LsButtonGameConfig = ButtonGameConfig.GetAvaiableGame();
            config.ConditionChatConfig = ConditionChatConfig.GetDefault();

            config.Status = 1; 

            // Outer and inner wheel dictionaries are deserialized separately on every call.
            config.LuckyWheelCircleConfig = LuckyWheelConfig.GetConfigOutCircle();
            config.LuckyWheelSpecialConfig = LuckyWheelConfig.GetConfigInCircle();

            // JsonConvert throws on malformed JSON, and a literal null payload leaves IapConfig
            // null, so both factories depend on this decoded string.
            var seriallized = StringDecryptor.Decrypt(611295942);
            config.IapConfig = JsonConvert.DeserializeObject<List<IapProductConfig>>(seriallized);

            config.ExchangePostpaidRatio = 1.17f;

            return config;
        }

        public static GameConfig GetConfigPublic()
        {
            GameConfig config = new GameConfig();
            config.DomainConfig = new DomainConfig(EConfigType.Real);
            // Worked example: version "1.2.3" (5 characters) is appended whole, while "1.10.25" (7
            // characters) becomes "1.10.2" before the suffix.
            config.DomainConfig.AssetBundleUrl += Application.version.Substring(0, Mathf.Min(6, Application.version.Length)) + StringDecryptor.Decrypt(611281412);

            config.ButtonConfig = ButtonConfig.GetDefault();
            
            config.DropListConfig = DropListConfig.GetDefault();
            config.NotifyConfig = NotifyConfig.GetDefault();
            config.EventConfig = EventConfig.GetDefault();
            config.LsButtonGameConfig = ButtonGameConfig.GetAvaiableGame();
            config.ConditionChatConfig = ConditionChatConfig.GetDefault();

            config.Status = 1; 

            config.LuckyWheelCircleConfig = LuckyWheelConfig.GetConfigOutCircle();
            config.LuckyWheelSpecialConfig = LuckyWheelConfig.GetConfigInCircle();

            var seriallized = StringDecryptor.Decrypt(611295942);
            
            config.IapConfig = JsonConvert.DeserializeObject<List<IapProductConfig>>(seriallized);

            config.ExchangePostpaidRatio = 1.17f;
            
            return config;
        }
    }
}
