using System;

namespace GALREVAN.EmailService.Business.Configs
{
    /// <summary>
    /// Application specific email setting.
    /// </summary>
    public class ApplicationEmailSetting
    {
        /// <summary>
        /// The application id this email setting belongs to.
        /// </summary>
        public Guid ApplicationId { get; set; }

        /// <summary>
        /// The email settings to be used for this application.
        /// </summary>
        public EmailSettings EmailSetting { get; set; }
    }
}
