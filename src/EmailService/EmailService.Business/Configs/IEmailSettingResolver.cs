using System;

namespace GALREVAN.EmailService.Business.Configs
{
    /// <summary>
    /// Resolve a <see cref="EmailSettings"/> for a given application id.
    /// </summary>
    public interface IEmailSettingResolver
    {
        /// <summary>
        /// Gets the email settings via the specified email service settings and the application id.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="applicationId"></param>
        /// <returns></returns>
        EmailSettings GetEmailSetting(EmailServiceSettings settings, Guid applicationId);
    }
}
