/*
 * Boolean field with a default; the generator adds only the display name and description.
 */
namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaBoolean : SchemaType
    {
        public bool Default { get; set; }
    }
}
