namespace Tortanix.Scripts.Models.Profile
{
    /// <summary>
    /// The profile as the server keeps it after an update.
    /// </summary>
    public class ChangeAccountInfoResponse
    {
        public string DisplayName { get; set; }

        public string Email { get; set; }

        public string Address { get; set; }
    }
}
