namespace GALREVAN.EmailService.Business.Configs
{
    /// <summary>
    /// Email service settings.
    /// </summary>
    public class EmailServiceSettings
    {
        /// <summary>
        /// The default email setting.
        /// This is used when no application specific email settings are set.
        /// </summary>
        public EmailSettings DefaultEmailSetting { get; set; }

        /// <summary>
        /// The application specific email settings.
        /// The email setting to used can be resolved via the application id.
        /// </summary>
        public ApplicationEmailSetting[] ApplicationEmailSettings { get; set; }
    }
}
