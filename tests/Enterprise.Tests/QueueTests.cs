using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.MsmqIntegration;
using System.Threading;
using Document = DORLERIA.Fortis.OAL.Internal.Document;
using DORLERIA.FortisBlue.DataContracts;
using MsmqIntegration;
using Xunit;
using Process = System.Diagnostics.Process;

namespace Enterprise.Tests
{
    /// <summary>
    /// The FortisBlue queue service (021) run as mono-service starts it, fed through the folder
    /// queue that stands in for MSMQ.
    /// </summary>
    public class QueueTests : IDisposable
    {
        readonly string runDir = TestPaths.NewFolder();
        readonly string queues;
        readonly string log;

        public QueueTests()
        {
            queues = Path.Combine(runDir, "queues");
            log = Path.Combine(runDir, "queue.log");
            // the service writes into its own config (LoadConfig): it runs from a copy
            string bin = Path.Combine(TestDatabase.SourceRoot(), "021_DORLERIA", "bin", "Debug");
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(runDir, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(runDir, "FortisBlueQueue.exe.config"),
                "<?xml version=\"1.0\"?><configuration><configSections>" +
                "<section name=\"OAL.Settings\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "<section name=\"DORLERIA.Fortis.Log.Settings\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "</configSections><OAL.Settings><add key=\"MSMQRetryCount\" value=\"0\" /></OAL.Settings>" +
                "<DORLERIA.Fortis.Log.Settings><add key=\"LogFilePath\" value=\"" + log + "\" /></DORLERIA.Fortis.Log.Settings></configuration>");
            var start = new ProcessStartInfo("mono-service", "-l:service.lock -d:. FortisBlueQueue.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = runDir,
            };
            start.EnvironmentVariables["FORTISBLUE_QUEUES"] = queues;
            Process.Start(start).WaitForExit();
            // the service creates its queues once it has started
            Wait(() => Directory.Exists(Path.Combine(queues, "FortisBlueMove")));
        }

        public void Dispose()
        {
            string lockFile = Path.Combine(runDir, "service.lock");
            if (File.Exists(lockFile))
                Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim())).Kill();
        }

        static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                Thread.Sleep(100);
            Assert.True(done());
        }

        // sends as ObjectAccessLayer does: a one-way call on the copy queue
        void QueueCopyItem(FortisCopyQueueItem item)
        {
            Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", queues);
            var binding = new CustomBinding(new BinaryMessageEncodingBindingElement(), new FolderQueueTransportBindingElement());
            var factory = new ChannelFactory<IFortisCopyQueueProcessing>(binding, new EndpointAddress(@"msmq.formatname:DIRECT=OS:.\private$\FortisBlueFolder"));
            factory.Endpoint.Behaviors.Add(new MsmqMessageFormatting());
            factory.CreateChannel().ProcessFortisCopyItem(new MsmqMessage<FortisCopyQueueItem>(item));
        }

        [Fact]
        public void CopyQueueRefusesAnItemTypeItDoesNotHandle()
        {
            // a move on the copy queue is logged as unsupported and taken off the queue, not retried
            QueueCopyItem(new FortisCopyQueueItem { ItemType = QueueItemType.MoveDocument, ObjectID = Guid.NewGuid() });
            Wait(() => File.Exists(log) && File.ReadAllText(log).Contains(" ERROR "));
            Thread.Sleep(1000);
            Assert.Empty(Directory.GetFiles(Path.Combine(queues, "FortisBlueFolder"), "*.msg"));
            Assert.DoesNotContain("WARNING", File.ReadAllText(log));
        }

        [Fact]
        public void ObjectAccessLayerCopyCloseReachesTheService()
        {
            // ObjectAccessLayer's own send (Document.QueueActivityClose, which CopyDocsInFolder
            // calls after queuing the copies) goes into the copy queue's folder, and the service
            // takes it from there (closing the activity then needs the database)
            Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", queues);
            object document = FormatterServices.GetUninitializedObject(typeof(Document));
            typeof(Document).GetMethod("QueueActivityClose", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(document, new object[] { Guid.NewGuid() });
            Wait(() => Directory.GetFiles(queues, "*.*", SearchOption.AllDirectories).All(f => Path.GetFileName(f) == ".transactional"));
            Assert.Equal(new[] { "FortisBlue", "FortisBlueEmail", "FortisBlueFolder", "FortisBlueMove" },
                Directory.GetDirectories(queues).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        }
    }
}
