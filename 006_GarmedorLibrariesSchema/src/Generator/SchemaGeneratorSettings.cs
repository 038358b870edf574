using System.Collections.Generic;
using System.Globalization;
using Garmedor.Libraries.Schema.Generator.TypeProviders;
using Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces;

namespace Garmedor.Libraries.Schema.Generator
{
    /// <summary>
    /// The providers the generator asks, in order, and the languages of the localised texts.
    /// </summary>
    public class SchemaGeneratorSettings
    {
        public IEnumerable<ISchemaTypeProvider> SchemaTypeProviders { get; set; } = new ISchemaTypeProvider[]
        {
            new ValueTypeProvider(),
            new EnumTypeProvider(),
            new ListTypeProvider()
        };

        /// <summary>
        /// Asked last, for every member no other provider describes.
        /// </summary>
        public ISchemaTypeProvider SchemaObjectProvider { get; set; } = new ObjectTypeProvider();

        public IEnumerable<CultureInfo> Languages { get; set; } = new[] { new CultureInfo("en"), new CultureInfo("de") };
    }
}
