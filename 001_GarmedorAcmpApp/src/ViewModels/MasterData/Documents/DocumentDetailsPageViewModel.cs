/*
 * Shows one document and drives the actions on it: opening or sharing it, downloading it with
 * progress, replacing its stored file by upload, going to the edit page, and following its links
 * to assets, contacts and contracts. On arrival it requires server command GetDocument version 1
 * and goes back otherwise; it also takes an optional link-fetching delegate from the navigation
 * parameters, which SetItem awaits before handing the item to the base class. OnItemChanged then
 * filters the links and re-raises the derived flags. A file replacement sets a flag so that the
 * next OnNavigatedTo returns at once, and the details are then refreshed explicitly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.Assets;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Documents
{

    public class DocumentDetailsPageViewModel : DetailsViewModel<Document, Document>
    {
        private readonly IDialogServiceEx dialogService;
        private readonly IMasterDataSettingsService masterDataSettingsService;
        /// <summary>
        /// Maps each supported link kind to the command that opens it; SelectedDocumentLink ignores
        /// any kind not present here.
        /// </summary>
        private readonly IDictionary<LinkItemKind, ICommand> documentLinkCommands;
        /// <summary>
        /// Set just before the upload dialog is shown; the next OnNavigatedTo clears it and returns
        /// early, which skips the command check, the parameter reading and the base handling.
        /// </summary>
        private bool fromUploadDialog = false;
        /// <summary>
        /// Delegate passed in through the "GetDocumentLink" navigation parameter; when it is null,
        /// DocumentLink stays null.
        /// </summary>
        private Func<Task<AssetDocumentLinkInfo>> getDocumentLink;

        public DocumentDetailsPageViewModel(INavigationService navigationService, IDialogServiceEx dialogService, IMasterDataSettingsService masterDataSettingsService, DetailsViewModelOptions<Document, Document> options) : base(navigationService, options)
        {
            this.dialogService = dialogService;
            this.masterDataSettingsService = masterDataSettingsService;

            OpenCommand = new DelegateCommand(async () => await DocumentHelper.OpenDocumentAsync(AcmpService, Item).ConfigureAwait(false));
            ShareCommand = new DelegateCommand(async () => await DocumentHelper.ShareDocumentAsync(AcmpService, Item).ConfigureAwait(false));
            ShowContactCommand = CreateNavigationCommandWithNullableId("ContactDetails");
            ReplaceFileCommand = new DelegateCommand(async () => await ReplaceFile());
            // Edit is disabled while an activity runs; ObservesProperty re-queries CanExecute
            // whenever IsIdle changes.
            EditItemCommand = new DelegateCommand(async () => await ExecuteEditItemCommand(), () => ActivityState.IsIdle)
                .ObservesProperty(() => ActivityState.IsIdle);
            // The download view model gets three callbacks: the download itself, which forwards
            // only the progress value and drops the sender; a check for a local copy that returns
            // its last-modified time; and the item's last edit time.
            DownloadViewModel = new DownloadProgressViewModel(UserDialogs, AcmpService, ActivityState, (token, callback) =>
                DocumentHelper.DownloadDocumentAsync(AcmpService, Logger, Item, token, (_, p) => callback(p)),
                () =>
                {
                    var exists = DocumentHelper.ExistsLocally(AcmpService, Item, out var lastModified);
                    return (exists, lastModified);
                },
                () => Item.LastEditOn);
            // Contact links reuse ShowContactCommand, while asset and contract links get their own
            // navigation commands; each command receives the link's ItemId.
            documentLinkCommands = new Dictionary<LinkItemKind, ICommand>
            {
                [LinkItemKind.Asset] = CreateNavigationCommandWithNullableId("AssetDetails"),
                [LinkItemKind.Contact] = ShowContactCommand,
                [LinkItemKind.Contract] = CreateNavigationCommandWithNullableId("ContractDetails")
            };
        }
        public ICommand OpenCommand { get; }
        public ICommand ShareCommand { get; }
        public ICommand ShowContactCommand { get; }
        public ICommand ReplaceFileCommand { get; }
        public ICommand EditItemCommand { get; }
        public DownloadProgressViewModel DownloadViewModel { get; }
        public List<DocumentLinkItem> VisibleDocumentLinks { get; set; }
        /// <summary>
        /// Acts as a one-shot selection sink. Setting a link runs the matching command with its
        /// ItemId. The getter always returns null, and RaisePropertyChanged pushes that null back
        /// so the bound list keeps no selection.
        /// </summary>
        public DocumentLinkItem SelectedDocumentLink
        {
            get => null;
            set
            {
                if (value != null && documentLinkCommands.TryGetValue(value.ItemKind, out var command))
                    command.Execute(value.ItemId);
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A document can be downloaded only when it lives in the file repository, and opened only
        /// when it is a hyperlink; with no item loaded, both are false.
        /// </summary>
        public bool CanDownload => Item?.DocumentSource == DocumentSource.FileRepository;
        public bool CanOpen => Item?.DocumentSource == DocumentSource.HyperLink;


        public AssetDocumentLinkInfo DocumentLink { get; set; }


        private async Task ExecuteEditItemCommand()
        {
            using var _ = Logger.TrackMethod();
            // A second tap is dropped while busy, and BusyBlock keeps the state busy for the whole
            // navigation.
            if (ActivityState.IsBusy) return;
            using (ActivityState.BusyBlock())
                await NavigateAsync("EditDocument", (nameof(Item.Id), Item.Id));
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (fromUploadDialog)
            {
                fromUploadDialog = false;
                return;
            }
            // Without GetDocument version 1 the page shows the error and leaves without calling
            // the base, so nothing is loaded.
            if (!CommandVersionService.ContainsCommands((AcmpCommands.GetDocument, 1)))
            {
                ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
                await NavigationService.GoBackAsync();
                return;
            }
            else
            {
                // Read on every normal arrival, so an absent parameter resets the delegate to
                // null.
                getDocumentLink = parameters.TryGetValue("GetDocumentLink", out Func<Task<AssetDocumentLinkInfo>> getLink) ? getLink : null;
            }
            // The base call comes after getDocumentLink is assigned, so anything it triggers
            // already sees the new delegate.
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Leaving the page cancels any running download.
            DownloadViewModel.CancelDownload();
            base.OnNavigatedFrom(parameters);
        }

        private async Task ReplaceFile()
        {
            using var _ = Logger.TrackMethod();
            if(!AcmpService.IsFiletransferSupported()) {
                ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
                return;
            }
            var file = await global::Xamarin.Essentials.FilePicker.PickAsync();
            if (file != null)
            {
                // The setting is multiplied by 1024 before it is compared with the file size; for
                // example, 2048 gives a limit of 2,097,152, and a larger file is refused.
                if (await file.GetSizeAsync() > masterDataSettingsService.MasterDataSettings.MaxDocumentSize * 1024)
                {
                    await Task.Delay(100);
                    ShowDialog(TextResources.FileTooBig);
                    return;
                }
                // Extensions are compared case-insensitively, so .PDF matches .pdf; a mismatch
                // needs the user's confirmation, and answering No abandons the replacement.
                if (!Path.GetExtension(Item.Filename).Equals(Path.GetExtension(file.FileName), StringComparison.OrdinalIgnoreCase))
                {
                    await Task.Delay(100);
                    if (!await UserDialogs.ConfirmAsync(TextResources.ConfirmFileContentReplacement, 
                                                    TextResources.FileExtensionDoesNotMatch, 
                                                    TextResources.Yes, 
                                                    TextResources.No)) return;
                }

                // The single upload step opens the picked file, uploads it under this document's
                // Id and scales the 0–100 progress to 0–1; for example, 45 becomes 0.45.
                var page = new MultiProgressDialogOptions(Logger)
                {
                    Items =
                    {
                                new(TextResources.Upload, async p =>
                                {
                                    using var fileStream = await file.OpenReadAsync().ConfigureAwait(false);
                                    return await AcmpService.UploadDocumentAsync(Logger, Id.Value, fileStream, p.CancellationToken, (_, x) => p.Progress = x
                                        / 100f).ConfigureAwait(false);
                                })
                    }
                };
                // Set before the dialog is shown so the next OnNavigatedTo returns early instead
                // of reloading.
                fromUploadDialog = true;
                dialogService.ShowDialog("MultiProgressDialog", new DialogParameters()
                {
                    { "Options", page }
                }, dialogResult =>
                {
                    // currently only for logging
                    if (dialogResult.Exception != null)
                    {
                        Logger.LogException(dialogResult.Exception, "Dialog result Exception");
                    }
                });
                // Once ExecuteAsync has finished, the details are reloaded so that they show the
                // new file.
                await page.ExecuteAsync();
                RefreshDetailsCommand.Execute(null);
            }
        }
        protected override void AddToDashboard()
        {
        }

        // No data store deletes documents, and no delete right is kept for them.
        protected override bool CanDeleteItemCommand() => false;

        protected override async Task SetItem(Document item)
        {
            // The link info is fetched before the item reaches the base, and it stays null when no
            // delegate was passed.
            DocumentLink = getDocumentLink != null ? await getDocumentLink() : null;
            RaisePropertyChanged(nameof(DocumentLink));
            // Only file-repository documents are adjusted; hyperlink documents keep a size of 0.
            if (item.DocumentSource == DocumentSource.FileRepository && item.Size == 0)
                item.Size = 1; // Size kann es nicht geben, also wird 1 gemacht
            await base.SetItem(item);
        }

        protected override async Task OnDetailsLoaded()
        {
            // The title follows the document name, and the download state is recomputed for the
            // freshly loaded item before the base completes.
            Title = Item?.Name;
            DownloadViewModel.Update();
            await base.OnDetailsLoaded();
        }
        protected override void OnItemChanged()
        {
            base.OnItemChanged();
            // Only asset, contact and contract links are kept, which are exactly the kinds with an
            // entry in documentLinkCommands. Item and its DocumentLinks must be non-null at this
            // point.
            VisibleDocumentLinks = new List<DocumentLinkItem>(Item.DocumentLinks.Where(l => l.ItemKind switch
            {
                LinkItemKind.Asset => true,
                LinkItemKind.Contact => true,
                LinkItemKind.Contract => true,
                _ => false
            }));
            RaisePropertyChanged(nameof(VisibleDocumentLinks));
            // CanDownload and CanOpen derive from Item, so they are re-raised along with it.
            RaisePropertyChanged(nameof(CanDownload));
            RaisePropertyChanged(nameof(CanOpen));
        }
    }
}
