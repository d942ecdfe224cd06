/*
 * Bundles the settings of one process step: name, description, a numeric process type, a
 * no-document handler code, a retry count, a scheduled-step settings object and a user step. It is
 * a plain holder with no logic of its own. WebflowRunProcessItem embeds it as a data member, so
 * its public properties form part of that item's contract.
 */
using System.Data.SqlClient;

using System.ServiceModel;
using WebflowServiceProxy;

namespace WebflowRunProcess {
    public class ProcessStepObject {

        private string strProcessName;
        private string strProcessDescription;
        private int iProcessType;
        private int iNoDocHandler;
        private int iRetryCount;
        private ScheduledStepSettings ssStep;
        private UserStep usStep;

        /// <summary>
        /// Leaves the strings and both step references null and the three ints at 0, for callers
        /// that fill the properties afterwards.
        /// </summary>
        public ProcessStepObject() { }
        
        /// <summary>
        /// Stores each argument through its property setter, which only assigns it, so null steps
        /// or strings are kept as given.
        /// </summary>
        public ProcessStepObject(string strProcessName, string strProcessDescription, int iProcessType, int iNoDocHandler, int iRetryCount, ScheduledStepSettings ssStep, UserStep usStep) {
            this.ProcessName = strProcessName;
            this.ProcessDescription = strProcessDescription;
            this.ProcessType = iProcessType;
            this.NoDocHandler = iNoDocHandler;
            this.RetryCount = iRetryCount;
            this.StepScheduled = ssStep;
            this.StepUser = usStep;
        }
        
        //-----------------------------
        //  PROPERTIES
        //-----------------------------

        public string ProcessName {
            get { return this.strProcessName; }
            set { this.strProcessName = value; }
        }
        
        public string ProcessDescription {
            get { return this.strProcessDescription; }
            set { this.strProcessDescription = value; }
        }
        
        /// <summary>
        /// ProcessType and NoDocHandler are raw ints with no range check, so whatever code a caller
        /// passes is stored unchanged.
        /// </summary>
        public int ProcessType {
            get { return this.iProcessType; }
            set { this.iProcessType = value; }
        }
        
        public int NoDocHandler {
            get { return this.iNoDocHandler; }
            set { this.iNoDocHandler = value; }
        }

        public int RetryCount {
            get { return this.iRetryCount; }
            set { this.iRetryCount = value; }
        }

        public ScheduledStepSettings StepScheduled {
            get { return this.ssStep; }
            set { this.ssStep = value; }
        }
        
        public UserStep StepUser {
            get { return this.usStep; }
            set { this.usStep = value; }
        }
    }
}
