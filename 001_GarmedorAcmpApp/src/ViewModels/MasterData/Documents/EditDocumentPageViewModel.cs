/*
 * Edits a document's metadata through properties that write straight into the loaded Item and
 * raise a change notification only when the value differs. The type list starts with a placeholder
 * entry that stands for "no type". OnItemChanged puts that placeholder in place of a null type and
 * copies the tags and category flags into editable collections. BeforeSave reverses this: the
 * placeholder becomes null again, and the collections are written back to the item. Tags are added
 * through a text prompt and removed by value.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Garmedor.Utility.Extensions.Object;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Documents
{
    public class EditDocumentPageViewModel : NewItemPageViewModel<Document, Document, SelectContexts, DeleteContexts, ScanContexts>
    {
        /// <summary>
        /// Recognised by reference, not by Id: OnItemChanged and BeforeSave both compare against
        /// this very instance.
        /// </summary>
        private readonly DocumentType nullDocumentType = new()
        {
            Id = Guid.Empty,
            Caption_de = "Kein Dokumententyp ausgewählt",
            Caption_en = "No Document type selected"
        };

        public EditDocumentPageViewModel(INavigationService navigationService, DetailsViewModelOptions<Document, Document> options, IEventAggregator eventAggregator, IAcmpSettingsProvider acmpSettings, IBasePropertyValidator propertyValidator, IPermissions permissionService, IAcmpSchemaService acmpSchemaService, IMasterDataSettingsService masterDataSettingsService) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            // Removes the first equal tag; nothing happens when the tag is not present.
            RemoveTagCommand = new DelegateCommand<string>((tag) => Tags.Remove(tag));
            AddTagCommand = new DelegateCommand(async () =>
            {
                var result = await UserDialogs.PromptAsync(TextResources.AddTag, null, TextResources.OK, TextResources.Cancel, "Tag");
                if (result.Ok)
                {
                    // Duplicates are rejected case-insensitively, so "Pump" is not added when
                    // "pump" already exists; new tags go to the top of the list.
                    if (Tags.Any(t => t.Equals(result.Text, StringComparison.OrdinalIgnoreCase)))
                        return;
                    Tags.Insert(0, result.Text);
                }
            });
            // The placeholder comes first, ahead of all configured document types.
            DocumentTypes = nullDocumentType.Yield().Concat(masterDataSettingsService.MasterDataSettings.DocumentTypes).ToList();
            Tags = new ObservableCollection<string>();
        }


        /// <summary>
        /// The setters require a loaded Item: the comparison tolerates null, but the assignment
        /// does not.
        /// </summary>
        public string Name { get => Item?.Name; set { if (Item?.Name != value) { Item.Name = value; RaisePropertyChanged(); } } }
        public string Filename { get => Item?.Filename; set { if (Item?.Filename != value) { Item.Filename = value; RaisePropertyChanged(); } } }
        public string Link { get => Item?.Link; set { if (Item?.Link != value) { Item.Link = value; RaisePropertyChanged(); } } }
        /// <summary>
        /// Reads 0 with no Item, and the setter then ignores the value.
        /// </summary>
        public long Size { get => Item?.Size ?? 0; set { if (Item != null && Item.Size != value) { Item.Size = value; RaisePropertyChanged(); } } }
        public IEnumerable<DocumentType> DocumentTypes { get; }
        public DocumentType DocumentType { get => Item?.DocumentType; set { if (Item?.DocumentType != value) { Item.DocumentType = value; RaisePropertyChanged(); } } }
        public string FileLocation { get => Item?.FileLocation; set { if (Item?.FileLocation != value) { Item.FileLocation = value; RaisePropertyChanged(); } } }
        public string Version { get => Item?.Version; set { if (Item?.Version != value) { Item.Version = value; RaisePropertyChanged(); } } }
        public string Description { get => Item?.Description; set { if (Item?.Description != value) { Item.Description = value; RaisePropertyChanged(); } } }
        public IEnumerable<DocumentCategoryValue> CategoryTags { get; set; }
        public ObservableCollection<string> Tags { get; }

        /// <summary>
        /// A new instance is created on each read.
        /// </summary>
        protected override SelectContexts InternalSelectContext => new();
        protected override DeleteContexts InternalDeleteContext => new();
        protected override ScanContexts InternalScanContext => new();

        public ICommand AddTagCommand { get; }
        public ICommand RemoveTagCommand { get; }

        public bool IsLink => Item?.DocumentSource == DocumentSource.HyperLink;

        protected override void OnItemChanged()
        {
            base.OnItemChanged();

            if (Item != null)
            {
                // A missing type is shown as the placeholder, so the picker always has a
                // selection.
                if (Item.DocumentType == null)
                    Item.DocumentType = nullDocumentType;
                // Cleared before refilling so the collection reflects only the current item; a
                // null Tags list leaves it empty.
                Tags.Clear();
                Item.Tags?.ForEach(Tags.Add);
                // One entry per DocumentCategory value, checked when the item's CategoryTags
                // contains it; a null CategoryTags leaves every entry unchecked.
                CategoryTags = EnumHelper.GetValues<DocumentCategory>().Select(c => new DocumentCategoryValue(c, Item?.CategoryTags?.Contains(c) == true)).ToList();
                RaisePropertyChanged(nameof(CategoryTags));
            }
        }

        protected override Task<bool> BeforeSave()
        {
            // The placeholder is turned back into null so that the empty-Guid entry is never
            // saved.
            if (Item.DocumentType == nullDocumentType)
                Item.DocumentType = null;
            // The edited collections replace the item's lists outright, and only ticked categories
            // are kept; for example, entries A true and B false save as [A]. CategoryTags must
            // have been built by OnItemChanged.
            Item.Tags = Tags.ToList();
            Item.CategoryTags = CategoryTags.Where(v => v.Value).Select(v => v.Category).ToList();
            return base.BeforeSave();
        }

        protected override Task OnEdit()
        {
            Title = TextResources.EditDocument;
            return base.OnEdit();
        }
        protected override void AddToDashboard()
        {
        }

        /// <summary>
        /// Pairs a category with a bindable check state; SetProperty raises a notification only on
        /// an actual change.
        /// </summary>
        public class DocumentCategoryValue : BindableBase
        {
            private bool value;

            public DocumentCategory Category { get; }
            public bool Value { get => value; set => SetProperty(ref this.value, value); }
            public DocumentCategoryValue(DocumentCategory category, bool value)
            {
                this.Category = category;
                this.Value = value;
            }
        }
    }
}
