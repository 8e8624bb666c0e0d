/*
 * Checks that the resolver returns the matching application's own setting for a known id, and the
 * default setting for an unknown id or when the application list is null. Assert.Same requires the
 * very same instance back, not an equal copy.
 */
using System;
using GALREVAN.EmailService.Business.Configs;
using Xunit;

namespace GALREVAN.EmailService.Business.Tests
{
    /// <summary>
    /// Tests of <see cref="EmailSettingResolver"/>.
    /// </summary>
    public class EmailSettingResolverTests
    {
        /// <summary>
        /// A known application id gives its email setting, else the default email setting is used.
        /// </summary>
        [Fact]
        public void GetEmailSetting_ResolvesApplicationSettingOrFallsBackToDefault()
        {
            var applicationId = Guid.NewGuid();
            var applicationSetting = new EmailSettings { Name = "App", Sender = "app@example.com" };
            // A decoy entry with a random id comes first, so a correct lookup must match by id
            // rather than take the first entry.
            var settings = new EmailServiceSettings
            {
                DefaultEmailSetting = new EmailSettings { Name = "Default", Sender = "default@example.com" },
                ApplicationEmailSettings = new[]
                {
                    new ApplicationEmailSetting { ApplicationId = Guid.NewGuid(), EmailSetting = new EmailSettings() },
                    new ApplicationEmailSetting { ApplicationId = applicationId, EmailSetting = applicationSetting },
                },
            };
            var resolver = new EmailSettingResolver();

            Assert.Same(applicationSetting, resolver.GetEmailSetting(settings, applicationId));
            Assert.Same(settings.DefaultEmailSetting, resolver.GetEmailSetting(settings, Guid.NewGuid()));

            // With the list set to null, even the id that matched above must now give the default.
            settings.ApplicationEmailSettings = null;
            Assert.Same(settings.DefaultEmailSetting, resolver.GetEmailSetting(settings, applicationId));
        }
    }
}
