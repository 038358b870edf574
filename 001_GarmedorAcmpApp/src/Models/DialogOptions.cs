/*
 * Base dialog options carrying a title, inherited by the selection dialog options.
 */
namespace Garmedor.Acmp.App.Models
{
    public class DialogOptions
    {
        public string Title {get;set;}
    }
}
