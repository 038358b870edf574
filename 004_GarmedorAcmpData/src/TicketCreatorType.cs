/*
 * Closed set of ticket creator types, built as five static instances with ids 0 to 4 and German
 * and English captions. The private constructor and private setters mean outside code cannot
 * create new instances or change these. Equals is not overridden, so two creator types compare
 * equal only when they are the same instance, which holds when both come from these fields.
 */
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public sealed class TicketCreatorType : ILocalizedObject
    {
        public static readonly TicketCreatorType AcmpUser = new TicketCreatorType { Id = 0, Caption_de = "ACMP Benutzer", Caption_en = "ACMP user" };
        public static readonly TicketCreatorType Email = new TicketCreatorType { Id = 1, Caption_de = "E-Mail", Caption_en = "e-mail" };
        public static readonly TicketCreatorType SelfService = new TicketCreatorType { Id = 2, Caption_de = "Self Service", Caption_en = "self service" };
        public static readonly TicketCreatorType ClientCommand = new TicketCreatorType { Id = 3, Caption_de = "Client Command", Caption_en = "client command" };
        public static readonly TicketCreatorType PublicApi = new TicketCreatorType { Id = 4, Caption_de = "Public API", Caption_en = "Public API" };

        private TicketCreatorType()
        {
        }

        public uint Id { get; private set; }
        public string Caption_en { get; private set; }
        public string Caption_de { get; private set; }
    }
}
