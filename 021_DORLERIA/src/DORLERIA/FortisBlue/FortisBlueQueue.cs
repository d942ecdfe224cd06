/*
 * Hosts a Windows service that receives document work items from four transactional private MSMQ
 * queues through WCF MSMQ integration endpoints and carries out full-text indexing, index removal,
 * copy, move and e-mail inbox monitoring through NOAL. On start, a worker thread loads
 * configuration, makes sure each queue exists and is transactional, then opens a ServiceHost with
 * one endpoint per contract. Each handler dispatches on the item's ItemType. When work fails, the
 * item's RetryCount is raised and the item is sent back to its own queue until a configured limit
 * is passed. After that the item is logged and written to an error queue for users.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Messaging;
using System.Net.Security;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.MsmqIntegration;
using System.ServiceModel.Configuration;
using System.ServiceProcess;
using System.Threading;
using System.Transactions;
using System.Xml;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Server.DataContracts;
using ActivityState = DORLERIA.FortisBlue.Server.DataContracts.ActivityState;
using DocumentResults = DORLERIA.FortisBlue.Server.DataContracts.DocumentResults;
using YAXLib;
using System.IO;

namespace DORLERIA.FortisBlue
{
  /// <summary>
	/// CLASS: FortisBlueQueue 
	/// </summary>
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, TransactionIsolationLevel = IsolationLevel.RepeatableRead, TransactionTimeout = "01:00:00")]
  public class FortisBlueQueue : ServiceBase, IFortisQueueProcessing, IFortisQueueEmailProcessing, IFortisCopyQueueProcessing, IFortisMoveQueueProcessing
	{
		/// <summary>
		/// Holds the open host between StartService and OnStop; it is null before start, after a
		/// failed start and after stop.
		/// </summary>
		public ServiceHost myServiceHost;
		  /// <summary> 
		  /// Required designer variable.
		  /// </summary>
		  private IContainer components = null;
      /// <summary>
      /// Only sets up designer components and the service name; the queues and host are created
      /// later, in StartService.
      /// </summary>
      public FortisBlueQueue()
      {
          InitializeComponent();
      }

      protected override void OnStart(string[] args)
      {
          // StartService runs on its own thread so OnStart returns to the service control manager
          // at once. This catch only covers creating and starting that thread, because
          // StartService catches its own failures.
          try
          {
              // Start the service.
              Thread t = new Thread(this.StartService);
              t.Start();
          }
          catch (Exception x)
          {
              LogManager.LogError(x);
              Stop();
          }
      }

      /// <summary>
      /// The order matters: configuration first, then the queues, then the host. The host can only
      /// open after every queue it listens on exists.
      /// </summary>
      private void StartService()
      {
          try
          {
              // LoadConfig catches its own errors and calls Stop, so execution still continues
              // here even when loading fails.
              LoadConfig();
              MessageQueue mqueue;
              if (MessageQueue.Exists(@".\private$\FortisBlue"))
              {
                  mqueue = new MessageQueue(@".\private$\FortisBlue");
                  // A queue that already exists but is not transactional is deleted here. The
                  // check below then recreates it as transactional, because the integration
                  // bindings default to ExactlyOnce, which needs a transactional queue.
                  if (!mqueue.Transactional)
                  {
                      MessageQueue.Delete(@".\private$\FortisBlue");
                  }
              }

              // The direct format name points at the same local private queue that the
              // MessageQueue calls below address by path.
              Uri baseAddress = new Uri("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlue");
              if (!MessageQueue.Exists(@".\private$\FortisBlue"))
              {
                  // The second argument makes the new queue transactional.
                  MessageQueue.Create(@".\private$\FortisBlue", true);
              }

              // Create our MSMQ Integration Binding and set the parameters on the binding
              MsmqIntegrationBinding mib = new MsmqIntegrationBinding();
              // The item handlers do their own retries through reQueueItem. MSMQ retries are
              // therefore turned off, and a message that cannot be received is dropped rather than
              // moved aside.
              mib.TimeToLive = TimeSpan.MaxValue;
              mib.ReceiveRetryCount = 0;
              mib.MaxRetryCycles = 0;
              mib.ReceiveErrorHandling = ReceiveErrorHandling.Drop;
              // With authentication and protection off, senders need no MSMQ certificate or
              // signing. This binding is shared by the main queue endpoint and the e-mail
              // endpoint.
              mib.Security.Transport.MsmqAuthenticationMode = MsmqAuthenticationMode.None;
              mib.Security.Transport.MsmqProtectionLevel = ProtectionLevel.None;

              // Construct the URI for the Fortis Queue Email Service
              Uri queueEmailAddress = new Uri("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlueEmail");
              if (!MessageQueue.Exists(@".\private$\FortisBlueEmail"))
              {
                  MessageQueue.Create(@".\private$\FortisBlueEmail", true);
              }

              // Construct the URI for the Fortis Folder Service
              Uri queueFolderAddress = new Uri("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlueFolder");
              if (!MessageQueue.Exists(@".\private$\FortisBlueFolder"))
              {
                  MessageQueue.Create(@".\private$\FortisBlueFolder", true);
              }

              // Create a eveyone FULL CONTROL permissions on the Fortis Queue
              // Get a MessageQueue object that represents the private queue
              MessageQueue mQueueItemQueue = new MessageQueue(@".\private$\FortisBlue");
              // Set permissions on the queue
              mQueueItemQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);


              // Create a eveyone FULL CONTROL permissions on the Fortis Email Queue
              // Get a MessageQueue object that represents the private queue
              MessageQueue mQueueItemEmailQueue = new MessageQueue(@".\private$\FortisBlueEmail");
              // Set permissions on the queue
              mQueueItemEmailQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);

              // Create a eveyone FULL CONTROL permissions on the Fortis Folder Queue
              // Get a MessageQueue object that represents the private queue
              MessageQueue mQueueItemFolderQueue = new MessageQueue(@".\private$\FortisBlueFolder");
              // Set permissions on the queue
              mQueueItemFolderQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);

              // Create our MSMQ Integration Binding and set the parameters on the binding
              MsmqIntegrationBinding mibFolder = new MsmqIntegrationBinding();
              // Same settings as the first binding, kept as a separate instance for the folder
              // (copy) endpoint.
              mibFolder.TimeToLive = TimeSpan.MaxValue;
              mibFolder.ReceiveRetryCount = 0;
              mibFolder.MaxRetryCycles = 0;
              mibFolder.ReceiveErrorHandling = ReceiveErrorHandling.Drop;
              mibFolder.Security.Transport.MsmqAuthenticationMode = MsmqAuthenticationMode.None;
              mibFolder.Security.Transport.MsmqProtectionLevel = ProtectionLevel.None;

              // The move queue is set up after the folder binding is built, but in the same way as
              // the other queues: created as transactional if it is missing, then opened to
              // everyone.
              Uri queueMoveAddress = new Uri("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlueMove");
              if (!MessageQueue.Exists(@".\private$\FortisBlueMove"))
              {
                  MessageQueue.Create(@".\private$\FortisBlueMove", true);
              }

              // Create a eveyone FULL CONTROL permissions on the Fortis Move Queue
              // Get a MessageQueue object that represents the private queue
              MessageQueue mQueueItemMoveQueue = new MessageQueue(@".\private$\FortisBlueMove");
              // Set permissions on the queue
              mQueueItemMoveQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);

              // Create our MSMQ Integration Binding and set the parameters on the binding
              MsmqIntegrationBinding mibMove = new MsmqIntegrationBinding();
              // Same settings again, kept as a separate binding instance for the move endpoint.
              mibMove.TimeToLive = TimeSpan.MaxValue;
              mibMove.ReceiveRetryCount = 0;
              mibMove.MaxRetryCycles = 0;
              mibMove.ReceiveErrorHandling = ReceiveErrorHandling.Drop;
              mibMove.Security.Transport.MsmqAuthenticationMode = MsmqAuthenticationMode.None;
              mibMove.Security.Transport.MsmqProtectionLevel = ProtectionLevel.None;

              // Create the ServiceHost and add the endpoints
              myServiceHost = new ServiceHost(typeof(FortisBlueQueue));
              // The host is built from the type, so WCF creates its own single service instance
              // (InstanceContextMode.Single) to run the handlers. That instance is not the
              // ServiceBase object running this method. Each contract gets its own queue address.
              myServiceHost.AddServiceEndpoint(typeof(IFortisQueueProcessing), mib, baseAddress);
              myServiceHost.AddServiceEndpoint(typeof(IFortisQueueEmailProcessing), mib, queueEmailAddress);
              myServiceHost.AddServiceEndpoint(typeof(IFortisCopyQueueProcessing), mibFolder, queueFolderAddress);
              myServiceHost.AddServiceEndpoint(typeof(IFortisMoveQueueProcessing), mibMove, queueMoveAddress);
              // MSMQ integration endpoints need this formatting behavior so that message bodies
              // are turned into the typed MsmqMessage bodies the handlers receive.
              myServiceHost.Description.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
              // Open the ServiceHost to start listening for messages.
              myServiceHost.Open();

          }
          catch (Exception ex)
          {
              LogManager.LogError(ex);
              // Clearing the field stops OnStop from closing a host that never opened.
              myServiceHost = null;
              Stop();
          }
      }

      /// <summary>
      /// If start failed or has not finished, the field is null and there is nothing to close.
      /// </summary>
      protected override void OnStop()
      {
          // Stop the service.  

          if (myServiceHost != null)
          {
              myServiceHost.Close();
              myServiceHost = null;
          }
      }
      #region IFortisQueueProcessing Members

      /// <summary>
      /// TransactionScopeRequired makes the dequeue and any work done here, including a requeue
      /// send, part of one transaction. The catch below swallows failures, so the operation
      /// completes normally and the original message is removed.
      /// </summary>
      [OperationBehavior(TransactionScopeRequired = true)]
      public void ProcessFortisItem(MsmqMessage<FortisQueueItem> msg)
      {
          // The body is read outside the try so the catch can still use the item for retry
          // handling.
          FortisQueueItem item = msg.Body;
          try
          {
              if (item != null)
              {
                  // Any ItemType other than these three is logged as unsupported and dropped,
                  // without a retry.
                  switch (item.ItemType)
                  {
                      case QueueItemType.Edit:
                          DoFullTextIndex(item);
                          break;
                      case QueueItemType.Destroy:
                          DoFullTextIndexDestroy(item);
                          break;
                      case QueueItemType.ActivityComplete:
                          SetActivityComplete(item.ActivityID);
                          break;
                      default:
                          LogManager.LogError(ResourceMgr.GetInstance().GetText("FortisQueueUnsupportedItemType"));
                          break;
                  }
              }
          }
          catch (Exception ex)
          {
              // The limit is read again on each failure. With MSMQRetryCount 3, items with
              // RetryCount 0 to 3 are requeued, and one that fails with RetryCount 4 goes to
              // logItemForUser.
              int maxTries = Convert.ToInt32(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, "MSMQRetryCount"));
              logWarningForAdmin(item, maxTries, ex);
              // The check uses the count before reQueueItem raises it by one, so the resent copy
              // carries RetryCount + 1.
              if (item.RetryCount <= maxTries)
              {
                  reQueueItem(item);
              }
              else
              {
                  logItemForUser(item);
              }
          }
      }

      /// <summary>
      /// This operation has no OperationBehavior and so runs without a transaction scope. Failures
      /// are only logged, with no retry.
      /// </summary>
      public void ProcessFortisBlueEmailItem(MsmqMessage<FortisQueueItem> msg)
      {
          try
          {
              FortisQueueItem item = msg.Body;
              if (item != null)
              {
                  QueueItemType type = item.ItemType;
                  // EmailInboxMonitor is the only type handled here; its ItemNumber is passed on
                  // as the monitor id.
                  if (type == QueueItemType.EmailInboxMonitor)
                  {
                      ProcessEmailInboxMonitor(item.ItemNumber);
                  }
                  else
                  {
                      LogManager.LogError(ResourceMgr.GetInstance().GetText("FortisQueueUnsupportedItemType"));
                  }
              }
          }
          catch (Exception ex)
          {
              LogManager.LogError(ex);
          }
      }

      /// <summary>
      /// Same transactional retry pattern as ProcessFortisItem, applied to copy items on the folder
      /// queue.
      /// </summary>
      [OperationBehavior(TransactionScopeRequired = true)]
      public void ProcessFortisCopyItem(MsmqMessage<FortisCopyQueueItem> msg)
      {
          FortisCopyQueueItem item = msg.Body;
          try
          {
              if (item != null)
              {
                  switch (item.ItemType)
                  {
                      case QueueItemType.CopyDocument:
                          DoCopyDocToFolder(item);
                          break;
                      case QueueItemType.ActivityComplete:
                          SetActivityComplete(item.ActivityID);
                          break;
                      default:
                          LogManager.LogError(ResourceMgr.GetInstance().GetText("FortisQueueUnsupportedItemType"));
                          break;
                  }
              }
          }
          catch (Exception ex)
          {
              // The item's static type is FortisCopyQueueItem, so the copy overloads of
              // reQueueItem and logItemForUser are the ones chosen, and a retry goes back to the
              // folder queue.
              int maxTries = Convert.ToInt32(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, "MSMQRetryCount"));
              logWarningForAdmin(item, maxTries, ex);
              if (item.RetryCount <= maxTries)
              {
                  reQueueItem(item);
              }
              else
              {
                  logItemForUser(item);
              }
          }
      }

      /// <summary>
      /// Same transactional retry pattern, applied to move items on the move queue.
      /// </summary>
      [OperationBehavior(TransactionScopeRequired = true)]
      public void ProcessFortisMoveItem(MsmqMessage<FortisMoveQueueItem> msg)
      {
          FortisMoveQueueItem item = msg.Body;
          try
          {
              if (item != null)
              {
                  switch (item.ItemType)
                  {
                      case QueueItemType.MoveDocument:
                          DoMoveDocToFolder(item);
                          break;
                      case QueueItemType.ActivityComplete:
                          SetActivityComplete(item.ActivityID);
                          break;
                      default:
                          LogManager.LogError(ResourceMgr.GetInstance().GetText("FortisQueueUnsupportedItemType"));
                          break;
                  }
              }
          }
          catch (Exception ex)
          {
              int maxTries = Convert.ToInt32(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, "MSMQRetryCount"));
              logWarningForAdmin(item, maxTries, ex);
              if (item.RetryCount <= maxTries)
              {
                  reQueueItem(item);
              }
              else
              {
                  // No move overload of logItemForUser exists, so the item is passed as a
                  // FortisQueueItem. The serialized XML still uses its runtime type, because
                  // getItemXML calls GetType.
                  logItemForUser((FortisQueueItem)item);
              }
          }
      }
      #endregion

      #region Private Methods
      #region Item Processing

      /// <summary>
      /// Sends the item back to the main queue through a WCF client channel, as a new message with
      /// a higher RetryCount. Any failure while sending is logged and the item is not retried
      /// again.
      /// </summary>
      private void reQueueItem(FortisQueueItem item)
      {
          try
          {


              // increment the retry count
              item.RetryCount = (item.RetryCount + 1);

              // local object
              MsmqIntegrationBinding mib = new MsmqIntegrationBinding();
              // The sending binding matches the receiving endpoints: no security, exactly-once
              // delivery and no MSMQ retries.
              mib.Security.Mode = MsmqIntegrationSecurityMode.None;
              mib.ExactlyOnce = true;
              mib.TimeToLive = TimeSpan.MaxValue;
              mib.ReceiveRetryCount = 0;
              mib.MaxRetryCycles = 0;

              // The address must match the receiving endpoint for this contract, or the resent
              // item would land on a queue no handler reads.
              EndpointAddress epa = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlue");
              ChannelFactory<IFortisQueueProcessing> factory = new ChannelFactory<IFortisQueueProcessing>(mib, epa);
              // Without this behavior, the typed MsmqMessage body would not be written in the form
              // the receiving endpoint expects.
              factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
              IFortisQueueProcessing fqes = factory.CreateChannel();
              MsmqMessage<FortisQueueItem> msg = new MsmqMessage<FortisQueueItem>(item);

              // A default TransactionScope joins the ambient transaction of the calling operation
              // when there is one. The resend then commits only if the failed receive also
              // commits.
              using (TransactionScope tscope = new TransactionScope())
              {
                  // Call the operation on the proxy
                  fqes.ProcessFortisItem(msg);
                  // Complete the transaction
                  tscope.Complete();
              }
          }
          catch (Exception ex)
          {
              // The channel factory and channel are not closed here. Errors from sending end in
              // the log only.
              LogManager.LogError(ex);
          }
      }

      /// <summary>
      /// Resends a copy item to the folder queue, which the IFortisCopyQueueProcessing endpoint
      /// reads; otherwise it works like the main-queue overload.
      /// </summary>
      private void reQueueItem(FortisCopyQueueItem item)
      {
          try
          {
              // increment the retry count
              item.RetryCount = (item.RetryCount + 1);

              // local object
              MsmqIntegrationBinding mib = new MsmqIntegrationBinding();
              mib.Security.Mode = MsmqIntegrationSecurityMode.None;
              mib.ExactlyOnce = true;
              mib.TimeToLive = TimeSpan.MaxValue;
              mib.ReceiveRetryCount = 0;
              mib.MaxRetryCycles = 0;

              EndpointAddress epa = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlueFolder");
              ChannelFactory<IFortisCopyQueueProcessing> factory = new ChannelFactory<IFortisCopyQueueProcessing>(mib, epa);
              factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
              IFortisCopyQueueProcessing fqes = factory.CreateChannel();
              MsmqMessage<FortisCopyQueueItem> msg = new MsmqMessage<FortisCopyQueueItem>(item);

              using (TransactionScope tscope = new TransactionScope())
              {
                  // Call the operation on the proxy
                  fqes.ProcessFortisCopyItem(msg);
                  // Complete the transaction
                  tscope.Complete();
              }
          }
          catch (Exception ex)
          {
              LogManager.LogError(ex);
          }
      }

      /// <summary>
      /// Resends a move item to the move queue, which the IFortisMoveQueueProcessing endpoint
      /// reads; otherwise it works like the main-queue overload.
      /// </summary>
      private void reQueueItem(FortisMoveQueueItem item)
      {
          try
          {
              // increment the retry count
              item.RetryCount = (item.RetryCount + 1);

              // local object
              MsmqIntegrationBinding mib = new MsmqIntegrationBinding();
              mib.Security.Mode = MsmqIntegrationSecurityMode.None;
              mib.ExactlyOnce = true;
              mib.TimeToLive = TimeSpan.MaxValue;
              mib.ReceiveRetryCount = 0;
              mib.MaxRetryCycles = 0;

              EndpointAddress epa = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlueMove");
              ChannelFactory<IFortisMoveQueueProcessing> factory = new ChannelFactory<IFortisMoveQueueProcessing>(mib, epa);
              factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
              IFortisMoveQueueProcessing fqes = factory.CreateChannel();
              MsmqMessage<FortisMoveQueueItem> msg = new MsmqMessage<FortisMoveQueueItem>(item);

              using (TransactionScope tscope = new TransactionScope())
              {
                  // Call the operation on the proxy
                  fqes.ProcessFortisMoveItem(msg);
                  // Complete the transaction
                  tscope.Complete();
              }
          }
          catch (Exception ex)
          {
              LogManager.LogError(ex);
          }
      }

      /// <summary>
      /// Records an item that has used up its retries: it logs an error naming the document, then
      /// stores the item's XML in the error queue through NOAL.
      /// </summary>
      private void logItemForUser(FortisQueueItem item)
      {
          NOAL DoNOAL = new NOAL(false);
          DocumentResults docs = DoNOAL.GetDocumentProperties(item.DatabaseID, item.ObjectID);
          // If the document can no longer be found, nothing is logged or stored for the item.
          if (docs.Documents.Length > 0)
          {

              ResourceMgr rm = ResourceMgr.GetInstance();
              // Only the first returned document supplies the name and location. The fixed wording
              // comes from the resource keys logItemForUser to logItemForUser3.
              string msg = rm.GetText("logItemForUser") + docs.TypeName + rm.GetText("logItemForUser1")
                              + docs.Documents[0].Name + rm.GetText("logItemForUser2") + docs.Documents[0].Location
                              + rm.GetText("logItemForUser3");
              LogManager.LogError(new Exception(msg));

              // The XML is built before the error-queue call so the stored entry holds every
              // non-null member of the item.
              string itemData = getItemXML(item);
              try
              {
                  // ItemType is narrowed to short for the error queue. A failure here is logged
                  // but does not escape to the queue handler's catch block.
                  DoNOAL.AddItemToErrorQueue(msg, itemData, (short)item.ItemType, item.ObjectID, item.DatabaseID);
              }
              catch (Exception ex)
              {
                  LogManager.LogError(ex);
              }
          }
      }

      /// <summary>
      /// Writes a warning for each failed attempt. It is called before the requeue decision, so the
      /// last failing attempt is warned about too.
      /// </summary>
      private void logWarningForAdmin(FortisQueueItem item, int maxTries, Exception ex)
      {
          NOAL DoNOAL = new NOAL(false);
          DocumentResults docs = DoNOAL.GetDocumentProperties(item.DatabaseID, item.ObjectID);
          if (docs.Documents.Length > 0)
          {
              // The numbers are shown counting from one. With RetryCount 1 and maxTries 3, the
              // message reads attempt 2 of 4 with 2 tries remaining.
              int attempts = item.RetryCount + 1;
              maxTries++;
              int remainingTries = maxTries - attempts;
              ResourceMgr rm = ResourceMgr.GetInstance();
              string msg = rm.GetText("logWarningForAdmin") + attempts.ToString() + rm.GetText("logWarningForAdmin2") + maxTries.ToString()
                              + rm.GetText("logWarningForAdmin3") + docs.TypeName + rm.GetText("logWarningForAdmin4") + docs.Documents[0].Name
                              + rm.GetText("logWarningForAdmin5") + remainingTries.ToString() + rm.GetText("logWarningForAdmin6");
              // The original exception is kept as the inner exception, so its details reach the
              // warning log.
              Exception ex2 = new Exception(msg, ex);
              LogManager.LogWarning(ex2);
          }
      }

      /// <summary>
      /// Copy-item version of logItemForUser: it uses the same lookup, the same message and the
      /// same error-queue entry.
      /// </summary>
      private void logItemForUser(FortisCopyQueueItem item)
      {
          NOAL DoNOAL = new NOAL(false);
          DocumentResults docs = DoNOAL.GetDocumentProperties(item.DatabaseID, item.ObjectID);
          if (docs.Documents.Length > 0)
          {

              ResourceMgr rm = ResourceMgr.GetInstance();
              string msg = rm.GetText("logItemForUser") + docs.TypeName + rm.GetText("logItemForUser1")
                              + docs.Documents[0].Name + rm.GetText("logItemForUser2") + docs.Documents[0].Location
                              + rm.GetText("logItemForUser3");
              LogManager.LogError(new Exception(msg));

              string itemData = getItemXML(item);
              try
              {
                  DoNOAL.AddItemToErrorQueue(msg, itemData, (short)item.ItemType, item.ObjectID, item.DatabaseID);
              }
              catch (Exception ex)
              {
                  LogManager.LogError(ex);
              }
          }
      }

      /// <summary>
      /// Serializes the item with YAXLib, using its runtime type so that members of derived types
      /// are included.
      /// </summary>
      private string getItemXML(FortisQueueItem item)
      {
          // Together, these settings make the serializer report problems instead of throwing, and
          // leave out members whose values are null.
          YAXExceptionTypes errorsToIgnore = YAXExceptionTypes.Error;
          YAXExceptionHandlingPolicies onError = YAXExceptionHandlingPolicies.DoNotThrow;
          YAXSerializationOptions options = YAXSerializationOptions.DontSerializeNullObjects;

          YAXSerializer serializer = new YAXSerializer(item.GetType(), onError, errorsToIgnore, options);
          string xml = serializer.Serialize(item);

          return xml;
      }

      private string getItemXML(FortisCopyQueueItem item)
      {
          YAXExceptionTypes errorsToIgnore = YAXExceptionTypes.Error;
          YAXExceptionHandlingPolicies onError = YAXExceptionHandlingPolicies.DoNotThrow;
          YAXSerializationOptions options = YAXSerializationOptions.DontSerializeNullObjects;

          YAXSerializer serializer = new YAXSerializer(item.GetType(), onError, errorsToIgnore, options);
          string xml = serializer.Serialize(item);

          return xml;
      }

      /// <summary>
      /// Indexes the document first. Activity progress is updated only when the item belongs to an
      /// activity, that is, when ActivityID is not empty.
      /// </summary>
      private void DoFullTextIndex(FortisQueueItem item)
      {
          NOAL DoNOAL = new NOAL(false);
          DoNOAL.FullTextIndexDocument(item.DatabaseID, item.ObjectID);
          if (item.ActivityID != Guid.Empty)
          {
              SetActivityItemsFinished(item.ActivityID, item.ItemNumber);
          }
      }

      /// <summary>
      /// Removes the document from the full-text index. No activity progress is recorded for a
      /// destroy.
      /// </summary>
      private void DoFullTextIndexDestroy(FortisQueueItem item)
      {
          NOAL DoNOAL = new NOAL(false);
          DoNOAL.FullTextIndexDestroy(item.DatabaseID, item.ObjectID);
      }

      /// <summary>
      /// Copies the single document named by ObjectID and then records activity progress every
      /// time, without checking ActivityID.
      /// </summary>
      private void DoCopyDocToFolder(FortisCopyQueueItem item)
      {
          NOAL DoNOAL = new NOAL(false);

          Guid[] itemsToCopy = new Guid[] { item.ObjectID };
          // DatabaseID is passed as both the source and the destination database, so the copy
          // stays within one database.
          DoNOAL.CopyDocumentForQueue(item.DatabaseID, itemsToCopy, item.DatabaseID, item.DestinationFolderID, item.User);
          SetActivityItemsFinished(item.ActivityID, item.ItemNumber);
      }

      /// <summary>
      /// Like the copy, but the document can go to another database, named by DestinationDBID.
      /// </summary>
      private void DoMoveDocToFolder(FortisMoveQueueItem item)
      {
          NOAL DoNOAL = new NOAL(false);

          Guid[] itemsToCopy = new Guid[] { item.ObjectID };
          // Activity progress is recorded only after the move returns; if the move throws, the
          // retry path in ProcessFortisMoveItem takes over.
          DoNOAL.MoveDocumentForQueue(item.DatabaseID, itemsToCopy, item.DestinationDBID, item.DestinationFolderID, item.User);
          SetActivityItemsFinished(item.ActivityID, item.ItemNumber);
      }

      /// <summary>
      /// The item's ItemNumber arrives here as totalCount and is passed to NOAL as the
      /// completed-items value for the activity.
      /// </summary>
      private void SetActivityItemsFinished(Guid activityID, int totalCount)
      {
          NOAL DoNOAL = new NOAL(false);
          DoNOAL.UpdateActivityItemsCompleted(totalCount, activityID);
      }

      /// <summary>
      /// Marks the whole activity Finished. Queues send this as its own ActivityComplete item
      /// rather than deriving it from item counts.
      /// </summary>
      private void SetActivityComplete(Guid activityID)
      {
          NOAL DoNOAL = new NOAL(false);
          DoNOAL.UpdateActivityState(ActivityState.Finished, activityID);
      }

      /// <summary>
      /// Hands the monitor id to NOAL, which does the inbox processing.
      /// </summary>
      private void ProcessEmailInboxMonitor(int monitorId)
      {
          NOAL DoNOAL = new NOAL(false);
          DoNOAL.ProcessEmailInboxMonitor(monitorId);
      }

      /// <summary>
      /// Marks the activity Failed through the same NOAL state call that SetActivityComplete uses.
      /// </summary>
      private void SetActivityError(Guid activityID)
      {
          NOAL DoNOAL = new NOAL(false);
          DoNOAL.UpdateActivityState(ActivityState.Failed, activityID);
      }
      #endregion

      #region Setup
      #region Load Configuration
      /// <summary>
      /// Copies the listed settings sections and the logging sections from the shared application
      /// location into this assembly's configuration. It then copies the client endpoint addresses
      /// into this assembly's .config file.
      /// </summary>
      private void LoadConfig()
      {
          try
          {
              ArrayList sectionsAndItems = new ArrayList();
              ArrayList logSectionsAndItems = new ArrayList();
              // This location is the source for both the copied sections and the client endpoint
              // addresses.
              String appLocation = "/FortisBlueServices";

              //Load the service application section items
              String[] sectionsToLoad = new String[] {"DORLERIA.Fortis.Settings",
                                                    "DORLERIA.Fortis.DB.Settings",
                                                    "OAL.Settings",
                                                    "DORLERIA.Image.Processing",
                                                    "DORLERIA.ImageReadingLibrary.Support",
                                                    "OAL.Cache"};

              // Only the sections named in this array are copied; any other section stays as it is
              // in the service's own configuration.
              sectionsAndItems = ConfigurationManager.GetAllSectionsAndItems(appLocation, sectionsToLoad);

              //Load the service Logtool section items
              logSectionsAndItems = ConfigurationManager.GetAllLogSectionsAndItems(appLocation);

              //Set the service configuration values 
              String serviceLocation = Assembly.GetExecutingAssembly().Location;
              ConfigurationManager.SetAllSectionsAndItems(serviceLocation, sectionsAndItems);
              ConfigurationManager.SetAllLogSectionsAndItems(serviceLocation, logSectionsAndItems);

              //Get a configuration objects for client and database references.
              System.Configuration.Configuration config = ConfigurationManager.GetConfig(appLocation);
              ServiceModelSectionGroup serviceGroup = ServiceModelSectionGroup.GetSectionGroup(config);
              BindingsSection bindings = serviceGroup.Bindings;
              ClientSection clientSettings = serviceGroup.Client;

              //Loop through service client references and update change the client references addresses. 
              for (int i = 0; i < clientSettings.Endpoints.Count; i++)
              {
                  // An endpoint without an address property, or with an empty one, is skipped, so
                  // its entry in the local file keeps its current address.
                  string address = "";
                  string name = clientSettings.Endpoints[i].Name;
                  string contract = clientSettings.Endpoints[i].Contract;

                  foreach (System.Configuration.PropertyInformation property in clientSettings.Endpoints[i].ElementInformation.Properties)
                  {
                      if (property.Name == "address")
                      { address = property.Value.ToString(); }
                  }

                  if (address != "")
                  {
                      SaveEndpointAddress(address, name, contract);
                  }
              }
          }
          catch (Exception ex)
          {
              LogManager.LogError(ex);
              // Stop is requested but the exception is not rethrown, so StartService goes on to
              // build the queues and host.
              Stop();
          }
      }
      #endregion

      //Replace the endpoint address in the config file.
      public static void SaveEndpointAddress(string endpointAddress, string endpointname, string contract)
      {
          // Each call loads the file again and saves it again, once for each endpoint that
          // LoadConfig finds.
          XmlDocument xmldoc = loadConfigDocument();

          string name, contr;
          // Every client endpoint element is checked. All elements that match both name and
          // contract get the new address, not just the first.
          foreach (XmlNode node in xmldoc.SelectNodes("//system.serviceModel//client//endpoint"))
          {
              name = node.Attributes["name"].Value.ToString();
              contr = node.Attributes["contract"].Value.ToString();

              if (endpointname == name && contract == contr)
              {
                  node.Attributes["address"].Value = endpointAddress;
              }
          }
          // The file is written back even when no endpoint matched.
          xmldoc.Save(getConfigFilePath());
      }

      //Load the configuration document.
      public static XmlDocument loadConfigDocument()
      {
          XmlDocument doc = null;

          try
          {
              doc = new XmlDocument();
              // With no resolver, loading does not fetch external resources the file might
              // reference, such as DTDs.
              doc.XmlResolver = null;
              doc.Load(getConfigFilePath());
              return doc;
          }
          catch (System.IO.FileNotFoundException e)
          {
              // Only a missing file is wrapped with this message; other load errors propagate as
              // they are.
              throw new Exception("No configuration file found.", e);
          }
      }

      //Get the config file path.
      private static string getConfigFilePath()
      {
          // The path is the assembly path with ".config" added, so "Service.exe" becomes
          // "Service.exe.config".
          return Assembly.GetExecutingAssembly().Location + ".config";
      }
      #endregion
      #endregion
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          // Managed components are disposed only when called from Dispose, not from a finalizer.
          if (disposing && components != null)
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }
      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          components = new System.ComponentModel.Container();
          // 
          // FortisBlueQueue
          // 
          this.ServiceName = "FortisBlue Message Queue Service";
      }
      #endregion
  }
}
