namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Character range of a body text that logging leaves out (a [LogIgnore] property).
    /// </summary>
    public class LogIgnoreBodySpan
    {
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
    }
}
