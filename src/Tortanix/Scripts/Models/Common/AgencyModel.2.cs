namespace Tortanix.Scripts.Models.Common
{
    /// <summary>
    /// Contact details for one agent; every field is plain data with no validation.
    /// </summary>
    public class AgencyModel
    {
        public bool Special { get; set; }

        public string NickName { get; set; }

        public string FullName { get; set; }

        public string Mobile { get; set; }

        public string FaceBook { get; set; }

        public string Place { get; set; }
    }
}
