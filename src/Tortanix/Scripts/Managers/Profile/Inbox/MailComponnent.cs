/*
 * Names the inbox, outbox and create-mail views, coded 1 to 3; zero is unnamed.
 */
using UnityEngine;

namespace Tortanix.Scripts.Managers.Profile.Inbox
{
    public enum MailComponnent
    {
        InboxMail =1,
        OutboxMail=2,
        CreateMail=3
    }
}
