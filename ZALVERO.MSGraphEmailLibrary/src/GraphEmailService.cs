/*
 * Sends and reads mail for one mailbox through Microsoft Graph with application-only access. The
 * constructor signs in with the tenant, client ID and secret of one EntraSettings. Each call then
 * takes the mailbox, and for sending the BCC address, from the settings passed to that call, not
 * from those given to the constructor. Sending posts a plain-text message with file attachments.
 * Reading returns inbox messages received after a given time, oldest first, reduced to
 * EntraMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Azure.Identity;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item.SendMail;

namespace ZALVERO.MSGraphEmailLibrary
{
    /// <summary>
    /// Entra (Azure AD) application settings for sending and reading mail through Microsoft Graph,
    /// as stored in dbo.entraSettings.
    /// </summary>
    public class EntraSettings
    {
        public bool EnableEntra { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string FromAddress { get; set; }
        public string BCCAddress { get; set; }
    }

    /// <summary>
    /// A message read from the mailbox of the settings' FromAddress.
    /// </summary>
    public class EntraMessage
    {
        public string BodyContent { get; set; }
        public DateTimeOffset? ReceivedDateTime { get; set; }
        public string FromEmailAddress { get; set; }
    }

    /// <summary>
    /// Sends and reads the mailbox's mail through Microsoft Graph, signed in with the application's
    /// client secret.
    /// </summary>
    public class GraphEmailService
    {
        /// <summary>
        /// Built once in the constructor and then shared by every send and read, so all of them use
        /// the same client-secret sign-in.
        /// </summary>
        private readonly GraphServiceClient client;

        public GraphEmailService(EntraSettings settings)
        {
            var credential = new ClientSecretCredential(settings.TenantId, settings.ClientId, settings.ClientSecret);
            // The .default scope asks for whatever application permissions the app registration
            // has already been granted, rather than naming individual permissions.
            client = new GraphServiceClient(credential, new[] { "https://graph.microsoft.com/.default" });
        }

        public async Task<bool> SendEmailAsync(EntraSettings settings, string subject, string body, List<string> to, List<(MemoryStream, string)> attachments)
        {
            var message = new Message
            {
                Subject = subject,
                Body = new ItemBody { ContentType = BodyType.Text, Content = body },
                ToRecipients = to.Select(address => new Recipient { EmailAddress = new EmailAddress { Address = address } }).ToList(),
                Attachments = attachments.Select(a => (Attachment)new FileAttachment
                {
                    // Graph needs this OData type to treat the attachment as a file, and ToArray
                    // copies the whole stream whatever its current position.
                    OdataType = "#microsoft.graph.fileAttachment",
                    Name = a.Item2,
                    ContentBytes = a.Item1.ToArray()
                }).ToList()
            };
            // A null or empty BCCAddress leaves BccRecipients unset, so no blind copy is sent.
            if (!string.IsNullOrEmpty(settings.BCCAddress))
            {
                message.BccRecipients = new List<Recipient> { new Recipient { EmailAddress = new EmailAddress { Address = settings.BCCAddress } } };
            }

            // SaveToSentItems keeps a copy in the sender's Sent Items, and the method returns true
            // once the post completes, so it never returns false.
            await client.Users[settings.FromAddress].SendMail.PostAsync(new SendMailPostRequestBody { Message = message, SaveToSentItems = true });
            return true;
        }

        public async Task<List<EntraMessage>> Read(EntraSettings settings, DateTime since)
        {
            var response = await client.Users[settings.FromAddress].MailFolders["Inbox"].Messages.GetAsync(request =>
            {
                // The time goes to UTC in ISO form for the OData filter; a DateTime of unspecified
                // kind is treated as local, and gt keeps only messages strictly later than since.
                request.QueryParameters.Filter = "receivedDateTime gt " + since.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
                // Only the three fields that EntraMessage needs are fetched.
                request.QueryParameters.Select = new[] { "body", "receivedDateTime", "from" };
                request.QueryParameters.Orderby = new[] { "receivedDateTime" };
            });

            // A null response or a null Value gives an empty list, and a missing body or sender
            // becomes null.
            return (response?.Value ?? new List<Message>()).Select(m => new EntraMessage
            {
                BodyContent = m.Body?.Content,
                ReceivedDateTime = m.ReceivedDateTime,
                FromEmailAddress = m.From?.EmailAddress?.Address
            }).ToList();
        }
    }
}
