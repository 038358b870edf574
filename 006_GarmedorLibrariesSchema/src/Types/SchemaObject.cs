/*
 * Object field that lists its properties and actions; a Schema root must be one.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Garmedor.Libraries.Schema.Types
{
	public class SchemaObject : SchemaType
	{
		public string DisplayNameFormat { get; set; }

		public List<SchemaProperty> Properties { get; set; }

        public List<SchemaAction> Actions { get; set; }
    }
}
