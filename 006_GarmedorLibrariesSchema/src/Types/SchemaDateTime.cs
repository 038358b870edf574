/*
 * Date field, serialized as "date", holding a DateTime default value.
 */
using System;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaDateTime : SchemaType
    {
        public DateTime Default { get; set; }
    }
}
