using System.Collections.Generic;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Configs
{
    /// <summary>
    /// Default pick lists for bank, top-up card, one-time-code and invite-code selectors. Each
    /// list's order is the order its entries are built in.
    /// </summary>
    public class DropListConfig
    {
        public List<DropListElementModel> DropListBankValue;
        public List<DropListElementModel> DropListOtp;
        public List<DropListElementModel> DropZonLock;
        public List<DropListElementModel> DropListBankName;
        public List<DropListElementModel> DropListPricePhone;
        public List<DropListElementModel> DropListNumberCard;
        public List<DropListElementModel> DropListTelcoExchangeCode;
        public List<DropListElementModel> DropListCountryPhoneCode;
        public List<DropListElementModel> DropListInviteCodeTye;

        public static DropListConfig GetDefault()
        {
            DropListConfig config = new DropListConfig();

            config.DropListBankValue = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611303244), am.uo(611303345)),
                new DropListElementModel(am.uo(611303333), am.uo(611282986)),
                new DropListElementModel(am.uo(611303304), am.uo(611303407)),
                new DropListElementModel(am.uo(611303394), am.uo(611303361)),
                new DropListElementModel(am.uo(611301428), am.uo(611301399)),
                new DropListElementModel(am.uo(611301381), am.uo(611301476)),
                new DropListElementModel(am.uo(611301466), am.uo(611301557)),
                new DropListElementModel(am.uo(611301547), am.uo(611301508)),
                new DropListElementModel(am.uo(611301621), am.uo(611301590))
            };

            config.DropListBankName = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611301575), am.uo(611283099)),
                new DropListElementModel(am.uo(611301681), am.uo(611283079)),
                new DropListElementModel(am.uo(611301667), am.uo(611283186))
            };

            // The values are the strings "1" and "2", not numbers, so anything comparing them must
            // compare text.
            config.DropListOtp = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611301648), 1.ToString()),
                new DropListElementModel(am.uo(611301638), 2.ToString())
            };

            // The values come from the enum member names, so renaming EMoneyType.Zon or
            // EMoneyType.Zeni changes the stored value.
            config.DropZonLock = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611301748), EMoneyType.Zon.ToString()),
                new DropListElementModel(am.uo(611301738), EMoneyType.Zeni.ToString())
            };

            // These four entries use the same string ids as the first four bank-value entries, so
            // both lists show identical pairs.
            config.DropListPricePhone = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611303244), am.uo(611303345)),
                new DropListElementModel(am.uo(611303333), am.uo(611282986)),
                new DropListElementModel(am.uo(611303304), am.uo(611303407)),
                new DropListElementModel(am.uo(611303394), am.uo(611303361))
            };

            // Name and value are the same string here. The three ids are the same ones used as
            // values in DropListBankName.
            config.DropListNumberCard = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611283099), am.uo(611283099)),
                new DropListElementModel(am.uo(611283079), am.uo(611283079)),
                new DropListElementModel(am.uo(611283186), am.uo(611283186))
            };

            config.DropListTelcoExchangeCode = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611301720), am.uo(611301710)),
                new DropListElementModel(am.uo(611301699), am.uo(611301811)),
                new DropListElementModel(am.uo(611301796), am.uo(611301780))
            };

            // Holds a single entry, so the selector has only one choice by default.
            config.DropListCountryPhoneCode = new List<DropListElementModel>
            {
                new DropListElementModel(am.uo(611301769), am.uo(611301769))
            };

            // Built with object initializers, so all three fields are set explicitly to avoid the
            // null default. The extraValue strings come from EFriendCodeDetailType member names
            // and follow any rename of that enum.
            config.DropListInviteCodeTye = new List<DropListElementModel>
            {
                new DropListElementModel
                {
                    name = am.uo(611286521),
                    value = am.uo(611275280),
                    extraValue = Assets.Scripts.Managers.Profile.Profile.Controler.EFriendCodeDetailType.All.ToString()
                },
                new DropListElementModel
                {
                    name = am.uo(611301763),
                    value = am.uo(611283099),
                    extraValue = Assets.Scripts.Managers.Profile.Profile.Controler.EFriendCodeDetailType.NotUse.ToString()
                },
                new DropListElementModel
                {
                    name = am.uo(611301856),
                    value = am.uo(611283079),
                    extraValue = Assets.Scripts.Managers.Profile.Profile.Controler.EFriendCodeDetailType.Used.ToString()
                }
            };

            return config;
        }
    }
}
