using System;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Security;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.Server.BizObj.MailSystemComponent
{
    /// <summary>
    /// The mailbox of an e-mail inbox monitor, reached over POP3 or IMAP (MailKit). The address
    /// and the password of the settings are the stored, encrypted ones.
    /// </summary>
    public class MailSystemFacade
    {
        private AccountSettings settings;
        private IMailService client;

        public MailSystemFacade(AccountSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Connects to the incoming mail server and signs in; throws when either fails. Without a
        /// port of its own the protocol's usual one is taken (110/995 for POP3, 143/993 for IMAP).
        /// </summary>
        public void Connect()
        {
            AccountSettings.AccountInfo mail = settings.MailSettings;
            bool imap = mail.AccType == AccountType.IMAP;
            int port = mail.PortIncomingChecked ? mail.PortIncomingServer : 0;
            if (port == 0)
            {
                port = imap ? (mail.IsIncomeSecureConnection ? 993 : 143) : (mail.IsIncomeSecureConnection ? 995 : 110);
            }

            client = imap ? (IMailService)new ImapClient() : new Pop3Client();
            client.Connect(mail.IncomingNameMailServer, port, mail.IsIncomeSecureConnection ? SecureSocketOptions.Auto : SecureSocketOptions.None);
            client.Authenticate(EncryptionHelper.Decrypt(mail.EmailAddress), EncryptionHelper.Decrypt(mail.Password));
        }

        public void Disconnect()
        {
            if (client != null)
            {
                client.Disconnect(true);
                client.Dispose();
                client = null;
            }
        }
    }
}
