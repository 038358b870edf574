using Garmedor.Acmp.App.Services;
using Xunit;

namespace Garmedor.Tests.App
{
    public class AppLinkServiceTests
    {
        [Fact]
        public void Id_link_opens_the_details_page_of_its_list()
        {
            var link = new AppLinkService();

            Assert.True(link.TryParse("acmp://contacts?id=42"));
            Assert.True(link.IsValid);
            Assert.Equal("/Menu/Nav/Contacts/ContactDetails", link.NavigationPath);
            Assert.Equal("Id", link.Operation);
            Assert.Equal("42", link.Query);
        }

        [Fact]
        public void Search_link_to_an_unknown_page_searches_on_the_dashboard()
        {
            var link = new AppLinkService();

            Assert.True(link.TryParse("acmp://printers?s=PC-01"));
            Assert.Equal("/Menu/Nav/Dashboard", link.NavigationPath);
            Assert.Equal("ExecuteSearch", link.Operation);
        }

        [Fact]
        public void Link_with_an_unknown_operation_is_invalid()
        {
            var link = new AppLinkService();

            Assert.False(link.TryParse("acmp://Assets?q=PC-01"));
            Assert.False(link.IsValid);
        }
    }
}
