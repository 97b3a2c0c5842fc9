// Stand-in for Xamarin.Essentials.Email: off-device there is no mail app, so the message that would be
// composed is printed to stdout as one line "EMAIL to=<a,b> subject=<subject> attachments=<paths>".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            Console.Out.WriteLine("EMAIL to=" + string.Join(",", message.To) +
                                  " subject=" + message.Subject +
                                  " attachments=" + string.Join(",", message.Attachments.Select(a => a.FullPath)));
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();

        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public class EmailAttachment : FileBase
    {
        public EmailAttachment(string fullPath) : base(fullPath)
        {
        }
    }
}
