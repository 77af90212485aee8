using System;

namespace Core.Model
{
    /// <summary>
    /// Describes one print job with nine settable properties. Value-typed ones such as ID,
    /// JobStatus and both DateTimes default to zero or DateTime.MinValue when unset.
    /// </summary>
    public class PrintJobResultModel
    {
        public int ID { get; set; }
        public string JobType { get; set; }
        public string Data { get; set; }
        public int NextCheckTimeInSecond { get; set; }
        public DateTime LastCheck { get; set; }
        public byte JobStatus { get; set; }
        public DateTime LastActionLogDate { get; set; }
        public long UserId { get; set; }
        public string DataType { get; set; }
    }
}
