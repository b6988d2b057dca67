/*
 * Holds one outbox message, with the same fields as PageInbox minus Type and the confirmation
 * fields. Subject and Body are decoded through CommonUtils.DecodeHtmlChars on every read, while
 * their setters keep the raw text.
 */
using System;

namespace Tortanix.Scripts.Models.Profile.Mail
{
    public class PageOutbox
    {
        private string _subject;
        private string _body;
        private DateTime _createdDate;

        public int OutboxID { get; set; }

        public int AccountID { get; set; }

        public string Username { get; set; }

        public string From { get; set; }

        public string To { get; set; }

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

        /// <summary>
        /// Stored as a DateTime: a set string is parsed by CommonUtils.GetDateTime, and reads
        /// return CommonUtils.GetDatetimeString's formatting of that value.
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
