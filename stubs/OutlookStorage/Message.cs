// Stand-in for iwantedue.OutlookStorage (the OutlookStorage .msg reader), which no registry
// serves. It hands the reading of the Outlook .msg file on to the MsgReader package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Storage = MsgReader.Outlook.Storage;

namespace iwantedue.OutlookStorage
{
    public enum RecipientType
    {
        To,
        CC,
        BCC,
        Unknown
    }

    public enum Importance
    {
        Low,
        Normal,
        High
    }

    public class Recipient
    {
        public string DisplayName { get; internal set; }
        public string Email { get; internal set; }
        public RecipientType Type { get; internal set; }
    }

    public class Attachment
    {
        public string Filename { get; internal set; }
        public byte[] Data { get; internal set; }
    }

    /// <summary>
    /// An Outlook message, read whole from the stream when it is made. Dates are given as text in
    /// the current culture, empty when the message has none.
    /// </summary>
    public class Message : IDisposable
    {
        private readonly Storage.Message message;

        public Message(Stream storageStream)
            : this(new Storage.Message(Whole(storageStream)))
        {
        }

        private Message(Storage.Message message)
        {
            this.message = message;
            Recipients = message.Recipients.Select(r => new Recipient
            {
                DisplayName = r.DisplayName ?? string.Empty,
                Email = r.Email ?? string.Empty,
                Type = r.Type == MsgReader.Outlook.RecipientType.To ? RecipientType.To
                    : r.Type == MsgReader.Outlook.RecipientType.Cc ? RecipientType.CC
                    : r.Type == MsgReader.Outlook.RecipientType.Bcc ? RecipientType.BCC
                    : RecipientType.Unknown
            }).ToList();
            Attachments = message.Attachments.OfType<Storage.Attachment>().Select(a => new Attachment
            {
                Filename = a.FileName,
                Data = a.Data
            }).ToList();
            Messages = message.Attachments.OfType<Storage.Message>().Select(m => new Message(m)).ToList();
        }

        public string Subject { get { return message.Subject; } }
        public string From { get { return message.Sender == null ? null : message.Sender.DisplayName; } }
        public string FromEmail { get { return message.Sender == null ? null : message.Sender.Email; } }
        public string ReplyTo { get { return message.Headers == null || message.Headers.ReplyTo == null ? string.Empty : message.Headers.ReplyTo.Address; } }
        public string ReceivedByName { get { return message.ReceivedBy == null ? null : message.ReceivedBy.DisplayName; } }
        public string ConversationTopic { get { return message.ConversationTopic; } }
        public string BodyRTF { get { return message.BodyRtf; } }
        public string CreationDate { get { return DateText(message.CreationTime); } }
        public string ReceivedDate { get { return DateText(message.ReceivedOn); } }
        public string SentOn { get { return DateText(message.SentOn); } }
        public string LastSaveTime { get { return DateText(message.LastModificationTime); } }

        public Importance ImportanceLevel
        {
            get
            {
                switch (message.Importance)
                {
                    case MsgReader.Outlook.MessageImportance.Low: return Importance.Low;
                    case MsgReader.Outlook.MessageImportance.High: return Importance.High;
                    default: return Importance.Normal;
                }
            }
        }

        public List<Recipient> Recipients { get; private set; }
        public List<Attachment> Attachments { get; private set; }

        /// <summary>
        /// Messages attached to this one.
        /// </summary>
        public List<Message> Messages { get; private set; }

        /// <summary>
        /// Writes the message as a .msg file.
        /// </summary>
        public void Save(string fileName)
        {
            message.Save(fileName);
        }

        public void Dispose()
        {
            message.Dispose();
        }

        /// <summary>
        /// The stream's bytes, which the message reads from after the caller has closed the stream.
        /// </summary>
        private static Stream Whole(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            return copy;
        }

        private static string DateText(DateTimeOffset? date)
        {
            return date.HasValue ? date.Value.LocalDateTime.ToString() : string.Empty;
        }
    }
}
