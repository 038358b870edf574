/*
 * Document type value with its own Id plus English and German captions.
 */
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class DocumentType : UniqueIdentifiableData, ILocalizedObject
    {
        public string Caption_en { get; set; }
        public string Caption_de { get; set; }
    }
}
