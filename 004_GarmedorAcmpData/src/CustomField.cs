/*
 * Definition of a custom field: parent, captions, path, the query bases it belongs to, its input
 * method, length, height and decimal places, an optional numeric range, selectable values held in
 * one string, and a multi-field flag.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;
    using System;
    public class CustomField : UniqueIdentifiableData, ILocalizedObject
    {
        public Guid? ParentId { get; set; }
        public string Caption_en { get; set; }

        public string Caption_de { get; set; }

        public string Path { get; set; }

        public QueryBase[] QueryBases { get; set; }

        public InputMethod InputMethod { get; set; }

        public int MaxLength { get; set; }

        public int FieldHeight { get; set; }

        public int DecimalPlaces { get; set; }

        public bool HasRange { get; set; }

        public double RangeMin { get; set; }

        public double RangeMax { get; set; }

        public string SelectableValues { get; set; }

        public bool IsMultiField { get; set; }
    }
}
