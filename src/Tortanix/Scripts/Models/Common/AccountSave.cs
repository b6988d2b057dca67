namespace Tortanix.Scripts.Models.Common
{
    /// <summary>
    /// A remembered account, kept in PlayerPrefs by MemoryHelper, with the secret of the way it
    /// signed in.
    /// </summary>
    public class AccountSave
    {
        public string AccountName { get; set; }

        public string Password { get; set; }

        public string TokenFacebook { get; set; }

        public string TokenGoogle { get; set; }
    }
}
