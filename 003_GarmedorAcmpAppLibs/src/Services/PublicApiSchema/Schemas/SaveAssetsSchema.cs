using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements;
using System;
using System.Linq;
using System.Xml.Schema;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas
{
    /// <summary>
    /// Schema for SaveAssets_V1 command.
    /// </summary>
    public class SaveAssetsSchema : PublicApiSchema
    {
        /// <summary>
        /// The name of the command.
        /// </summary>
        public const string CommandName = "SaveAssets_V1";

        /// <summary>
        /// The property definitions of the command schema.
        /// </summary>
        public XmlSchemaElement[] Properties { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveAssetsSchema"/> class.
        /// </summary>
        /// <param name="schema">XmlSchema for the command.</param>
        public SaveAssetsSchema(XmlSchema schema)
            : base(schema)
        {
            // Skip "Asset" element
            XmlSchemaElement asset = (XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)((XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)Command.SchemaType).Particle).Items[0]).SchemaType).Particle).Items[0];
            // Every item of the sequence must be an element; any other particle makes Cast throw.
            Properties = ((XmlSchemaSequence)((XmlSchemaComplexType)asset.SchemaType).Particle).Items.Cast<XmlSchemaElement>().ToArray();

            // Register validators
            Register(name => new ApiSchemaString(Array.Find(Properties, x => x.Name == name)));
        }
    }
}
