/*
 * Groups the field id, property names, display text resource and default-reset callback that
 * together describe one basic asset field.
 */
using System;

namespace Garmedor.Acmp.App.ViewModels.Contexts
{
    public class BasicFieldContext
    {
        public Guid FieldId { get; set; }
        public string MandatoryPropertyName { get; set; }
        public string BasePropertyName { get; set; }
        public string DisplayTextResource { get; set; }
        public Func<Data.AssetFieldSetting, System.Threading.Tasks.Task> UpdateValuesToDefault { get; set; }
    }
}
