/*
 * Supports log masking: one method finds where each named element's body lies in an XML string,
 * and the other lists a message's properties marked with LogIgnoreAttribute.
 */
using Garmedor.Sis.Sics.Interfaces.Messages;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Sis.Sics.Icql.Helper
{
    public static class SicsMessageHelper
    {
        public static bool TryParseXml(string xml, string[] patterns, out List<LogIgnoreBodySpan> logIgnoreBodySpans)
        {
            logIgnoreBodySpans = new List<LogIgnoreBodySpan>();
            foreach (string text in patterns)
            {
                // For "<Password>secret</Password>" and pattern "Password", the start is 1+8+1=10
                // and the end is 16-1=15, the first and last index of "secret"; only the first
                // occurrence of each element counts.
                logIgnoreBodySpans.Add(new LogIgnoreBodySpan
                {
                    StartIndex = xml.IndexOf(text + ">") + text.Length + 1,
                    EndIndex = xml.IndexOf("</" + text) - 1
                });
            }
            // A span is added for every pattern, matched or not, so this returns true whenever
            // patterns is non-empty.
            return logIgnoreBodySpans.Any();
        }

        public static string[] GetLogIgnoreProperties(IcqlMessage message)
        {
            return (from p in message.GetType().GetProperties()
                where p.GetCustomAttributes(typeof(LogIgnoreAttribute), true).Length != 0
                select p.Name).ToArray();
        }
    }
}
