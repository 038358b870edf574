/*
 * Time span field with a TimeSpan default and an integer step.
 */
using System;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaTimeSpan : SchemaType
    {
        public TimeSpan Default { get; set; }

        public int Step { get; set; }
    }
}
