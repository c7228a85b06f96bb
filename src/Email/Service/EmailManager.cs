/*
 * Builds and sends the application's notification emails (welcome, email activation, invitation,
 * follow notice, password reset, free text and exception reports) through one EmailService owned
 * by a single static instance. Most builders fetch an HTML template synchronously, from a web
 * address or a file share. They fill its curly-brace placeholders with the user id, a code or
 * HTML-encoded names, and hand the IdentityMessage to Send. A failed template fetch throws to the
 * caller before anything is sent, whereas delivery runs in the background and its failures only
 * reach the trace log.
 */
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity;

namespace Common.Email.Service
{
    public class EmailManager
    {
        private readonly EmailService _emailService;

        private EmailManager()
        {
            _emailService = new EmailService();
        }

        /// <summary>
        /// Created once when the class is initialized; with the constructor private, every caller
        /// shares this instance and its EmailService.
        /// </summary>
        public static EmailManager Instance { get; } = new EmailManager();

        /// <summary>
        /// The welcome message is built from a file on a network share, so an unreadable file
        /// throws here, before Send.
        /// </summary>
        public void SendWelcomeEmail(string email, string username)
        {
            var message = GetWelcomeMessage(email, username);
            Send(message);
        }

        public void SendEmail(string destination, string subject, string body)
        {
            var message = new IdentityMessage { Destination = destination, Subject = subject, Body = body };
            Send(message);
        }

        public void SendException(string email, string exception)
        {
            var message = new IdentityMessage { Destination = email, Subject = "Exception", Body = exception };
            Send(message);
        }

        public void SendBotActivateEmailMessage(UserConversations user)
        {

            // The subject ends with U+200F, the right-to-left mark; the body is a downloaded
            // template whose {userid} is replaced with the user's id.
            var message = new IdentityMessage { Destination = user.Email.Email, Subject = $"{user.GetName()}: Activer votre email\u200F" };
            using (var client = new WebClient())
            {
                message.Body = client.DownloadString("http://bot-service.example/Files/welcome.html").Replace("{userid}", user.Id);
            }
            Send(message);
        }

        public void SendClientSiteWelcomeEmailMessage(UserConversations user)
        {

            var message = new IdentityMessage { Destination = user.Email.Email, Subject = "Bienvenue dans Torretor.com" };
            using (var client = new WebClient())
            {
                // Each Replace swaps every occurrence of its placeholder; the name is HTML-encoded
                // because it is user text placed into markup, while the id and activation code go
                // in as they are.
                message.Body = client
                    .DownloadString(
                        "http://webpagetemplates.example/torretor.welcome.html")
                    .Replace("{username}", WebUtility.HtmlEncode(user.GetName()))
                    .Replace("{userid}", user.Id)
                    .Replace("{code}", user.ActivateAccountCode
                    );
            }
            Send(message);
        }

        public void SendClientSiteActivateEmailMessage(UserConversations user)
        {

            var message = new IdentityMessage { Destination = user.Email.Email, Subject = $"{user.GetName()}: Activer votre email\u200F - Torretor.com" };
            using (var client = new WebClient())
            {
                message.Body = client.DownloadString("http://webpagetemplates.example/torretor.activate.email.html").Replace("{userid}", user.Id).Replace("{code}", user.ActivateAccountCode);
            }
            Send(message);
        }

        public void SendClientSiteInviteEmailMessage(UserConversations user, string contactEmail)
        {

            // Sent to the contact address given, not to the user; the template names the inviting
            // user through {username} and {userid}.
            var message = new IdentityMessage { Destination = contactEmail, Subject = $"{user.GetName()} vous invite à rejoindre Torretor.com" };
            using (var client = new WebClient())
            {
                message.Body = client
                                    .DownloadString(
                                        "http://webpagetemplates.example/torretor.invite.contact.html")
                                    .Replace("{userid}",
                                        user.Id
                                    )
                                    .Replace("{username}",
                                        WebUtility.HtmlEncode(user.GetName())
                                    );
            }
            Send(message);
        }

        public void SendClientSiteFollowedEmailMessage(UserConversations user)
        {

            var message = new IdentityMessage { Destination = user.Email.Email, Subject = $"{user.GetName()} vous suit sur Torretor.com" };
            using (var client = new WebClient())
            {
                message.Body = client
                    .DownloadString(
                        "http://webpagetemplates.example/torretor.follow.user.html")
                    .Replace("{userid}",
                        user.Id
                    )
                    .Replace("{username}",
                        WebUtility.HtmlEncode(user.GetName())
                    );
            }
            Send(message);
        }

        public void SendResetPasswordEmailMessage(UserConversations user)
        {
            // Both checks run before any download: a null user throws ArgumentNullException, and a
            // null or empty reset code throws a plain Exception, since that code is what fills
            // {code}.
            if (user == null)
                throw new ArgumentNullException(nameof(user));
            if (user.ResetPasswordCode.IsNullOrEmpty())
                throw new Exception($"{nameof(user.ResetPasswordCode)} must be provied.");

            var message = new IdentityMessage { Destination = user.Email.Email, Subject = $"{user.GetName()}: réinitialiser votre mot de passe - Torretor.com" };
            using (var client = new WebClient())
            {
                message.Body = client.DownloadString("http://webpagetemplates.example/torretor.reset.password.email.html").Replace("{userid}", user.Id).Replace("{code}", user.ResetPasswordCode);
            }
            Send(message);
        }

        /// <summary>
        /// Starts the send without holding the caller. A failed send is traced, as EmailService traces a
        /// missing transport: left on the task it would be lost, and thrown from an async void method it
        /// would reach no caller and could end the process.
        /// </summary>
        private void Send(IdentityMessage message)
        {
            // The continuation runs only when the send task faults; its Exception is then an
            // AggregateException wrapping the delivery error, traced in full.
            _emailService.SendAsync(message).ContinueWith(task => Trace.TraceError(task.Exception?.ToString()),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        private static IdentityMessage GetWelcomeMessage(string email, string username)
        {
            // Reads the template with File.ReadAllText on each call, so IO errors reach the
            // caller; only {username} is filled, HTML-encoded.
            var message = new IdentityMessage { Destination = email, Subject = $"{username}, Welcome to Evrifen" };
            message.Body = File.ReadAllText(@"\\fileserver.example\Shared\Belnevan\Production\Reporting\html\welcometobelnevan.html").Replace("{username}", WebUtility.HtmlEncode(username));
            return message;
        }

        public void SendInviteEmailMessage(UserConversations user, string email)
        {
            var message = new IdentityMessage { Destination = email };
            // Utility.GetUserNameOfEmail supplies the name used both in the subject and in the
            // {username} placeholder for the invited address.
            var username = Utility.GetUserNameOfEmail(email);
            message.Subject = $"{username}: {user.GetName()} vous invite à rejoindre Evrifen\u200F";
            using (var client = new WebClient())
            {
                // Three placeholders are filled, all HTML-encoded: the inviter's name and email,
                // and the invitee's name.
                message.Body = client.DownloadString("http://bot-service.example/Files/invitation.html").Replace("{invite_username}", WebUtility.HtmlEncode(user.GetName())).Replace("{invite_useremail}", WebUtility.HtmlEncode(user.GetEmail())).Replace("{username}", WebUtility.HtmlEncode(username));
            }
            Send(message);
        }
    }
}
