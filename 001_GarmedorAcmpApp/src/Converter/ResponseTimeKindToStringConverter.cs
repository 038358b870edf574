namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows the unit of a response time by its translated name; without a translation the name itself.
    /// </summary>
    public class ResponseTimeKindToStringConverter : DueStatusToStringConverter
    {
    }
}
