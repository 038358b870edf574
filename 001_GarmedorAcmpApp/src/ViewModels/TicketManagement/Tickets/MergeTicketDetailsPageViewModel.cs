/*
 * Shows the details of a target ticket and merges a previously chosen source ticket into it once
 * the user confirms. OnNavigatedTo stores the source ticket and the originating query from the
 * navigation parameters. The command sends a merge request with both ids, then either shows a
 * localized error or opens the target ticket's details with the stored query.
 */
using System.Windows.Input;
using Prism.Commands;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Prism.Navigation;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class MergeTicketDetailsPageViewModel : DetailsViewModel<TicketInfo, Ticket>
    {
        /// <summary>
        /// Set only from the "SuccessfullyMergedTicket" parameter; the merge command reads its Id,
        /// so this parameter must have arrived before the command runs.
        /// </summary>
        private TicketInfo sourceTicket;
        public ICommand MergeTicketCommand { get; set; }
        private QueryDataInfo comeFromQuery;

        public MergeTicketDetailsPageViewModel(INavigationService navigationService,
                                               DetailsViewModelOptions<TicketInfo, Ticket> options)
            : base(navigationService, options)
        {
            // The command is enabled only while ActivityState is idle and re-evaluates whenever
            // that property changes.
            MergeTicketCommand = new DelegateCommand(async () => await ExecuteMergeTicketCommand())
                                        .ObservesCanExecute(() => ActivityState.IsIdle);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("SuccessfullyMergedTicket", out TicketInfo value))
            {
                sourceTicket = value;
            }

            if (parameters.TryGetValue("Query", out QueryDataInfo q))
            {
                comeFromQuery = q;
            }
        }

        private async Task ExecuteMergeTicketCommand()
        {
            if (await UserDialogs.ConfirmAsync(TextResources.ConfirmationNeeded_MergeTicket, TextResources.ConfirmationNeeded, TextResources.OK, TextResources.No))
            {
                var apiResult = await AcmpService.PublishAsync<TMergeTicketsResponse_V1>(new TMergeTicketsRequest_V1
                {
                    SourceTicketId = sourceTicket.Id,
                    TargetTicketId = Item.Id
                });

                // A valid response yields the server's result code, otherwise the app-side error
                // code is used.
                ErrorCode errorCode = apiResult.IsValidResponse
                                ? apiResult.Response.AcmpErrorCode
                                : apiResult.AppErrorCode;

                if (errorCode.IsError)
                {
                    Logger.LogError($"Merge tickets failed. ResultCode: {(int)errorCode}");

                    // A dialog appears only for these two code types; any other error is logged
                    // and nothing more.
                    if (errorCode is AppErrorCode appErrorCode)
                        ShowDialog(appErrorCode.ToLocalizedString(), TextResources.Error);
                    else if (errorCode is AcmpResultCode acmpErrorCode)
                        ShowDialog(acmpErrorCode.ToLocalizedString(), TextResources.Error);
                }
                else
                {
                    // Goes up three pages and opens the target ticket's details, passing the
                    // original query along.
                    await NavigateAsync("../../../TicketDetails", ("Id", Item.Id), ("Query", comeFromQuery));
                }
            }
        }
    }
}
