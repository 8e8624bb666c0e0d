using System;
using System.Threading.Tasks;
using System.Net.Mail;
using GALREVAN.EmailService.Business.Configs;

namespace GALREVAN.EmailService.Business
{
    /// <summary>
    /// Email service interface.
    /// </summary>
    public interface IEmailService
    {
        /// <summary>
        /// Email separator between email addresses in recipient and cc strings.
        /// </summary>
        public const string RecipientSeparator = ",";

        /// <summary>
        /// Sends an email.
        /// The default email setting is used.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        [Obsolete("Uses SendEmail with application id parameter.")]
        Task<bool> SendEmail(string recipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// The email setting to use is determined by the given application id and the <see cref="IEmailSettingResolver"/>.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(Guid applicationId, string recipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// The email setting to use is determined by the given application id and the <see cref="IEmailSettingResolver"/>.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// The email setting to use is determined by the given application id and the <see cref="IEmailSettingResolver"/>.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// The email setting to use is determined by the given application id and the <see cref="IEmailSettingResolver"/>.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// The email setting to use is determined by the given application id and the <see cref="IEmailSettingResolver"/>.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns></returns>
        Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body, Attachment[] attachments);

        /// <summary>
        /// Sends an email.
        /// The email setting to use is determined by the given application id and the <see cref="IEmailSettingResolver"/>.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns></returns>
        Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string subject, string body, Attachment[] attachments);

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(EmailSettings emailSetting, string sender, string recipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(EmailSettings emailSetting, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body);

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(EmailSettings emailSetting, string recipients, string ccRecipients, string bccRecipients, string subject, string body, Attachment[] attachments);
        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<bool> SendEmail(EmailSettings emailSetting, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body, Attachment[] attachments);
    }
}
