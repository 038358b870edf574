/*
 * Xamarin.Forms view for tickets that keeps its no-results text in a field, mirrors it onto a
 * label, and starts with a default search message.
 */
using Garmedor.Acmp.App.Resources;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketsView : ContentView
    {
        #region Attribute

        private String noResultsMessage;
        #endregion



        #region Property

        public string NoResultsMessage
        {
            get { return noResultsMessage; }
            // The label is updated on every assignment, so the label and the stored field stay
            // equal.
            set { noResultsMessage = value; NoResultsLabel.Text = value; }
        }
        #endregion



        #region CTOR

        public TicketsView()
        {
            InitializeComponent();
            // Placed after InitializeComponent, which sets up NoResultsLabel before the setter
            // writes to it.
            NoResultsMessage = TextResources.Msg_NoTicketsSearch;
        }
        #endregion
    }
}
