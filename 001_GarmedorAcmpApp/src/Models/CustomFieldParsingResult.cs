namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// Either the node built for a custom field value or, when the value could not be parsed, the
    /// field path and the raw value; both stay empty for a field that is not shown.
    /// </summary>
    public class CustomFieldParsingResult
    {
        public CustomFieldNode ParsedNodes { get; set; }

        public (string path, string value) Error { get; set; }
    }
}
