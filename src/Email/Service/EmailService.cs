/*
 * Implements ASP.NET Identity's message service. It copies each IdentityMessage's destination,
 * subject and body onto a SendGridMessage from a fixed no-reply sender and delivers it through
 * SendGrid's Web transport; the returned task completes or faults with the delivery.
 */
using Microsoft.AspNet.Identity;
using SendGrid;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace Common.Email.Service
{
    public class EmailService : IIdentityMessageService
    {
        public async Task SendAsync(IdentityMessage message)
        {
            await configSendGridasync(message);
        }

        private async Task configSendGridasync(IdentityMessage message)
        {
            var myMessage = new SendGridMessage();
            myMessage.AddTo(message.Destination);
            myMessage.From = new MailAddress("noreply@bot-service.example", "Evrifen");
            myMessage.Subject = message.Subject;
            // The one body fills both the plain-text and the HTML part.
            myMessage.Text = message.Body;
            myMessage.Html = message.Body;

            // Create credentials, specifying your user name and password.
            var credentials = new NetworkCredential("SENDGRID_USERNAME", "SENDGRID_PASSWORD");

            // Create an Web transport for sending email.
            var transportWeb = new Web(credentials);

            // Send the email, which returns an awaitable task.
            if (transportWeb != null)
            {
                // A delivery failure faults the task returned by SendAsync; EmailManager traces
                // it.
                await transportWeb.DeliverAsync(myMessage);
            }
            else
            {
                Trace.TraceError("Failed to create Web transport.");
                await Task.FromResult(0);
            }
        }
    }
}
