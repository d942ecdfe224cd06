// Stand-in for the reading side of System.Messaging's MessageQueue (MSMQ) that the Webflow parts
// call (028 counts a queue's messages with a cursor, 009 lists the private queues at start): the
// messages are the queue folder's waiting message files (FolderQueue.cs), oldest first.
using System.IO;
using System.Linq;
using MsmqIntegration;

namespace System.Messaging
{
    public enum PeekAction
    {
        Current = -2147483648,
        Next = -2147483647
    }

    public class Message
    {
        internal string file;

        internal Message(string file)
        {
            this.file = file;
        }
    }

    public class Cursor
    {
        internal string current;
    }

    public class MessageQueueException : Exception
    {
        internal MessageQueueException(string message) : base(message)
        {
        }
    }

    public partial class MessageQueue
    {
        // As MSMQ lists it: "private$\name" in lower case.
        public string QueueName
        {
            get { return @"private$\" + Path.GetFileName(folder).ToLowerInvariant(); }
        }

        string[] Waiting()
        {
            return Directory.GetFiles(folder, "*.msg").OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        public static MessageQueue[] GetPrivateQueuesByMachine(string machineName)
        {
            if (!Directory.Exists(FolderQueue.Root))
            {
                return new MessageQueue[0];
            }
            return Directory.GetDirectories(FolderQueue.Root).Select(d => new MessageQueue(@".\private$\" + Path.GetFileName(d))).ToArray();
        }

        public Message[] GetAllMessages()
        {
            return Waiting().Select(f => new Message(f)).ToArray();
        }

        public Cursor CreateCursor()
        {
            return new Cursor();
        }

        // Current gives the message under the cursor (the first one when the cursor is new), Next
        // moves the cursor to the message after it; with none there, waits up to timeout.
        public Message Peek(TimeSpan timeout, Cursor cursor, PeekAction action)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (true)
            {
                string[] waiting = Waiting();
                string found = cursor.current == null || (action == PeekAction.Current && waiting.Contains(cursor.current))
                    ? (cursor.current ?? waiting.FirstOrDefault())
                    : waiting.FirstOrDefault(f => string.CompareOrdinal(f, cursor.current) > 0);
                if (found != null)
                {
                    cursor.current = found;
                    return new Message(found);
                }
                if (DateTime.UtcNow >= end)
                {
                    throw new MessageQueueException("Timeout for the requested operation has expired.");
                }
                Threading.Thread.Sleep(100);
            }
        }
    }
}
