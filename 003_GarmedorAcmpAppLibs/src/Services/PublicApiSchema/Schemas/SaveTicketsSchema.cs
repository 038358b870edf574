using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements;
using System;
using System.Linq;
using System.Xml.Schema;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas
{
    /// <summary>
    /// Schema for SaveTicket_V3 command.
    /// </summary>
    public class SaveTicketsSchema : PublicApiSchema
    {
        /// <summary>
        /// The name of the command.
        /// </summary>
        public const string CommandName = "SaveTicket_V3";

        /// <summary>
        /// The property definitions of the command schema.
        /// </summary>
        public XmlSchemaElement[] Properties { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveTicketsSchema"/> class.
        /// </summary>
        /// <param name="schema">XmlSchema for the command.</param>
        public SaveTicketsSchema(XmlSchema schema)
            : base(schema)
        {
            // Skip "Ticket" element
            XmlSchemaElement ticket = (XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)Command.SchemaType).Particle).Items[0];
            // Unlike the other save schemas, the ticket element sits one level higher, directly
            // under Command.
            Properties = ((XmlSchemaSequence)((XmlSchemaComplexType)ticket.SchemaType).Particle).Items.Cast<XmlSchemaElement>().ToArray();

            // Register validators
            Register(name => new ApiSchemaString(Array.Find(Properties, x => x.Name == name)));
        }
    }
}
