using System.Collections.Generic;
using UnityEngine;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Configs
{
    /// <summary>
    /// Default switches for lobby buttons keyed by numeric id: 1xx account and shop buttons, 2xx
    /// game buttons, 3xx the "Nha cai" group, 4xx and 5xx social.
    /// </summary>
    public class ButtonConfig
    {
        /// <summary>
        /// An id missing from the dictionary is not covered by these defaults.
        /// </summary>
        public Dictionary<int, bool> EnableButton;
        public static ButtonConfig GetDefault()
        {
            ButtonConfig b = new ButtonConfig();
            #region button_info
            // Only 303 starts disabled; every other id starts enabled.
            b.EnableButton = new Dictionary<int, bool>
            {
                {100, true},//button login
                {101, true},
                {102, true},
                {103, true},//đổi mật khẩu
                {104, true},//button kiểm tra bot
                {105, true},//button lịch sử nạp
                {106, true},//button lịch sử đổi
                {107, true},//button đổi thẻ
                {108, true},//button đổi sms
                {109, true},//button đổi cào nhanh
                {110, true},//button tổng đài
                {111, true},//shop Tortanix
                {112, true},//shop XP
                {113, true},//shop viettel
                            //button game
                {200, true},
                {201, true},
                {202, true},
                {203, true},
                {204, true},
                {205, true},
                {206, true},
                {207, true},
                {208, true},
                {209, true},
                {210, true},
                {211, true},
                {212, true},
                {213, true},
                {214, true},
                {215, true},
                {216, true},
                //Nha cai
                {300, true},
                {301, true},
                {302, true},
                {303, false},
                //Social
                {400, true},
                {401, true},
                {500, true},
                {501, true},
                {502, true},
                {503, true},
                {504, true},
            };
            #endregion
            return b;
        }
    }
}
