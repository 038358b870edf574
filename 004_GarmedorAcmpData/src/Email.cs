/*
 * Record of a sent or queued email with creation date, category, subject, recipients and size,
 * plus error details: a code, a message, and first and last error dates that are null when unset.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class Email : AcmpData
    {
        public DateTime? CreationDate { get; set; }
        public string Category { get; set; }
        public string Subject { get; set; }
        public string Recipient { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime? FirstErrorDate { get; set; }
        public DateTime? LastErrorDate { get; set; }
        public int Size { get; set; }
    }
}
