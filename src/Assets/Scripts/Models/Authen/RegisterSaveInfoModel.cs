/*
 * Holds the eight strings entered for a registration as a plain data holder with no logic. The
 * constructor sets every value once, and any of them can be reassigned later through the public
 * setters.
 */
namespace Assets.Scripts.Models.Authen
{
    public class RegisterSaveInfoModel
    {
        #region INIT

        /// <summary>
        /// Assigns each argument to its property in parameter order without checks, so null, empty
        /// or differing Password and RePassword values are stored exactly as given.
        /// </summary>
        public RegisterSaveInfoModel(string nameOpenId, string phonNum, string nickName, string password, string repassWord, string joinCode, string verifyCode, string captcha)
        {
            NameOpenId = nameOpenId;
            PhoneNum = phonNum;
            NickName = nickName;
            Password = password;
            RePassword = repassWord;
            JoinCode = joinCode;
            VerifyCode = verifyCode;
            Captcha = captcha;
        }

        #endregion

        #region PROPERTIES


        public string NameOpenId { get; set; }

        public string PhoneNum { get; set; }

        public string NickName { get; set; }

        public string Password { get; set; }

        public string RePassword { get; set; }

        public string JoinCode { get; set; }

        public string VerifyCode { get; set; }

        public string Captcha { get; set; }

        #endregion
    }
}
