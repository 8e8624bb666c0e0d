using System;
using System.Linq;

namespace GALREVAN.EmailService.Business.Configs
{
    /// <summary>
    /// For a given <see cref="EmailServiceSettings"/> resolves the application specific <see cref="EmailSettings"/> via the application id.
    /// </summary>
    public class EmailSettingResolver : IEmailSettingResolver
    {
        /// <summary>
        /// Gets the email settings via the specified email service settings and the application id.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="applicationId"></param>
        /// <returns></returns>
        public virtual EmailSettings GetEmailSetting(EmailServiceSettings settings, Guid applicationId)
        {
            var result = settings.DefaultEmailSetting;

            // A null ApplicationEmailSettings array throws inside this block and leaves the
            // default in place.
            try
            {
                // On duplicate application ids the first entry wins.
                var applicationEmailSetting = settings.ApplicationEmailSettings.FirstOrDefault(x => x.ApplicationId == applicationId);

                if (applicationEmailSetting != null)
                {
                    // A matching entry with a null EmailSetting yields null, not the default.
                    result = applicationEmailSetting.EmailSetting;
                }
            }
            catch (Exception)
            {

            }

            return result;
        }
    }
}
