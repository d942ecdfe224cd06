// Stand-in for the MSMQ transport under WCF's MsmqIntegrationBinding, which does not run here
// (Mono 6.8 throws NotImplementedException from MsmqIntegrationBinding.CreateBindingElements).
// A queue is a folder under FolderQueue.Root (FORTISBLUE_QUEUES, else <temp>/FortisBlueQueues);
// each message is one binary-encoded file, taken by one receiver in the order it was sent, so
// messages wait while the receiving service is down, as they do in a queue.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

namespace MsmqIntegration
{
    public static class FolderQueue
    {
        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("FORTISBLUE_QUEUES");
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "FortisBlueQueues") : root;
            }
        }

        // ".\private$\Name" and "msmq.formatname:DIRECT=OS:.\private$\Name" both name the queue Name.
        public static string FolderOf(string path)
        {
            string name = Uri.UnescapeDataString(path).TrimEnd('\\', '/');
            string folder = Path.Combine(Root, name.Substring(name.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
            // MSMQ names ignore case (it lists private queues in lower case): an existing queue is
            // found whatever the case it is named in.
            return Directory.Exists(Root) ? Directory.GetDirectories(Root).FirstOrDefault(d => string.Equals(d, folder, StringComparison.OrdinalIgnoreCase)) ?? folder : folder;
        }

        internal static IAsyncResult Run<T>(Func<T> work, AsyncCallback callback, object state)
        {
            Task<T> task = Task.Factory.StartNew(s => work(), state);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        internal static T End<T>(IAsyncResult result)
        {
            return ((Task<T>)result).Result;
        }
    }

    public class FolderQueueTransportBindingElement : TransportBindingElement
    {
        public override string Scheme
        {
            get { return "msmq.formatname"; }
        }

        public override BindingElement Clone()
        {
            return new FolderQueueTransportBindingElement();
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IOutputChannel);
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IInputChannel);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            return (IChannelFactory<TChannel>)(object)new FolderQueueChannelFactory(context);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            return (IChannelListener<TChannel>)(object)new FolderQueueChannelListener(context);
        }

        internal static MessageEncoder EncoderOf(BindingContext context)
        {
            MessageEncodingBindingElement encoding = context.Binding.Elements.Find<MessageEncodingBindingElement>() ?? new BinaryMessageEncodingBindingElement();
            return encoding.CreateMessageEncoderFactory().Encoder;
        }
    }

    class FolderQueueChannelFactory : ChannelFactoryBase<IOutputChannel>
    {
        MessageEncoder encoder;

        public FolderQueueChannelFactory(BindingContext context) : base(context.Binding)
        {
            encoder = FolderQueueTransportBindingElement.EncoderOf(context);
        }

        protected override IOutputChannel OnCreateChannel(EndpointAddress address, Uri via)
        {
            return new FolderQueueOutputChannel(this, encoder, address, via);
        }

        protected override void OnOpen(TimeSpan timeout) { }
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => 0, callback, state); }
        protected override void OnEndOpen(IAsyncResult result) { }
    }

    class FolderQueueOutputChannel : ChannelBase, IOutputChannel
    {
        MessageEncoder encoder;
        EndpointAddress address;
        Uri via;

        public FolderQueueOutputChannel(ChannelManagerBase manager, MessageEncoder encoder, EndpointAddress address, Uri via) : base(manager)
        {
            this.encoder = encoder;
            this.address = address;
            this.via = via;
        }

        public EndpointAddress RemoteAddress { get { return address; } }
        public Uri Via { get { return via; } }

        public void Send(Message message)
        {
            Send(message, DefaultSendTimeout);
        }

        // The message is written under a temporary name and then renamed, so a receiver never
        // reads half of it; inside a transaction the rename waits for the commit and a rollback
        // drops the message, as with a transactional queue. Names sort in the order of sending.
        public void Send(Message message, TimeSpan timeout)
        {
            message.Headers.To = address.Uri;
            string folder = FolderQueue.FolderOf(via.OriginalString);
            string name = Path.Combine(folder, DateTime.UtcNow.Ticks.ToString("D20") + "-" + Guid.NewGuid().ToString("N"));
            using (FileStream file = new FileStream(name + ".tmp", FileMode.CreateNew))
            {
                encoder.WriteMessage(message, file);
            }
            PendingMessage pending = new PendingMessage(name);
            if (Transaction.Current != null)
            {
                Transaction.Current.EnlistVolatile(pending, EnlistmentOptions.None);
            }
            else
            {
                pending.Deliver();
            }
        }

        class PendingMessage : IEnlistmentNotification
        {
            string name;

            public PendingMessage(string name)
            {
                this.name = name;
            }

            public void Deliver()
            {
                File.Move(name + ".tmp", name + ".msg");
            }

            public void Prepare(PreparingEnlistment enlistment) { enlistment.Prepared(); }
            public void Commit(Enlistment enlistment) { Deliver(); enlistment.Done(); }
            public void Rollback(Enlistment enlistment) { File.Delete(name + ".tmp"); enlistment.Done(); }
            public void InDoubt(Enlistment enlistment) { enlistment.Done(); }
        }

        public IAsyncResult BeginSend(Message message, AsyncCallback callback, object state) { return BeginSend(message, DefaultSendTimeout, callback, state); }
        public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => { Send(message, timeout); return 0; }, callback, state); }
        public void EndSend(IAsyncResult result) { FolderQueue.End<int>(result); }

        protected override void OnAbort() { }
        protected override void OnOpen(TimeSpan timeout) { }
        protected override void OnClose(TimeSpan timeout) { }
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => 0, callback, state); }
        protected override void OnEndOpen(IAsyncResult result) { }
        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => 0, callback, state); }
        protected override void OnEndClose(IAsyncResult result) { }
    }

    class FolderQueueChannelListener : ChannelListenerBase<IInputChannel>
    {
        MessageEncoder encoder;
        Uri uri;
        FolderQueueInputChannel channel;
        ManualResetEvent closed = new ManualResetEvent(false);

        public FolderQueueChannelListener(BindingContext context) : base(context.Binding)
        {
            encoder = FolderQueueTransportBindingElement.EncoderOf(context);
            uri = context.ListenUriBaseAddress;
        }

        public override Uri Uri { get { return uri; } }

        // One channel serves the queue; later accepts wait until the listener closes.
        protected override IInputChannel OnAcceptChannel(TimeSpan timeout)
        {
            lock (closed)
            {
                if (channel == null)
                {
                    channel = new FolderQueueInputChannel(this, encoder, uri);
                    return channel;
                }
            }
            closed.WaitOne(timeout < TimeSpan.FromMilliseconds(int.MaxValue) ? timeout : TimeSpan.FromMilliseconds(-1));
            // After a timeout this also gives null, where WCF's listeners throw TimeoutException
            // and give null only once the listener is closed.
            return null;
        }

        protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => OnAcceptChannel(timeout), callback, state); }
        protected override IInputChannel OnEndAcceptChannel(IAsyncResult result) { return FolderQueue.End<IInputChannel>(result); }
        /// <summary>
        /// The timeout is ignored and the answer comes at once, where WCF's listeners block until a
        /// channel can be accepted or the timeout passes.
        /// </summary>
        protected override bool OnWaitForChannel(TimeSpan timeout) { return channel == null; }
        protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => OnWaitForChannel(timeout), callback, state); }
        protected override bool OnEndWaitForChannel(IAsyncResult result) { return FolderQueue.End<bool>(result); }

        protected override void OnAbort() { closed.Set(); }
        protected override void OnOpen(TimeSpan timeout) { }
        protected override void OnClose(TimeSpan timeout) { closed.Set(); }
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => 0, callback, state); }
        protected override void OnEndOpen(IAsyncResult result) { }
        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => { OnClose(timeout); return 0; }, callback, state); }
        protected override void OnEndClose(IAsyncResult result) { FolderQueue.End<int>(result); }
    }

    class FolderQueueInputChannel : ChannelBase, IInputChannel
    {
        MessageEncoder encoder;
        Uri uri;
        string folder;

        public FolderQueueInputChannel(ChannelManagerBase manager, MessageEncoder encoder, Uri uri) : base(manager)
        {
            this.encoder = encoder;
            this.uri = uri;
            folder = FolderQueue.FolderOf(uri.OriginalString);
        }

        public EndpointAddress LocalAddress { get { return new EndpointAddress(uri); } }

        // Takes the oldest message: renaming it claims it, so no other receiver reads it too.
        Message Take()
        {
            foreach (string file in Directory.GetFiles(folder, "*.msg").OrderBy(f => f, StringComparer.Ordinal))
            {
                string taken = Path.ChangeExtension(file, ".taken");
                try
                {
                    File.Move(file, taken);
                }
                catch (IOException)
                {
                    continue;
                }
                byte[] bytes = File.ReadAllBytes(taken);
                File.Delete(taken);
                return encoder.ReadMessage(new MemoryStream(bytes), int.MaxValue);
            }
            return null;
        }

        public bool WaitForMessage(TimeSpan timeout)
        {
            DateTime end = timeout < TimeSpan.FromDays(1000) ? DateTime.UtcNow + timeout : DateTime.MaxValue;
            while (State == CommunicationState.Opened && Directory.GetFiles(folder, "*.msg").Length == 0)
            {
                if (DateTime.UtcNow >= end)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        // A closed channel gives true with no message, as WCF's channels do.
        public bool TryReceive(TimeSpan timeout, out Message message)
        {
            message = null;
            DateTime end = timeout < TimeSpan.FromDays(1000) ? DateTime.UtcNow + timeout : DateTime.MaxValue;
            while (State == CommunicationState.Opened)
            {
                message = Take();
                if (message != null || DateTime.UtcNow >= end)
                {
                    return message != null;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        public Message Receive() { return Receive(DefaultReceiveTimeout); }

        public Message Receive(TimeSpan timeout)
        {
            Message message;
            if (!TryReceive(timeout, out message))
            {
                throw new TimeoutException();
            }
            return message;
        }

        public IAsyncResult BeginReceive(AsyncCallback callback, object state) { return BeginReceive(DefaultReceiveTimeout, callback, state); }
        public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => Receive(timeout), callback, state); }
        public Message EndReceive(IAsyncResult result) { return FolderQueue.End<Message>(result); }
        public IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => { Message m; bool got = TryReceive(timeout, out m); return Tuple.Create(got, m); }, callback, state); }

        public bool EndTryReceive(IAsyncResult result, out Message message)
        {
            Tuple<bool, Message> got = FolderQueue.End<Tuple<bool, Message>>(result);
            message = got.Item2;
            return got.Item1;
        }

        public IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => WaitForMessage(timeout), callback, state); }
        public bool EndWaitForMessage(IAsyncResult result) { return FolderQueue.End<bool>(result); }

        protected override void OnAbort() { }
        protected override void OnOpen(TimeSpan timeout) { }
        protected override void OnClose(TimeSpan timeout) { }
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => 0, callback, state); }
        protected override void OnEndOpen(IAsyncResult result) { }
        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return FolderQueue.Run(() => 0, callback, state); }
        protected override void OnEndClose(IAsyncResult result) { }
    }
}
