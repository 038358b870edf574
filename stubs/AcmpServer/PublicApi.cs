// Stands in for the management server's public API: typed request handlers per area, rights checks and the file endpoints.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Sis.Sics.Icql.Messages.UserManagement;
using Garmedor.Sis.Sics.Interfaces.UserManagement;

namespace AcmpServer
{
    /// <summary>
    /// One area of the public API (assets, master data, helpdesk, ...). Every class implementing
    /// it is created once at start and registers its handlers.
    /// </summary>
    public interface IArea
    {
        void Register(PublicApi api);
    }

    /// <summary>
    /// Thrown by PublicApi.Demand; answered with the not-authorized form.
    /// </summary>
    public class MissingRightException : Exception
    {
        public MissingRightException(Guid right) : base($"Right {right:B} missing.") => Right = right;

        public Guid Right { get; }
    }

    /// <summary>
    /// Handle&lt;TRequest&gt; registers a handler for one request class (one action version); the
    /// request is read with XmlSerializer (namespaces dropped) and the response answered with its
    /// own ICQL frame (TXResponse_Vn inside XResponse). A request class without handler gets an
    /// empty answer.
    /// </summary>
    public class PublicApi
    {
        private readonly IcqlActions icql;
        private readonly Dictionary<string, Func<XElement, SicsSession, PublicApiResponse>> handlers = new Dictionary<string, Func<XElement, SicsSession, PublicApiResponse>>();

        public PublicApi(IcqlActions icql, Store store)
        {
            this.icql = icql;
            Store = store;
            foreach (var type in Assembly.GetExecutingAssembly().GetTypes().Where(t => typeof(IArea).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
            {
                ((IArea)Activator.CreateInstance(type)).Register(this);
            }
        }

        public Store Store { get; }

        /// <summary>
        /// File endpoints /rest/{kind}/{id}/file: kind ("documents", "attachments") to the file
        /// of an id (null when unknown) and the store of a new file content (false when unknown).
        /// </summary>
        public Dictionary<string, (Func<Guid, byte[]> Get, Func<Guid, byte[], bool> Put)> Files { get; } = new Dictionary<string, (Func<Guid, byte[]>, Func<Guid, byte[], bool>)>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The ids of the assets linked to a ticket (the asset list's TicketID filter); the
        /// helpdesk area sets it.
        /// </summary>
        public Func<AcmpGuid, IEnumerable<Guid>> AssetsOfTicket { get; set; } = ticketId => Enumerable.Empty<Guid>();

        public void Handle<TRequest>(Func<TRequest, SicsSession, PublicApiResponse> handler) where TRequest : PublicApiRequest
        {
            handlers[typeof(TRequest).Name] = (element, session) => handler((TRequest)new XmlSerializer(typeof(TRequest)).Deserialize(element.CreateReader()), session);
            icql.Register(IcqlMessage.GetAction(typeof(TRequest)), Answer);
        }

        /// <summary>
        /// Throws MissingRightException when the session's user lacks the right.
        /// </summary>
        public void Demand(SicsSession session, Guid right)
        {
            if (!Store.RightsOf(session).AcmpRights.Any(r => (Guid)r == right))
            {
                throw new MissingRightException(right);
            }
        }

        public static T Result<T>(AcmpResultCode code) where T : PublicApiResponse, new() => new T { ResultCode = (int)code };

        public static T NotFound<T>() where T : PublicApiResponse, new() => Result<T>(AcmpResultCode.ErrorElementNotFound);

        /// <summary>
        /// The same id: both set and equal.
        /// </summary>
        public static bool Same(AcmpGuid a, AcmpGuid b) => a != null && b != null && !a.IsNull && !b.IsNull && a.GetGuid() == b.GetGuid();

        /// <summary>
        /// A filter id that is not set matches every value.
        /// </summary>
        public static bool Matches(AcmpGuid filter, AcmpGuid value) => filter == null || filter.IsNull || Same(filter, value);

        /// <summary>
        /// A filter text that is empty matches everything; otherwise one of the values must contain it (any case).
        /// </summary>
        public static bool Matches(string filter, params string[] values) => string.IsNullOrEmpty(filter) || values.Any(v => v?.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0);

        /// <summary>
        /// The id of an item to save: its own, or a new one for a new item.
        /// </summary>
        public static AcmpGuid IdOrNew(AcmpGuid id) => id == null || id.IsNull || id.GetGuid() == Guid.Empty ? Guid.NewGuid() : id;

        /// <summary>
        /// The fields of one version of a class copied into another version (same property
        /// names; the others are left out).
        /// </summary>
        public static T Copy<T>(object source)
        {
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                new XmlSerializer(source.GetType()).Serialize(writer, source);
            }
            document.Root.Name = typeof(T).Name;
            return (T)new XmlSerializer(typeof(T)).Deserialize(document.CreateReader());
        }

        private XElement Answer(XElement request, SicsSession session)
        {
            request = WithoutNamespace(request);
            if (request == null || !handlers.TryGetValue(request.Name.LocalName, out var handler))
            {
                return null;
            }
            IcqlMessage response;
            lock (Store)
            {
                try
                {
                    response = handler(request, session);
                }
                catch (MissingRightException ex)
                {
                    response = new NotAuthorizedMessage { Result = AuthorizationResult.InsufficientRights, MissingRights = new List<string> { AcmpGuid.ToString(ex.Right) } };
                }
                catch (Exception ex)
                {
                    // An empty answer: the client fails at once instead of waiting for its timeout.
                    Console.WriteLine($"{request.Name.LocalName} failed: {ex}");
                    return null;
                }
            }
            return XElement.Parse(response.ToIcql());
        }

        /// <summary>
        /// The hand-built GetTicketList request puts a default namespace on every element.
        /// </summary>
        private static XElement WithoutNamespace(XElement element)
        {
            return element == null ? null : new XElement(element.Name.LocalName,
                element.Attributes().Where(a => !a.IsNamespaceDeclaration),
                element.Nodes().Select(n => n is XElement child ? WithoutNamespace(child) : n));
        }
    }
}
