/*
 * Backs a page that creates or edits a ticket cost, keeping amount and unit price as editable text
 * alongside the TicketCost item. OnNavigatedTo must run first, because it sets Item, either from
 * an "Item" parameter for editing or as a new TicketCost for the ticket given by "Id". The amount
 * text is parsed on every change, while the unit price is parsed only when its field loses focus
 * and again just before saving. Saving validates both texts through the registered validator
 * rules, stores the item, and navigates back with a "Refresh" parameter.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
	public class NewTicketCostPageViewModel : BaseViewModel, IDataErrorInfo
	{
		private readonly IBasePropertyValidator propertyValidator;
		private string unitPriceString;
		private string amountString;

		public ICommand SaveCommand { get; }
		public ICommand FocusChangedCommand { get; }

		public TicketCost Item { get; private set; }

		public string AmountString
		{
			get
			{
				return amountString;
			}
			set
			{
				if (amountString != value)
				{
					// Dots and commas are stripped before parsing, so "1.000" or "1,000" becomes
					// "1000" and sets Amount to 1000; the stored text is the stripped form, which
					// is also what the validator checks.
					amountString = value.Replace(".", string.Empty).Replace(",", string.Empty);
					if (int.TryParse(amountString, out int result))
					{
						Item.Amount = result;
					}
					RaisePropertyChanged(nameof(AmountString));
					RaisePropertyChanged(nameof(Sum));
				}
			}
		}
		
		public string UnitPriceString
		{
			get 
			{
				return unitPriceString;
			}
			set
			{
				if (unitPriceString != value)
				{
					unitPriceString = value;
					RaisePropertyChanged(nameof(UnitPriceString));
				}
			}
		}

		public double Sum => Item?.Sum ?? 0;
		
		public string Error
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Data binding asks this indexer for each property, and it returns the message from the
		/// validator rule registered under that name.
		/// </summary>
		string IDataErrorInfo.this[string columnName]
		{
			get { return propertyValidator.GetErrorMessage(this, columnName); }
		}

		public NewTicketCostPageViewModel(INavigationService navigationService, IBasePropertyValidator propertyValidator, BaseViewModelOptions options) : base(navigationService, options)
		{
			this.propertyValidator = propertyValidator;

			this.propertyValidator.Register(nameof(UnitPriceString), delegate(object value)
			{
				// Accepts only prices strictly between 0 and 1,000,000 in the current UI culture's
				// format, so 0 and 1000000 are both rejected.
				if(value != null && TryParsePrice(value.ToString(), out double result) && result > 0 && result < 1000000)
				{
					return null;
				}
				return TextResources.Error_InvalidValue;
			});

			this.propertyValidator.Register(nameof(AmountString), delegate (object value)
			{
				return value != null && int.TryParse(value.ToString(), out int result) && result > 0 ? null : TextResources.Error_InvalidValue;
			});

			// Receives the field's focus state, and reformats the price only on focus loss so
			// typing is not disturbed.
			FocusChangedCommand = new Command<bool>(delegate(bool focus)
			{
				if (!focus)
				{
					ParseUnitPrice();
				}
			});

			SaveCommand = new DelegateCommand(delegate
			{
				ExecuteSaveCommand();
			});
		}

		private void ParseUnitPrice()
		{
			if(string.IsNullOrEmpty(UnitPriceString))
			{
				return;
			}
			if(TryParsePrice(UnitPriceString, out double price))
			{
				Item.UnitPrice = price;
				// Formatting as N2 shows 12.5 as "12.50" in an English culture. The explicit raise
				// refreshes the view even when the formatted text equals the current text and the
				// setter raises nothing.
				UnitPriceString = price.ToString("N2", CultureInfo.CurrentUICulture);
				RaisePropertyChanged(nameof(UnitPriceString));
				RaisePropertyChanged(nameof(Sum));
			}
		}

		private bool TryParsePrice(string value, out double price)
		{
			// NumberStyles.Number accepts the culture's thousands separator and decimal separator,
			// so "1,234.5" parses to 1234.5 under an English culture.
			return double.TryParse(value, NumberStyles.Number, CultureInfo.CurrentUICulture, out price);
		}

		public async void ExecuteSaveCommand()
		{
			System.IDisposable methodTracking = Logger.TrackMethod();
			try
			{
				// Taps while a save is running are ignored.
				if (!ActivityState.IsBusy)
				{
					if (!propertyValidator.Validate(this))
					{
						ShowDialog(TextResources.NotAllFieldsValid);
					}
					else
					{
						System.IDisposable busyBlock = ActivityState.BusyBlock();
						try
						{
							// Moves the typed price into Item even if the price field never lost
							// focus.
							ParseUnitPrice();
							ErrorCode errorCode = await DataStoreProvider.GetDataStore<TicketCost, ISaveableDataStore<TicketCost>>().SaveItems(Item);
							if (errorCode.IsError)
							{
								ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
								// On failure the page stays open; the finally block still releases
								// the busy state.
								return;
							}
						}
						finally
						{
							if (busyBlock != null)
							{
								busyBlock.Dispose();
							}
						}
						// Runs only after a successful save and after the busy block has been
						// released.
						await NavigationService.GoBackAsync(("Refresh", null));
					}
				}
			}
			finally
			{
				if (methodTracking != null)
				{
					methodTracking.Dispose();
				}
			}
		}


		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// Checks CommandVersionService for SaveTicketCosts at version 1; if it is not
			// available, the user is told and the page navigates back.
			if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketCosts, 1)))
			{
				ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory, null);
				await NavigationService.GoBackAsync();
			}			

			if (parameters.TryGetValue("Item", out TicketCost workItem))
			{
				Title = TextResources.EditTicketCost;
				Item = (TicketCost)workItem.Clone();

				UnitPriceString = Item.UnitPrice.ToString("N2", CultureInfo.CurrentUICulture);
				AmountString = Item.Amount.ToString();
				// A null property name tells listeners that every property changed, including
				// Title and Sum.
				RaisePropertyChanged(null);
			}
			else
			{
				Title = TextResources.NewTicketCost;
				if (parameters.TryGetValue<Guid>("Id", out Guid id))
				{
					Item = new TicketCost();
					Item.TicketId = id;
				}
				else
				{
					throw new InvalidOperationException("Cannot create new working time without ticket id");
				}
			}
		}
	}
}
