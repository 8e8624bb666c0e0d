/*
 * Runs the SMTP sender against an SMTP server on localhost and inspects what that server received.
 * xUnit builds a new instance of this class for each test, so each test starts its own server in
 * the field initializer and stops it in Dispose. Each test builds a service through CreateService,
 * which points a new SmtpClient at the server's port and uses the shared settings: one application
 * entry plus a default. The tests cover sending by application id, the obsolete overload, a given
 * setting with an explicit sender, and a stopped server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using GALREVAN.EmailService.Business.Configs;
using netDumbster.smtp;
using Xunit;

namespace GALREVAN.EmailService.Business.Tests
{
    /// <summary>
    /// Tests of <see cref="SmtpEmailSenderService"/> against an SMTP server on localhost.
    /// </summary>
    public class SmtpEmailSenderServiceTests : IDisposable
    {
        private readonly Guid _applicationId = Guid.NewGuid();
        /// <summary>
        /// Its Configuration.Port is the port CreateService connects to.
        /// </summary>
        private readonly SimpleSmtpServer _server = SimpleSmtpServer.Start();
        private readonly EmailServiceSettings _settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SmtpEmailSenderServiceTests()
        {
            _settings = new EmailServiceSettings
            {
                DefaultEmailSetting = new EmailSettings { Provider = "Smtp", Name = "Default", Sender = "default@example.com" },
                ApplicationEmailSettings = new[]
                {
                    new ApplicationEmailSetting
                    {
                        ApplicationId = _applicationId,
                        EmailSetting = new EmailSettings { Provider = "Smtp", Name = "App", Sender = "app@example.com" },
                    },
                },
            };
        }

        /// <summary>
        /// Stops the SMTP server.
        /// </summary>
        public void Dispose()
        {
            _server.Stop();
        }

        /// <summary>
        /// Job 3: the application's setting is used, with recipients, CC, BCC and attachment; an unknown id uses the default setting.
        /// </summary>
        [Fact]
        public async Task SendEmail_ByApplicationId_SendsWithApplicationSetting()
        {
            var service = this.CreateService(_server.Configuration.Port);
            var attachment = new Attachment(new MemoryStream(Encoding.UTF8.GetBytes("report content")), "report.txt");

            // The sender is null, so From is expected to come from the application's setting. The
            // two To addresses are passed as one comma-separated string, and the assertion below
            // expects them split into two addresses, in order.
            Assert.True(await service.SendEmail(_applicationId, null, "to1@example.com, to2@example.com", "cc@example.com", "bcc@example.com", "Subject", "Body text", new[] { attachment }));

            var mail = Assert.Single(_server.ReceivedEmail);
            Assert.Equal("app@example.com", mail.FromAddress.Address);
            Assert.Contains("App", mail.Headers["From"]);
            Assert.Equal(new[] { "to1@example.com", "to2@example.com" }, mail.ToAddresses.Select(x => x.Address));
            Assert.Equal("cc@example.com", Assert.Single(mail.CcAddresses).Address);
            Assert.Equal("bcc@example.com", Assert.Single(mail.BccAddresses).Address);
            Assert.Equal("Subject", mail.Headers["Subject"]);
            // Part 0 holds the text body and part 1 the attachment, whose header carries the file
            // name.
            Assert.Equal("Body text", mail.MessageParts[0].BodyData.Trim());
            Assert.Contains("report.txt", mail.MessageParts[1].HeaderData);

            // Clearing the server lets the next Assert.Single see only the mail sent with a random
            // id, which must fall back to the default sender.
            _server.ClearReceivedEmail();
            Assert.True(await service.SendEmail(Guid.NewGuid(), "to@example.com", "Subject", "Body"));
            Assert.Equal("default@example.com", Assert.Single(_server.ReceivedEmail).FromAddress.Address);
        }

        /// <summary>
        /// Job 2: the obsolete overload sends with the default setting.
        /// </summary>
        [Fact]
        public async Task SendEmail_WithoutApplicationId_SendsWithDefaultSetting()
        {
            IEmailService service = this.CreateService(_server.Configuration.Port);

#pragma warning disable CS0618
            // This overload is marked obsolete, hence the CS0618 suppression around the call made
            // through IEmailService.
            Assert.True(await service.SendEmail("to@example.com", "Subject", "Body"));
#pragma warning restore CS0618

            var mail = Assert.Single(_server.ReceivedEmail);
            Assert.Equal("default@example.com", mail.FromAddress.Address);
            Assert.Equal("to@example.com", Assert.Single(mail.ToAddresses).Address);
        }

        /// <summary>
        /// Job 4: a given email setting with an explicit sender sends from that sender.
        /// </summary>
        [Fact]
        public async Task SendEmail_WithGivenSetting_SendsFromGivenSender()
        {
            var service = this.CreateService(_server.Configuration.Port);
            var emailSetting = new EmailSettings { Provider = "Smtp", Name = "Given", Sender = "given@example.com" };

            // The explicit sender argument overrides the setting's Sender, while the display name
            // in the From header still comes from the setting's Name.
            Assert.True(await service.SendEmail(emailSetting, "explicit@example.com", "to@example.com", "Subject", "Body"));

            var mail = Assert.Single(_server.ReceivedEmail);
            Assert.Equal("explicit@example.com", mail.FromAddress.Address);
            Assert.Contains("Given", mail.Headers["From"]);
        }

        /// <summary>
        /// Sending to a port where no SMTP server listens gives false.
        /// </summary>
        [Fact]
        public async Task SendEmail_NoServer_ReturnsFalse()
        {
            var port = _server.Configuration.Port;
            // The port is read before the server stops, so the client targets a port with no
            // listener. SendMailAsync then throws SmtpException, which the service turns into
            // false.
            _server.Stop();

            Assert.False(await this.CreateService(port).SendEmail(_applicationId, "to@example.com", "Subject", "Body"));
        }

        private SmtpEmailSenderService CreateService(int port)
        {
            // Each call wires the service to the default and application settings built in the
            // constructor.
            return new SmtpEmailSenderService(new SmtpClient("localhost", port), _settings.DefaultEmailSetting, _settings, new EmailSettingResolver());
        }
    }
}
