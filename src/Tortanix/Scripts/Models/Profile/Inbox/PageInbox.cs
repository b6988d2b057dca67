/*
 * Holds one inbox message. Subject and Body keep the raw stored text and pass it through
 * CommonUtils.DecodeHtmlChars on every read. CreatedDate is kept as a DateTime behind a string
 * property.
 */
using System;

namespace Tortanix.Scripts.Models.Profile.Inbox
{
    public class PageInbox
    {
        private string _subject;
        private string _body;
        private DateTime _createdDate;

        public int InboxID { get; set; }

        public int AccountID { get; set; }

        public string Username { get; set; }

        public int Type { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        /// <summary>
        /// The setter stores the value unchanged and decoding happens only in the getter, so text
        /// read back can differ from the text that was set.
        /// </summary>
        public string Subject
        {
            get
            {
                return CommonUtils.DecodeHtmlChars(_subject);
            }
            set { _subject = value; }
        }

        public string Body
        {
            get
            {
                return CommonUtils.DecodeHtmlChars(_body);
            }
            set { _body = value; }
        }

        public int Status { get; set; }

        public int ConfirmType { get; set; }

        public int ConfirmStatus { get; set; }

        public bool AllowDelete { get; set; }

        public string ConfirmDate { get; set; }

        /// <summary>
        /// The setter parses the string with CommonUtils.GetDateTime, and the getter reformats it
        /// with GetDatetimeString, so reads follow that formatter rather than the input string.
        /// </summary>
        public string CreatedDate
        {
            get
            {
                return CommonUtils.GetDatetimeString(_createdDate);
            }
            set { _createdDate = CommonUtils.GetDateTime(value); }
        }
    }
}
