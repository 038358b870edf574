// Stands in for the management server's public API: answers ICQL requests by action name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AcmpServer
{
    /// <summary>
    /// ICQL text is &lt;ICQL&gt;&lt;Sequence&gt;&lt;Action ...&gt;request&lt;/Action&gt;&lt;/Sequence&gt;&lt;/ICQL&gt;.
    /// The handler registered for the action name (any case) gets the request element and the
    /// session and returns the response element, which is answered in the same Sequence/Action
    /// frame (a response that is a whole ICQL document, with its own frame, is answered as it is);
    /// an action without handler is answered with an empty frame.
    /// </summary>
    public class IcqlActions
    {
        private readonly Dictionary<string, Func<XElement, SicsSession, XElement>> handlers = new Dictionary<string, Func<XElement, SicsSession, XElement>>(StringComparer.OrdinalIgnoreCase);

        public void Register(string action, Func<XElement, SicsSession, XElement> handler) => handlers[action] = handler;

        public string Answer(string icql, SicsSession session)
        {
            var sequence = XElement.Parse(icql).Elements().First();
            var action = sequence.Elements().First();
            var response = handlers.TryGetValue(action.Name.LocalName, out var handler) ? handler(action.Elements().FirstOrDefault(), session) : null;
            return response?.Name.LocalName == "ICQL" ? response.ToString(SaveOptions.DisableFormatting) : new XElement("ICQL", new XElement(sequence.Name.LocalName, new XElement(action.Name.LocalName, response))).ToString(SaveOptions.DisableFormatting);
        }
    }
}
