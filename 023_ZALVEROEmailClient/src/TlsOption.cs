/*
 * Translates the project's TlsOption into MailKit's SecureSocketOptions and picks the usual port
 * for a protocol and TLS combination. The SMTP client uses the socket mapping, and the port helper
 * covers SMTP, POP3 and IMAP.
 */
using MailKit.Security;
using System;

namespace ZALVERO.EmailClient
{
    public static class TlsOptionExtensions
    {
        public static SecureSocketOptions ToSecureSocketOption(this TlsOption tls)
        {
            switch (tls)
            {
                case TlsOption.Off:
                    return SecureSocketOptions.None;
                case TlsOption.On:
                    return SecureSocketOptions.SslOnConnect;
                case TlsOption.StartTls:
                    return SecureSocketOptions.StartTls;
                // Auto and any undefined value both map to Auto, which lets MailKit choose
                // encryption from the port.
                case TlsOption.Auto:
                default:
                    return SecureSocketOptions.Auto;
            }
        }
        public static int GetDefaultPort(this TlsOption tls, MailProtocol protocol)
        {
            switch (protocol)
            {
                case MailProtocol.Smtp:
                    switch (tls)
                    {
                        case TlsOption.Off: return 25;
                        case TlsOption.On: return 465;
                        // StartTls, Auto and any undefined value all give 587; for example, Auto
                        // with Smtp returns 587.
                        case TlsOption.StartTls: default: return 587;
                    }
                case MailProtocol.Pop3:
                    switch (tls)
                    {
                        // For POP3 and IMAP only On switches to the implicit-TLS port; Off, Auto
                        // and StartTls keep 110 or 143.
                        case TlsOption.On: return 995;
                        default: return 110;
                    }
                case MailProtocol.Imap:
                    switch (tls)
                    {
                        case TlsOption.On: return 993;
                        default: return 143;
                    }
                // Reached only for a MailProtocol value outside the three named members.
                default: throw new NotSupportedException("Unsupported Mail Protocol");
            }
        }
    }

    public enum TlsOption
    {
        /// <summary>
        /// Off is 0, so default(TlsOption) means no TLS.
        /// </summary>
        Off,
        On,
        Auto,
        StartTls
    }
    public enum MailProtocol
    {
        Smtp,
        Pop3,
        Imap
    }
}
