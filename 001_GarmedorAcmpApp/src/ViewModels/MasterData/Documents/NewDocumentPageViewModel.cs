/*
 * Creates a new document, either a hyperlink or a file, by adding a source choice and two ways to
 * attach a file to the edit view model: picking a file or taking a photo. At selection time the
 * file is only remembered, and its size and name are copied into the item. The upload happens
 * after the item has been saved, in AfterSaveAsync, under the saved item's Id and with a progress
 * dialog. Files above the configured size limit are refused before anything is stored.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Documents
{
    public class NewDocumentPageViewModel : EditDocumentPageViewModel
    {
        private readonly IMasterDataSettingsService masterDataSettingsService;
        private readonly IDialogServiceEx dialogService;

        public NewDocumentPageViewModel(INavigationService navigationService, DetailsViewModelOptions<Document, Document> options, IEventAggregator eventAggregator, IAcmpSettingsProvider acmpSettings, IBasePropertyValidator propertyValidator, IPermissions permissionService, IAcmpSchemaService acmpSchemaService, IMasterDataSettingsService masterDataSettingsService, IDialogServiceEx dialogService) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService, masterDataSettingsService)
        {
            this.masterDataSettingsService = masterDataSettingsService;
            this.dialogService = dialogService;
            DocumentSources = EnumHelper.GetValues<DocumentSource>();
            // Both commands are disabled while an activity runs.
            SelectFileCommand = new DelegateCommand(async () => await ExecuteSelectFileCommand()).ObservesCanExecute(() => ActivityState.IsIdle);
            CaptureImageCommand = new DelegateCommand(async () => await ExecuteCaptureImageCommand()).ObservesCanExecute(() => ActivityState.IsIdle);
        }


        public IEnumerable<DocumentSource> DocumentSources { get; }
        /// <summary>
        /// Changing the source also re-raises IsLink, which depends on it; with no Item, the setter
        /// does nothing and the getter returns the enum default.
        /// </summary>
        public DocumentSource DocumentSource { get => Item?.DocumentSource ?? default; set { if (Item != null && Item?.DocumentSource != value) { Item.DocumentSource = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(IsLink)); } } }

        public ICommand SelectFileCommand { get; }
        public ICommand CaptureImageCommand { get; }

        /// <summary>
        /// Holds the last accepted file until save; each accepted pick replaces it, while a refused
        /// or cancelled pick leaves it unchanged.
        /// </summary>
        private global::Xamarin.Essentials.FileResult file;

        protected override async Task AfterSaveAsync()
        {
            // The base save finishes first so that Id holds the new document's id before the
            // upload uses it; with no file selected, as for a hyperlink, nothing is uploaded.
            await base.AfterSaveAsync();
            if (file != null)
            {
                var page = new MultiProgressDialogOptions(Logger)
                {
                    Items =
                    {
                        new(Garmedor.Acmp.App.Resources.TextResources.Upload, async p =>
                        {
                            using var fileStream = await file.OpenReadAsync().ConfigureAwait(false);
                            return await AcmpService.UploadDocumentAsync(Logger, Id.Value, fileStream, p.CancellationToken, (_, x) => p.Progress = x
                                / 100f).ConfigureAwait(false);
                        })
                    }
                };
                // Shows the progress dialog and runs the upload step inside it.
                await page.ShowAndExecuteAsync(dialogService);
            }
        }

        private async Task ExecuteSelectFileCommand()
        {
            var file = await global::Xamarin.Essentials.FilePicker.PickAsync();
            if(file != null)
            {
                var fileSize = await file.GetSizeAsync();
                // The limit is the setting times 1024; for example, 2048 allows up to 2,097,152.
                if (fileSize > masterDataSettingsService.MasterDataSettings.MaxDocumentSize * 1024)
                {

                    await Task.Delay(100);
                    ShowDialog(TextResources.FileTooBig);
                    return;
                }

                // Size is stored after integer division by 1024, so 1,500 becomes 1 and anything
                // below 1,024 becomes 0.
                Size =  fileSize / 1024;
                Filename = file.FileName;

                // The name takes the file name only while it is still empty, so a name the user
                // typed is kept.
                if (string.IsNullOrEmpty(Name))
                {
                    Name = Filename;
                }
                this.file = file;
            }
        }

        private async Task ExecuteCaptureImageCommand()
        {
            // Same size check and bookkeeping as file selection, but for a camera photo; a
            // cancelled capture returns null and changes nothing.
            var file = await global::Xamarin.Essentials.MediaPicker.CapturePhotoAsync();
            if (file != null)
            {
                var fileSize = await file.GetSizeAsync();
                if (fileSize > masterDataSettingsService.MasterDataSettings.MaxDocumentSize * 1024)
                {
                    await Task.Delay(100);
                    ShowDialog(TextResources.FileTooBig);
                    return;
                }

                Size =  fileSize / 1024;;
                Filename = file.FileName;

                if (string.IsNullOrEmpty(Name))
                {
                    Name = Filename;
                }
                this.file = file;
            }
        }
    }
}
