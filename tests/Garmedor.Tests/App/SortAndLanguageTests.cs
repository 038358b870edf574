using System.Globalization;
using System.Linq;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.SortManager;
using Garmedor.Acmp.Data;
using Xunit;

namespace Garmedor.Tests.App
{
    public class SortAndLanguageTests
    {
        [Fact]
        public void Tickets_sort_by_the_status_caption_of_the_ui_language()
        {
            var open = new TicketInfo { Name = "open", State = new TicketStatus { Caption_en = "Open", Caption_de = "Offen" } };
            var done = new TicketInfo { Name = "done", State = new TicketStatus { Caption_en = "Closed", Caption_de = "Erledigt" } };
            var paused = new TicketInfo { Name = "paused", State = new TicketStatus { Caption_en = "Paused", Caption_de = "Angehalten" } };
            var byStatus = new TicketSortManager().Methods.Single(m => m.Name == "Status");
            var ui = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("de");
                Assert.Equal(new[] { "paused", "done", "open" }, byStatus.Sort(new[] { paused, open, done }, false).Select(t => t.Name));
                CultureInfo.CurrentUICulture = new CultureInfo("en");
                Assert.Equal(new[] { "done", "open", "paused" }, byStatus.Sort(new[] { paused, open, done }, false).Select(t => t.Name));
            }
            finally
            {
                CultureInfo.CurrentUICulture = ui;
            }
        }

        [Fact]
        public void Every_offered_language_has_a_culture_and_German_has_German_texts()
        {
            Assert.All(SupportedLanguages.GetNames(), name =>
                Assert.True(SupportedLanguages.TryGetCulture(System.Enum.Parse<Languages>(name), out _)));

            SupportedLanguages.TryGetCulture(Languages.Deutsch, out var german);
            Assert.Equal("Auswählen", TextResources.ResourceManager.GetString("Choose", german));
            Assert.Equal("Choose", TextResources.ResourceManager.GetString("Choose", CultureInfo.InvariantCulture));
        }
    }
}
