using GALREVAN.EmailService.Business.Configs;
using System;
using System.Net.Mail;
using System.Threading.Tasks;

namespace GALREVAN.EmailService.Business
{
    /// <summary>
    /// Email service that sends emails via SMTP.
    /// </summary>
    public class SmtpEmailSenderService : BaseEmailSenderService
    {
        /// <summary>
        /// the SMTP client the emails are sent through.
        /// </summary>
        protected readonly SmtpClient _smtpClient;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="smtpClient"></param>
        /// <param name="emailSetting"></param>
        /// <param name="emailServiceSettings"></param>
        /// <param name="emailSettingResolver"></param>
        public SmtpEmailSenderService(SmtpClient smtpClient, EmailSettings emailSetting, EmailServiceSettings emailServiceSettings, IEmailSettingResolver emailSettingResolver)
            : base(emailSetting, emailServiceSettings, emailSettingResolver)
        {
            // The client is only stored here; whoever created it disposes it.
            _smtpClient = smtpClient;
        }

        /// <summary>
        /// Sends an email via SMTP.
        /// The sender of the email setting is used when no sender is given.
        /// </summary>
        /// <param name="emailSetting"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns>true when the SMTP server has taken the email, false when sending failed.</returns>
        public override async Task<bool> SendEmail(EmailSettings emailSetting,
            string sender,
            string recipients,
            string ccRecipients,
            string bccRecipients,
            string subject,
            string body, Attachment[] attachments)
        {
            // A null or malformed address throws here, outside the try, so the caller sees the
            // exception instead of false. Disposing the message also disposes the attachments
            // added to it.
            using var message = new MailMessage
            {
                From = new MailAddress(sender ?? emailSetting.Sender, emailSetting.Name),
                Subject = subject,
                Body = body,
            };

            // A null or blank recipient string adds no address.
            this.AddAddresses(message.To, recipients);
            this.AddAddresses(message.CC, ccRecipients);
            this.AddAddresses(message.Bcc, bccRecipients);

            // A null attachments array is treated as no attachments.
            foreach (var attachment in attachments ?? Array.Empty<Attachment>())
            {
                message.Attachments.Add(attachment);
            }

            // Only an SmtpException is turned into false. Any other exception reaches the caller.
            try
            {
                await _smtpClient.SendMailAsync(message);
            }
            catch (SmtpException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the addresses separated by <see cref="IEmailService.RecipientSeparator"/> to the collection.
        /// </summary>
        /// <param name="addresses"></param>
        /// <param name="recipients"></param>
        private void AddAddresses(MailAddressCollection addresses, string recipients)
        {
            // Empty entries are dropped and entries are trimmed, so a doubled separator or a space
            // after one adds no blank address.
            foreach (var recipient in recipients?.Split(IEmailService.RecipientSeparator, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries) ?? Array.Empty<string>())
            {
                addresses.Add(recipient);
            }
        }
    }
}
