/*
 * Backs the details page for one asset type. The base class loads Item, and OnDetailsLoaded then
 * turns the type's basic and custom field settings into display rows with captions and
 * culture-formatted default values. Assets of the type are listed by a list view model whose
 * criteria lambda reads Id when the list searches, not at construction. Sub-item taps, adding an
 * asset and the two field-list commands all leave the page by navigation, passing the current
 * Item, a tapped item's Id or the prepared field lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.MasterData.Handlers;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
	public class AssetTypeDetailsPageViewModel
		: DetailsViewModel<AssetTypeInfo, AssetType>
	{
		/// <summary>
		/// Supplies the custom field definitions that OnDetailsLoaded matches to each field setting
		/// by FieldId.
		/// </summary>
		private readonly IAssetCustomFieldService customFieldService;

		public ICommand RefreshCommand { get; }
		public ICommand AddAssetCommand { get; }
		public ICommand ShowOrdinatedBasicFieldsCommand { get; }
		public ICommand ShowOrdinatedCustomFieldsCommand { get; }

		public AssetsListViewModelBase AssetsList { get; }
		public MasterDataWithSubItemsHandler<AssetTypeInfo, AssetType> SubItemsHandler { get; set; }

		private AssetTypeInfo selectedItem;
		public AssetTypeInfo SelectedItem
		{
			get => selectedItem;
			set => SetProperty(ref selectedItem, value);
		}

		/// <summary>
		/// Both lists are filled in OnDetailsLoaded; the setters don't notify, so property changes
		/// are raised there by hand.
		/// </summary>
		public List<AssetTypeOrdinatedFieldInfo> TypeCustomFields { get; set; }
		public List<AssetTypeOrdinatedFieldInfo> TypeBasicFields { get; set; }

		public AssetTypeDetailsPageViewModel(
			INavigationService navigationService,
			HierarchicalMasterDataDetailsViewModelOptions<AssetTypeInfo, AssetType> options,
			IDialogService dialogService,
			ISortManager<AssetTypeInfo> sortManager,
			ISortMethodService sortMethodService,
			IAssetCustomFieldService customFieldService,
			AssetsListViewModelFactory assetsListViewModelFactory)
			: base(navigationService, options)
		{
			this.customFieldService = customFieldService;

			// The criteria come from a lambda, so the AssetTypeId filter uses whatever Id holds
			// when the list queries.
			AssetsList = assetsListViewModelFactory.Create(
				() => new AssetSearchCriteria { AssetTypeId = Id },
				ActivityState);

			AddAssetCommand = new DelegateCommand(HandleAddAssetCommand)
				.ObservesCanExecute(() => ActivityState.IsIdle);

			// The handler gets Item through a delegate for the same reason; a tapped sub-item
			// opens another AssetTypeDetails page.
			SubItemsHandler = new MasterDataWithSubItemsHandler<AssetTypeInfo, AssetType>(
				() => Item,
				ActivityState,
				Logger,
				UserDialogs,
				DataStoreProvider,
				Device,
				dialogService,
				sortManager,
				sortMethodService,
				async item => await ExecuteSubItemTappedCommandAsync(item));

			// Both commands open the same page, and ItemKind tells it which of the two lists it
			// receives.
			ShowOrdinatedBasicFieldsCommand = new DelegateCommand(async () => await NavigateAsync("AssetTypeOrdinatedFields", ("Items", TypeBasicFields), ("ItemKind", "BasicFields")));
			ShowOrdinatedCustomFieldsCommand = new DelegateCommand(async () => await NavigateAsync("AssetTypeOrdinatedFields", ("Items", TypeCustomFields), ("ItemKind", "CustomField")));
		}

		private async void HandleAddAssetCommand()
		{
			// Without the add right for Asset only a dialog is shown and nothing is opened.
			if (!RightGuard.Check(Data.Constants.RightIds.AddRights[typeof(Asset)]))
			{
				ShowDialog(TextResources.NoRight);
				return;
			}

			await NavigateAsync("NewAsset", ("FromType", Item));
		}

		protected async Task ExecuteSubItemTappedCommandAsync(AssetTypeInfo item)
		{
			using (Logger.TrackMethod())
			{
				// A null tap does nothing beyond the method tracking.
				if (item is not null)
				{
					Logger.LogObject(item, "Tapped Item");
					await NavigateAsync("AssetTypeDetails", ("Id", item.Id));
				}
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// Coming back with an "Added" id sends the user on to AssetDetails for that id; the
			// navigation task is not awaited.
			if (parameters.ContainsKey("Added"))
			{
				parameters.TryGetValue("Added", out Guid id);
				NavigationService.NavigateAsync("AssetDetails", new NavigationParameters { { "Id", id } });
			}
		}

		protected override Task OnDetailsLoaded()
		{
			// Each basic setting is matched to BasicFields.AllFields by FieldId, and First throws
			// if no field matches. Defaults that parse as a date are reformatted for the current
			// UI culture; any other default passes through unchanged.
			TypeBasicFields = Item.BasicFields.Select(b =>
			{
				var field = BasicFields.AllFields.First(x => x.Id == b.FieldId);

				if (DateTime.TryParse(b.DefaultValue, out var parsedDate))
				{
					return new AssetTypeOrdinatedFieldInfo
					{
						Caption = field.Caption,
						IsMandatory = b.IsMandatory,
						DefaultValue = parsedDate.ToString(CultureInfo.CurrentUICulture.DateTimeFormat)
					};
				}
				else
				{
					return new AssetTypeOrdinatedFieldInfo
					{
						Caption = field.Caption,
						IsMandatory = b.IsMandatory,
						DefaultValue = b.DefaultValue
					};
				}
			}).ToList();
			TypeCustomFields = Item.CustomFields.Select(b =>
			{
				var customField = customFieldService.CustomFields.First(x => x.Id == b.FieldId);
				// Only a German UI culture gets Caption_de; every other language shows Caption_en.
				var caption = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? customField.Caption_de : customField.Caption_en;
				return ParseCustomField(customField, b, caption);
			}).ToList();

			RaisePropertyChanged(nameof(TypeBasicFields));
			RaisePropertyChanged(nameof(TypeCustomFields));

			return base.OnDetailsLoaded();
		}

		/// <summary>
		/// Picks the display format by input method, tried in this order: IPv4, Memory, Currency,
		/// then any value that parses as a date, else the raw default.
		/// </summary>
		private AssetTypeOrdinatedFieldInfo ParseCustomField(CustomField field, AssetFieldSetting settings, string caption)
		{
			if (field.InputMethod == InputMethod.IpV4)
			{
				var value = string.Empty;
				if (settings.DefaultValue?.Length == 12)
				{
					var ipByteArray = new int[4];
					for (var j = 0; j < 4; j++)
					{
						var octet = settings.DefaultValue.Substring(j * 3, 3);
						ipByteArray[j] = int.Parse(octet);
					}

					value = ipByteArray[0] + "." + ipByteArray[1] + "." + ipByteArray[2] + "." + ipByteArray[3];
				}

				return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = value };
			}

			// A Memory value that doesn't parse as a long falls through to the date and raw checks
			// below.
			if (field.InputMethod == InputMethod.Memory &&
				long.TryParse(settings.DefaultValue, out var longValue))
				return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = ByteHelper.GetSizeWithSuffix(longValue, 2, CultureInfo.CurrentUICulture) };

			// The stored value is parsed with English rules and shown in the UI culture's "N"
			// format with € appended; with German as the UI culture, "1234.5" becomes "1.234,50€".
			if (field.InputMethod == InputMethod.Currency &&
				decimal.TryParse(settings.DefaultValue, NumberStyles.Currency, new CultureInfo("EN"), out var decimalValue))
				return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = $"{decimalValue.ToString("N", CultureInfo.CurrentUICulture)}€" };

			// This check runs for every remaining input method, so text of any other method that
			// parses as a date is shown as a short date.
			if (DateTime.TryParse(settings.DefaultValue, out var parsedDate))
			{
				if (field.InputMethod == InputMethod.Date)
					return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = parsedDate.ToString(CultureInfo.CurrentUICulture.DateTimeFormat) };
				if (field.InputMethod == InputMethod.Time)
					return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = parsedDate.ToLongTimeString() };
				return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = parsedDate.ToString(CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern) };
			}

			return new AssetTypeOrdinatedFieldInfo { Caption = caption, IsMandatory = settings.IsMandatory, DefaultValue = settings.DefaultValue };
		}
	}
}
