/*
 * Title and content pair, used as a login result's missing-prerequisite details.
 */
namespace Garmedor.Acmp.App.Models
{
    public class ExtendedInformation
    {
        public string Content { get; set; }

        public string Title { get; set; }
    }
}
