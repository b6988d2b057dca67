/*
 * Gives each button an explicit integer code, grouped by hundreds: 100s for shop top-up and
 * spending, 200s for profile and history, 300s for security, 400s for login, and 500s for single
 * entries. Because every value is set explicitly, members can be reordered without changing their
 * codes.
 */
using UnityEngine;
namespace Tortanix.Scripts.Enums
{
    public enum EButtonConfig
    {
        //---------------------SHOP---------------------------
        TopUpZon = 100,
        UseZon = 101,
        Tranfer = 102,
        
        // Exchange Zon
        TopUpZonAgency = 103,
        TopUpZonCard = 104,
        TopUpZonBank = 105,
        TopUpZonPayOne = 106,
        TopUpZonMyCard = 107,
        TopUpZonIAP = 108,
        
        /// <summary>
        /// IAPCoin takes 109, which sits between the top-up block and the spending block that
        /// starts at 110.
        /// </summary>
        IAPCoin = 109,
        
        // Exchange ZON
        UseZonAgency = 110,
        UseZonBuyCard = 111,
        UseZonTopupPhoneBefore = 112,
        UseZonTopupPhoneAfter = 113,
        
        // Profile
        Profile = 200,
        History = 201,
        VipProfile = 202,
        GiftCode = 203,
        ChangeAvatar = 204,
        ChangePassword = 205,
        InviteCode = 206,
        EnterGiftCode = 207,
        ManagerGiftCode = 208,
        CreateGiftCode = 209,
        EnterInviteCode = 210,
        ManagerInviteCode = 211,
        APPOTP = 212,
        
        /// <summary>
        /// The history entries carry on the 200 block at 213, right after APPOTP at 212.
        /// </summary>
        HistoryPlay = 213,
        HistoryTopUp = 214,
        HistoryExchange = 215,
        HistoryTransfer = 216,
        
        // Security
        Security = 300,
        SafeZon = 301,
        SecurityLogin = 302,
        BlockGame = 303,
        
        // Login
        LoginFaceBook = 400,
        LoginGoogle = 401,
        
        Agency = 500,
        
        Notify = 501,
        
        FanPage = 502,
        
        Guide = 503,
        
        Support = 504,
        
    }
}
