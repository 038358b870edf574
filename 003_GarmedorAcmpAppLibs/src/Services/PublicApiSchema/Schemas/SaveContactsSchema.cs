using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements;
using System;
using System.Linq;
using System.Xml.Schema;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas
{
    /// <summary>
    /// Schema for SaveContacts_V2 command.
    /// </summary>
    public class SaveContactsSchema : PublicApiSchema
    {
        /// <summary>
        /// The name of the command.
        /// </summary>
        public const string CommandName = "SaveContacts_V2";

        /// <summary>
        /// The property definitions of the command schema.
        /// </summary>
        public XmlSchemaElement[] Properties { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveContactsSchema"/> class.
        /// </summary>
        /// <param name="schema">XmlSchema for the command.</param>
        public SaveContactsSchema(XmlSchema schema)
            : base(schema)
        {
            // Skip "Contact" element
            XmlSchemaElement contact = (XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)((XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)Command.SchemaType).Particle).Items[0]).SchemaType).Particle).Items[0];
            // Every item of the sequence must be an element; any other particle makes Cast throw.
            Properties = ((XmlSchemaSequence)((XmlSchemaComplexType)contact.SchemaType).Particle).Items.Cast<XmlSchemaElement>().ToArray();

            // Register validators
            Register(name => new ApiSchemaString(Array.Find(Properties, x => x.Name == name)));
        }
    }
}
