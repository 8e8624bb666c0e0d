using System.Linq;

namespace GALREVAN.EmailService.Business.Configs
{
    /// <summary>
    /// Email settings.
    /// </summary>
    public class EmailSettings
    {
        /// <summary>
        /// The email service provider.
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// The mailbox name to be used as name for sending the email.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The E-Mail from which emails are send from.
        /// </summary>
        public string Sender { get; set; }
    }
}
