using GALREVAN.EmailService.Business.Configs;
using System;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;

namespace GALREVAN.EmailService.Business
{
    /// <summary>
    /// Provides common implementations for email services.
    /// </summary>
    public abstract class BaseEmailSenderService : IEmailService
    {
        /// <summary>
        /// email settings to use by default.
        /// </summary>
        protected readonly EmailSettings _emailSetting;
        /// <summary>
        /// the email service settings.
        /// From this setting the default and the application specific email settings are used.
        /// </summary>
        protected readonly EmailServiceSettings _emailServiceSettings;

        /// <summary>
        /// the email setting resolver for the email service settings.
        /// </summary>
        protected readonly IEmailSettingResolver _emailSettingResolver;

        /// <summary>
        /// Sends an email.
        /// This method has to be implemented by the inheriting email services.
        /// </summary>
        /// <param name="emailSetting"></param>
        /// <param name="sender"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns></returns>
        public abstract Task<bool> SendEmail(EmailSettings emailSetting,
            string sender,
            string recipients, 
            string ccRecipients, 
            string bccRecipients, 
            string subject, 
            string body, Attachment[] attachments);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="emailSetting"></param>
        /// <param name="emailServiceSettings"></param>
        /// <param name="emailSettingResolver"></param>
        public BaseEmailSenderService(EmailSettings emailSetting, EmailServiceSettings emailServiceSettings, IEmailSettingResolver emailSettingResolver)
        {
            // Stored as given, without null checks. _emailSetting serves only the overload without
            // an application id; every other overload resolves or receives its own setting.
            _emailSetting = emailSetting;
            _emailServiceSettings = emailServiceSettings;
            _emailSettingResolver = emailSettingResolver;
        }

        /// <summary>
        /// Sends an email without sender.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(string recipients, string subject, string body)
        {
            // Uses the constructor's email setting, not _emailServiceSettings.DefaultEmailSetting,
            // so the two can differ. Sender, CC, BCC and attachments arrive as null, so every
            // implementation of the abstract SendEmail must treat null as absent.
            return await this.SendEmail(_emailSetting, null, recipients, null, null, subject, body, null);
        }

        /// <summary>
        /// Sends an email without sender for a specific application id.
        /// Email settings are resolved from the email service settings for the specified application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(Guid applicationId, string recipients, string subject, string body)
        {
            // Resolved on every call from the whole service settings. With EmailSettingResolver,
            // an id that matches no entry yields the default setting.
            var emailSetting = this._emailSettingResolver.GetEmailSetting(this._emailServiceSettings, applicationId);

            // The null sender is forwarded as is. Picking a sender, for example from emailSetting,
            // is left to the implementation.
            return await this.SendEmail(emailSetting, null, recipients, null, null, subject, body, null);
        }

        /// <summary>
        /// Sends an email with sender for a specific application id.
        /// Email settings are resolved from the email service settings for the specified application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string subject, string body)
        {
            var emailSetting = this._emailSettingResolver.GetEmailSetting(this._emailServiceSettings, applicationId);

            // Only CC, BCC and attachments are filled with null; the caller's sender is kept.
            return await this.SendEmail(emailSetting, sender, recipients, null, null, subject, body, null);
        }

        /// <summary>
        /// Sends an email with CC recipients for a specific application id.
        /// Email settings are resolved from the email service settings for the specified application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string subject, string body)
        {
            var emailSetting = this._emailSettingResolver.GetEmailSetting(this._emailServiceSettings, applicationId);

            // BCC and attachments are passed as null.
            return await this.SendEmail(emailSetting, sender, recipients, ccRecipients, null, subject, body, null);
        }

        /// <summary>
        /// Sends an email with CC and BCC recipients for a specific application id.
        /// Email settings are resolved from the email service settings for the specified application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body)
        {
            var emailSetting = this._emailSettingResolver.GetEmailSetting(this._emailServiceSettings, applicationId);

            return await this.SendEmail(emailSetting, sender, recipients, ccRecipients, bccRecipients, subject, body, null);
        }

        /// <summary>
        /// Sends an email with CC and BCC recipients including attachments for a specific application id.
        /// Email settings are resolved from the email service settings for the specified application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body, Attachment[] attachments)
        {
            var emailSetting = this._emailSettingResolver.GetEmailSetting(this._emailServiceSettings, applicationId);

            return await this.SendEmail(emailSetting, sender, recipients, ccRecipients, bccRecipients, subject, body, attachments);
        }

        /// <summary>
        /// Sends an email with CC recipients including attachments for a specific application id.
        /// Email settings are resolved from the email service settings for the specified application id.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(Guid applicationId, string sender, string recipients, string ccRecipients, string subject, string body, Attachment[] attachments)
        {
            // This overload and the seven-parameter one with BCC have the same length. A call
            // ending in a literal null matches both and is ambiguous, so it needs a cast such as
            // (Attachment[])null.
            var emailSetting = this._emailSettingResolver.GetEmailSetting(this._emailServiceSettings, applicationId);

            // All text parameters are strings, so this null must stay in the BCC slot. Shifting
            // positions still compiles and silently moves values between recipient fields.
            return await this.SendEmail(emailSetting, sender, recipients, ccRecipients, null, subject, body, attachments);
        }

        /// <summary>
        /// Sends an email with sender.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(EmailSettings emailSetting, string sender, string recipients, string subject, string body)
        {
            return await this.SendEmail(emailSetting, sender, recipients, null, null, subject, body, null);
        }

        /// <summary>
        /// Sends an email with sender and CC and BCC recipients.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(EmailSettings emailSetting, string sender, string recipients, string ccRecipients, string bccRecipients, string subject, string body)
        {
            // Every overload funnels into the abstract eight-argument SendEmail, and its bool is
            // returned unchanged.
            return await this.SendEmail(emailSetting, sender, recipients, ccRecipients, bccRecipients, subject, body, null);
        }

        /// <summary>
        /// Sends an email including attachments.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public virtual async Task<bool> SendEmail(EmailSettings emailSetting, string recipients, string ccRecipients, string bccRecipients, string subject, string body, Attachment[] attachments)
        {
            // The same collision applies with the seven-parameter overload that takes a sender, so
            // a trailing literal null needs a cast here too. Sender is null, so the first string
            // after emailSetting is the recipients.
            return await this.SendEmail(emailSetting, null, recipients, ccRecipients, bccRecipients, subject, body, attachments);
        }
    }
}
