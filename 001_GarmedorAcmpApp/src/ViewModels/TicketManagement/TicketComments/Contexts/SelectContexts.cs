/*
 * Builds three contact pickers for the To, CC and BCC fields of one ticket comment, all sharing
 * that comment object. Each SelectContext gets the comment, the "SelectRecipient" target and a
 * callback. The callback loads every selected contact from the contact data store and appends its
 * e-mail plus "; " to the matching field. A null selection, an address already in the field, or a
 * failed load raises an alert, and a failed load is also logged.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Acr.UserDialogs;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments.Contexts {
	public class SelectContexts {
		public SelectContext ToContact { get; set; }
		public SelectContext CCContact { get; set; }
		public SelectContext BCCContact { get; set; }

		public SelectContexts( TicketComment comment, IDataStoreProvider dataStoreProvider, ILogger logger, IUserDialogs userDialogs )
		{
			// The To callback returns early on null data, after the alert, because there is no
			// selection to process.
			ToContact  = new SelectContext ( comment, "SelectRecipient", async ( data ) => {
				if ( data == null ) {
					Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.Error_SelectContact ) );
					return;
				}

				foreach ( var d in data ) {
					// Because of ConfigureAwait(false), the rest of the loop may run off the UI
					// thread, so every alert is posted through Device.BeginInvokeOnMainThread.
					var get  = await dataStoreProvider.GetDataStore<ContactInfo, IItemDataStore<Data.Contact>> ()
					                    .GetItem ( d.Id ).ConfigureAwait ( false );

					// The first tuple element holds the load status; only on success is item read
					// for its Email.
					if ( get.Item1.IsSuccessful ) {
						if ( ! EMailExistsInString ( comment.PublicRecipient, get.item.Email ) )
						{				
							// Worked example: an empty field plus "a@b" gives "a@b; ", and then
							// adding "c@d" gives "a@b; c@d; ".
							comment.PublicRecipient += $"{get.item.Email}; ";
						}
						else {
							Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.MailAlreadyInList ) );
						}
					}
					else {
						Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.Error_SelectContact ) );
						// The log records the localized status text and its raw Value.
						logger.LogError ( $"Error occured by selecting Contact: {get.Item1.ToLocalizedString ()}({get.Item1.Value})" );
					}
				}
			} );

			// Same flow as the To callback, but it checks and appends to PublicCC.
			CCContact  = new SelectContext ( comment, "SelectRecipient", async ( data ) => {
				if ( data == null ) {
					Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.Error_SelectContact ) );
					return;
				}

				foreach ( var d in data ) {
					var get  = await dataStoreProvider.GetDataStore<ContactInfo, IItemDataStore<Data.Contact>> ()
					                    .GetItem ( d.Id ).ConfigureAwait ( false );

					if ( get.Item1.IsSuccessful ) {
						if ( ! EMailExistsInString ( comment.PublicCC, get.item.Email ) )
						{				
							comment.PublicCC += $"{get.item.Email}; ";
						}
						else {
							Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.MailAlreadyInList ) );
						}
					}
					else {
						Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.Error_SelectContact ) );
						logger.LogError ( $"Error occured by selecting Contact: {get.Item1.ToLocalizedString ()}({get.Item1.Value})" );
					}
				}
			} );

			// Same flow again, for PublicBCC.
			BCCContact  = new SelectContext ( comment, "SelectRecipient", async ( data ) => {
				if ( data == null ) {
					Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.Error_SelectContact ) );
					return;
				}

				foreach ( var d in data ) {
					var get  = await dataStoreProvider.GetDataStore<ContactInfo, IItemDataStore<Data.Contact>> ()
					                    .GetItem ( d.Id ).ConfigureAwait ( false );

					if ( get.Item1.IsSuccessful ) {
						if ( ! EMailExistsInString ( comment.PublicBCC, get.item.Email ) )
						{				
							comment.PublicBCC += $"{get.item.Email}; ";
						}
						else {
							Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.MailAlreadyInList ) );
						}
					}

					else {
						Device.BeginInvokeOnMainThread ( async () => await userDialogs.AlertAsync ( TextResources.Error_SelectContact ) );
						logger.LogError ( $"Error occured by selecting Contact: {get.Item1.ToLocalizedString ()}({get.Item1.Value})" );
					}
				}
			} );
		}

		/// <summary>
		/// Splits the list on ';', trims each part and compares it exactly, so case matters, with
		/// newMail; a null or empty list returns false. Example: "a@b; c@d; " splits into "a@b", "
		/// c@d" and " ", and the trimmed " c@d" matches "c@d".
		/// </summary>
		private bool EMailExistsInString ( string mails, string newMail )
		{
			if ( ! string.IsNullOrEmpty ( mails ) ) {
				foreach ( var mail in mails.Split ( ';' ) ) {
					if ( mail.Trim () == newMail ) {
						return true;
					}
				}
			}

			return false;
		} 
	}
}
