/*
 * Data contract for upload progress: start and last times, average and last speeds, files and
 * bytes uploaded, total bytes and estimated seconds. Each value is held as a string, so callers
 * format numbers before filling it. With no Name set, the serialized member names are the property
 * names as written.
 */
using System.Runtime.Serialization;

namespace SelbeLix
{

    [DataContract]
    public class ProgressData{

        public ProgressData(){}

        /// <summary>
        /// Arguments fill the properties in the order listed.
        /// </summary>
        public ProgressData (string timeStart, string timeLast, string speedAverage, string speedLast, string filesUploaded, string estSec, string bytesUploaded, string bytesTotal){
            this.time_start = timeStart;
            this.time_last = timeLast;
            this.speed_average = speedAverage;
            this.speed_last = speedLast;
            this.files_uploaded = filesUploaded;
            this.est_sec = estSec;
            this.bytes_uploaded = bytesUploaded;
            this.bytes_total = bytesTotal;
        }

        [DataMember]
        public string time_start{get;set;}
        
        [DataMember]
        public string time_last{get; set;}
        
        [DataMember]
        public string speed_average{get; set;}

        [DataMember]
        public string speed_last{get; set;}

        [DataMember]
        public string files_uploaded{get; set;}

        [DataMember]
        public string est_sec{get; set;}

        [DataMember]
        public string bytes_uploaded{get; set;}

        [DataMember]
        public string bytes_total { get; set; }
    }
}
