using System;
using System.Net.Mail;
using System.Threading.Tasks;
using GALREVAN.EmailService.Business;
using GALREVAN.EmailService.Business.Configs;

namespace GALREVAN.EmailService.Example
{
    /// <summary>
    /// Sends one email via SMTP with the setting of the given application id.
    /// Arguments: SMTP host, SMTP port, application id, recipients, subject, body.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static async Task<int> Main(string[] args)
        {
            var settings = new EmailServiceSettings
            {
                DefaultEmailSetting = new EmailSettings { Provider = "Smtp", Name = "GALREVAN", Sender = "noreply@example.com" },
                ApplicationEmailSettings = new[]
                {
                    new ApplicationEmailSetting
                    {
                        ApplicationId = Guid.Parse("3f2b8c1e-5a7d-4e9b-9c61-0d2f4a8b7e15"),
                        EmailSetting = new EmailSettings { Provider = "Smtp", Name = "Example App", Sender = "app@example.com" },
                    },
                },
            };

            // The host and port come from the first two arguments. A missing argument or a
            // non-numeric port throws here, before any email is built. The client is disposed when
            // Main returns.
            using var smtpClient = new SmtpClient(args[0], int.Parse(args[1]));
            var service = new SmtpEmailSenderService(smtpClient, settings.DefaultEmailSetting, settings, new EmailSettingResolver());

            // An application id that is not listed sends with the default setting instead of
            // failing.
            var sent = await service.SendEmail(Guid.Parse(args[2]), args[3], args[4], args[5]);
            Console.WriteLine(sent ? "Email sent." : "Email not sent.");

            // The exit code is 0 only when the SMTP server took the email, so scripts can test the
            // result.
            return sent ? 0 : 1;
        }
    }
}
