using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Threading;
using Xunit;
using Client = DORLERIA.FortisBlue.DataContracts;
using Server = DORLERIA.FortisBlue.Server.DataContracts;

namespace Enterprise.Tests
{
    public class DataContractsTests
    {
        [Fact]
        public void DocumentResultsFromTheServerCarryFieldsDatesAndFieldValuesAsText()
        {
            // Client dates are formatted with the current culture; en-US fixes the expected
            // strings.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            DateTime created = new DateTime(2024, 3, 5, 9, 7, 3);
            Server.DocumentResults server = new Server.DocumentResults
            {
                DatabaseID = Guid.NewGuid(),
                TypeID = Guid.NewGuid(),
                TypeName = "Invoice",
                Fields = new[] { new Server.Field { Name = "Due", DataType = "DateTime", MinDate = created, MaxDate = created.AddDays(1) } },
                Documents = new[]
                {
                    new Server.Document
                    {
                        ID = Guid.NewGuid(), Name = "INV-1", DateCreated = created, PageCount = 2,
                        FieldData = new object[] { created, 42, "open" },
                        FieldGroupData = new[] { new Server.FieldGroupData { Name = "Lines", FieldData = new[] { new object[] { "pen", 3 } } } }
                    }
                }
            };

            Client.DocumentResults client = new Client.DocumentResults(server);

            // MinDate becomes RFC 1123 text. The Unspecified DateTime is written as it is, without
            // conversion, and labelled GMT.
            Assert.Equal("Tue, 05 Mar 2024 09:07:03 GMT", client.Fields[0].MinDate);
            Client.Document doc = client.Documents[0];
            // DateCreated uses the culture's general pattern, so it changes with the thread
            // culture.
            Assert.Equal("3/5/2024 9:07:03 AM", doc.DateCreated);
            // An unset DateDeleted stays null, not an empty string.
            Assert.Null(doc.DateDeleted);
            // Dates inside FieldData use year/month/day with no zero padding, unlike DateCreated;
            // numbers become their text.
            Assert.Equal(new[] { "2024/3/5 9:7:3", "42", "open" }, doc.FieldData);
            // Field group rows are converted to text the same way.
            Assert.Equal(new[] { "pen", "3" }, doc.FieldGroupData[0].FieldData[0]);
        }

        [Fact]
        public void ActivityStatesOfTheServerBecomeTheClientStates()
        {
            // Added maps to Active, Finished to Complete and Failed to Error.
            Assert.Equal(Client.ActivityState.Active, new Client.ActivityInfo(new Server.ActivityInfo { State = Server.ActivityState.Added }).State);
            Assert.Equal(Client.ActivityState.Complete, new Client.ActivityInfo(new Server.ActivityInfo { State = Server.ActivityState.Finished }).State);
            Assert.Equal(Client.ActivityState.Error, new Client.ActivityInfo(new Server.ActivityInfo { State = Server.ActivityState.Failed }).State);
        }

        [Fact]
        public void QueueItemTypesSentUnderOneNameAreReadUnderTheOther()
        {
            Client.FortisQueueItem sent = new Client.FortisQueueItem { ItemType = Client.QueueItemType.FullText };

            MemoryStream xml = new MemoryStream();
            new XmlSerializer(typeof(Client.FortisQueueItem)).Serialize(xml, sent);
            xml.Position = 0;
            Client.FortisQueueItem read = (Client.FortisQueueItem)new XmlSerializer(typeof(Client.FortisQueueItem)).Deserialize(xml);
            // Under XmlSerializer, FullText is written and comes back as Edit, so code matching on
            // FullText after this round trip does not see it.
            Assert.Equal(Client.QueueItemType.Edit, read.ItemType);

            MemoryStream wire = new MemoryStream();
            new DataContractSerializer(typeof(Client.FortisQueueItem)).WriteObject(wire, new Client.FortisQueueItem { ItemType = Client.QueueItemType.CloseQueue });
            wire.Position = 0;
            read = (Client.FortisQueueItem)new DataContractSerializer(typeof(Client.FortisQueueItem)).ReadObject(wire);
            // Under DataContractSerializer, CloseQueue comes back as ActivityComplete.
            Assert.Equal(Client.QueueItemType.ActivityComplete, read.ItemType);
        }
    }
}
