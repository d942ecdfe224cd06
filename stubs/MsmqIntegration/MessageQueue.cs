// Stand-in for System.Messaging's MessageQueue (MSMQ), which does not run here: Mono's
// SetPermissions throws NotImplementedException. A private queue ".\private$\Name" is the folder
// Name under FolderQueue.Root; the folder queue transport (FolderQueue.cs) carries the messages.
using System.IO;
using MsmqIntegration;

namespace System.Messaging
{
    public enum MessageQueueAccessRights
    {
        FullControl = 983103
    }

    public partial class MessageQueue
    {
        string folder;

        public MessageQueue(string path)
        {
            folder = FolderQueue.FolderOf(path);
        }

        public bool Transactional
        {
            get { return File.Exists(Path.Combine(folder, ".transactional")); }
        }

        public static bool Exists(string path)
        {
            return Directory.Exists(FolderQueue.FolderOf(path));
        }

        public static MessageQueue Create(string path, bool transactional)
        {
            string folder = FolderQueue.FolderOf(path);
            Directory.CreateDirectory(folder);
            if (transactional)
            {
                File.WriteAllText(Path.Combine(folder, ".transactional"), "");
            }
            return new MessageQueue(path);
        }

        public static void Delete(string path)
        {
            Directory.Delete(FolderQueue.FolderOf(path), true);
        }

        // A folder queue has no access list: every local process may read and write it.
        public void SetPermissions(string user, MessageQueueAccessRights rights)
        {
        }
    }
}
