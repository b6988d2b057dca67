/*
 * Builds the default set of drop-down option lists, each a list of name/value pairs whose strings
 * come from StringDecryptor.Decrypt with fixed integer keys. GetDefault creates a fresh
 * DropListConfig on every call and fills all nine lists. Several lists reuse the same keys, which
 * ties their contents together. The first four price-phone entries equal the first four bank-value
 * entries, and the card-number and invite-code values repeat strings used as bank-name values.
 * GameConfig calls GetDefault from both of its factory methods.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Configs
{
    public class DropListConfig
    {
        /// <summary>
        /// Each list holds DropListElementModel structs; entries built with the two-argument
        /// constructor leave extraValue as an empty string.
        /// </summary>
        public List<DropListElementModel> DropListBankValue;
        public List<DropListElementModel> DropListOtp;
        public List<DropListElementModel> DropZonLock;
        public List<DropListElementModel> DropListBankName;
        public List<DropListElementModel> DropListPricePhone;
        public List<DropListElementModel> DropListNumberCard;
        public List<DropListElementModel> DropListTelcoExchangeCode;
        public List<DropListElementModel> DropListCountryPhoneCode;
        public List<DropListElementModel> DropListInviteCodeTye;

        /// <summary>
        /// Returns a new instance per call; nothing is cached, and every Decrypt call runs again
        /// each time.
        /// </summary>
        public static DropListConfig GetDefault()
        {
            DropListConfig config = new DropListConfig();

            config.DropListBankValue = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611303244), StringDecryptor.Decrypt(611303345)),
                new DropListElementModel(StringDecryptor.Decrypt(611303333), StringDecryptor.Decrypt(611282986)),
                new DropListElementModel(StringDecryptor.Decrypt(611303304), StringDecryptor.Decrypt(611303407)),
                new DropListElementModel(StringDecryptor.Decrypt(611303394), StringDecryptor.Decrypt(611303361)),
                new DropListElementModel(StringDecryptor.Decrypt(611301428), StringDecryptor.Decrypt(611301399)),
                new DropListElementModel(StringDecryptor.Decrypt(611301381), StringDecryptor.Decrypt(611301476)),
                new DropListElementModel(StringDecryptor.Decrypt(611301466), StringDecryptor.Decrypt(611301557)),
                new DropListElementModel(StringDecryptor.Decrypt(611301547), StringDecryptor.Decrypt(611301508)),
                new DropListElementModel(StringDecryptor.Decrypt(611301621), StringDecryptor.Decrypt(611301590))
            };

            // The three values decoded here are reused below as both name and value of the
            // card-number entries, but through their keys, so changing a key here does not change
            // the other list.
            config.DropListBankName = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611301575), StringDecryptor.Decrypt(611283099)),
                new DropListElementModel(StringDecryptor.Decrypt(611301681), StringDecryptor.Decrypt(611283079)),
                new DropListElementModel(StringDecryptor.Decrypt(611301667), StringDecryptor.Decrypt(611283186))
            };

            config.DropListOtp = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611301648), 1.ToString()),
                new DropListElementModel(StringDecryptor.Decrypt(611301638), 2.ToString())
            };

            config.DropZonLock = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611301748), EMoneyType.Zon.ToString()),
                new DropListElementModel(StringDecryptor.Decrypt(611301738), EMoneyType.Zeni.ToString())
            };

            // Same four key pairs, in the same order, as the first four entries of
            // DropListBankValue; edits to one list do not carry over to the other.
            config.DropListPricePhone = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611303244), StringDecryptor.Decrypt(611303345)),
                new DropListElementModel(StringDecryptor.Decrypt(611303333), StringDecryptor.Decrypt(611282986)),
                new DropListElementModel(StringDecryptor.Decrypt(611303304), StringDecryptor.Decrypt(611303407)),
                new DropListElementModel(StringDecryptor.Decrypt(611303394), StringDecryptor.Decrypt(611303361))
            };

            config.DropListNumberCard = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611283099), StringDecryptor.Decrypt(611283099)),
                new DropListElementModel(StringDecryptor.Decrypt(611283079), StringDecryptor.Decrypt(611283079)),
                new DropListElementModel(StringDecryptor.Decrypt(611283186), StringDecryptor.Decrypt(611283186))
            };

            config.DropListTelcoExchangeCode = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611301720), StringDecryptor.Decrypt(611301710)),
                new DropListElementModel(StringDecryptor.Decrypt(611301699), StringDecryptor.Decrypt(611301811)),
                new DropListElementModel(StringDecryptor.Decrypt(611301796), StringDecryptor.Decrypt(611301780))
            };

            config.DropListCountryPhoneCode = new List<DropListElementModel>
            {
                new DropListElementModel(StringDecryptor.Decrypt(611301769), StringDecryptor.Decrypt(611301769))
            };

            // Object initializers set all three fields here; extraValue holds the
            // EFriendCodeDetailType member name (All, NotUse, Used), while the last two values
            // reuse the keys of the first two bank-name values.
            config.DropListInviteCodeTye = new List<DropListElementModel>
            {
                new DropListElementModel
                {
                    name = StringDecryptor.Decrypt(611286521),
                    value = StringDecryptor.Decrypt(611275280),
                    extraValue = Assets.Scripts.Managers.Profile.Profile.Controler.EFriendCodeDetailType.All.ToString()
                },
                new DropListElementModel
                {
                    name = StringDecryptor.Decrypt(611301763),
                    value = StringDecryptor.Decrypt(611283099),
                    extraValue = Assets.Scripts.Managers.Profile.Profile.Controler.EFriendCodeDetailType.NotUse.ToString()
                },
                new DropListElementModel
                {
                    name = StringDecryptor.Decrypt(611301856),
                    value = StringDecryptor.Decrypt(611283079),
                    extraValue = Assets.Scripts.Managers.Profile.Profile.Controler.EFriendCodeDetailType.Used.ToString()
                }
            };

            return config;
        }
    }
}
