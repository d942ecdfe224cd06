/*
 * Carries one unit of run-process work as a flat set of get/set properties: the queue name, the
 * item's position in its batch, a retry count, logging options, database and document-type
 * identifiers, document names and page counts, and the step and process settings to apply. Every
 * property is a WCF data member, so the whole object travels in one data contract. No property
 * validates, derives or cross-checks anything, so callers must fill the item consistently
 * themselves.
 */
using System;
using System.Data.SqlClient;
using System.ServiceModel;
using WebflowServiceProxy;
using System.Runtime.Serialization;
using System.Web;

namespace WebflowRunProcess.DataContracts {
    /// <summary>
    /// [Serializable] makes runtime serialization work on the private fields, while [DataContract]
    /// limits WCF serialization to the [DataMember] properties below, so renaming a field and
    /// renaming a property affect different serializers.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WebflowRunProcessItem {
        
        /// <summary>
        /// Until set, strings, arrays and object references stay null, the ints stay 0,
        /// SaveProcessLogs stays false and ItemType holds the zero value of enumItemType.
        /// </summary>
        private string strMSMQName;

        private int iTotalItemCount;
        private int iItemNumber;
        private int iRetryCount;
        private bool bSaveProcessLogs;
        private string strLogName;
        private string strLogPath;
        private enumItemType eItemType;
        private string strDatabaseName;
        private string strDocTypeName;
        private string strDocTypeID;
        private string strDatabaseID;
        private string strID;
        private string strDocumentID;
        private int iDocumentCount;
        private UserStep usStepToProcess;
        private string strProcessName;
        private string strProcessDescription;
        private string[] arrDocName;
        private int[] arrPageCount;

        private ProcessStepObject psoProcessStepObject;

        /// <summary>
        /// Sets nothing, so every field keeps its default until the caller uses the setters.
        /// </summary>
        public  WebflowRunProcessItem() { }
        
        //
        //  PROPERTIES
        //
        
        [DataMember]
        public string MSMQName {
            // No [DataMember] here gives a Name or Order, so each wire name is the property name
            // and DataContractSerializer writes the members in alphabetical order; renaming a
            // property changes the contract the other side sees.
            get { return this.strMSMQName; }
            set { this.strMSMQName = value; }
        }

        [DataMember]
        public int TotalItemCount {
            get { return this.iTotalItemCount; }
            set { this.iTotalItemCount = value; }
        }

        [DataMember]
        public int ItemNumber {
            get { return this.iItemNumber; }
            set { this.iItemNumber = value; }
        }
        
        /// <summary>
        /// This value is independent of ProcessStepObject.RetryCount, and nothing in this class
        /// copies one into the other.
        /// </summary>
        [DataMember]
        public int RetryCount {
            get { return this.iRetryCount; }
            set { this.iRetryCount = value; }
        }

        [DataMember]
        public bool SaveProcessLogs {
            get { return this.bSaveProcessLogs; }
            set { this.bSaveProcessLogs = value; }
        }

        [DataMember]
        public string LogName {
            get { return this.strLogName; }
            set { this.strLogName = value; }
        }
        
        [DataMember]
        public string LogPath {
            get { return this.strLogPath; }
            set { this.strLogPath = value; }
        }
        
        [DataMember]
        public enumItemType ItemType {
            get { return this.eItemType; }
            set { this.eItemType = value; }
        }
        
        [DataMember]
        public string DatabaseName {
            get { return this.strDatabaseName; }
            set { this.strDatabaseName = value; }
        }
        
        [DataMember]
        public string DatabaseID {
            get { return this.strDatabaseID; }
            set { this.strDatabaseID = value; }
        }
        
        [DataMember]
        public string DocTypeName {
            get { return this.strDocTypeName; }
            set { this.strDocTypeName = value; }
        }

        [DataMember]
        public string DocTypeID {
            get { return this.strDocTypeID; }
            set { this.strDocTypeID = value; }
        }
        
        /// <summary>
        /// ID, DocumentID and DatabaseID are separate strings that are neither parsed nor checked
        /// against each other.
        /// </summary>
        [DataMember]
        public string ID {
            get { return this.strID; }
            set { this.strID = value; }
        }
        
        [DataMember]
        public string DocumentID {
            get { return this.strDocumentID; }
            set { this.strDocumentID = value; }
        }
        
        [DataMember]
        public int DocumentCount {
            get { return this.iDocumentCount; }
            set { this.iDocumentCount = value; }
        }

        /// <summary>
        /// This reference and ProcessStepObject.StepUser are assigned separately, so they can point
        /// at different steps unless the caller sets both.
        /// </summary>
        [DataMember]
        public UserStep StepToProcess {
            get { return this.usStepToProcess; }
            set { this.usStepToProcess = value; }
        }

        [DataMember]
        public string ProcessName {
            get { return this.strProcessName; }
            set { this.strProcessName = value; }
        }
        
        [DataMember]
        public string ProcessDescription {
            get { return this.strProcessDescription; }
            set { this.strProcessDescription = value; }
        }

        /// <summary>
        /// The getter and setter pass the array reference itself, so a caller that changes the
        /// returned array changes this item; no length check ties it to PageCount or DocumentCount.
        /// </summary>
        [DataMember]
        public string[] DocumentName {
            get { return this.arrDocName; }
            set { this.arrDocName = value; }
        }

        [DataMember]
        public int[] PageCount {
            get { return this.arrPageCount; }
            set { this.arrPageCount = value; }
        }

        /// <summary>
        /// The nested object is serialized along with the item, and ProcessName and
        /// ProcessDescription exist both here and on it with no synchronization.
        /// </summary>
        [DataMember]
        public ProcessStepObject ProcessStepObject {
            get { return this.psoProcessStepObject; }
            set { this.psoProcessStepObject = value; }
        }
    }
}
