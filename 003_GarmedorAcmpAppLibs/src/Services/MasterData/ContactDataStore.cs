/*
 * Reads, saves and deletes contacts through IAcmpService, picking message versions on each call
 * from the command version service. The contact list is cached through a converter, set up in the
 * constructor, that drops contacts flagged for deletion. GetItem uses version 2 messages when
 * GetContact version 2 is reported and version 1 otherwise, creating each detail cache when it is
 * first needed. SaveItems uses version 3 when SaveContacts version 3 is reported and version 2
 * otherwise.
 */
#region Using-Directives

using System;
using System.Threading.Tasks;
using System.Linq;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Logging;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Interfaces;

#endregion

namespace Garmedor.Acmp.App.Libs.Services.MasterData
{
	public class ContactDataStore :
		IDataStore,
		IItemsDataStore<ContactInfo>,
		IItemDataStore<Contact>,
		ISaveableDataStore<Contact>,
		IDeleteableDataStore<ContactInfo>

	{
		readonly IAcmpService acmpService;
		readonly ILogger logger;
		readonly IDataStoreListCacheService<TGetContactListResponse_V1, System.Collections.Generic.IEnumerable<ContactInfo>> listCache;
		readonly ICommandVersionService commandVersionService;
		readonly IDataStoreCacheFactory dataStoreCacheFactory;

		/// <summary>
		/// Both detail caches start null and are created by GetItem for whichever version it picks;
		/// both can exist if the reported support differs between calls.
		/// </summary>
		IDataStoreCacheService<TGetContactResponse_V2, Contact> detailCache;
		IDataStoreCacheService<TGetContactResponse_V1, Contact> detailCacheDeprecated;

		public ContactDataStore(IAcmpService acmpService,
			  ILogger logger,
				 IDataStoreCacheFactory dataStoreCacheFactory,
				 ICommandVersionService commandVersionService
				)
		{
			this.acmpService = acmpService;
			this.logger = logger;

			// Keeps only contacts whose HasDeleteFlag is not true, so both null and false pass;
			// when Contacts is null the converter yields null rather than an empty sequence.
			listCache = dataStoreCacheFactory.Create<TGetContactListResponse_V1, ContactInfo>
			(
				response => Task.FromResult(response.Contacts?.Where(x => x.HasDeleteFlag != true)?.Select(x => (ContactInfo)x))
			);
			this.dataStoreCacheFactory = dataStoreCacheFactory;
			this.commandVersionService = commandVersionService;
		}

		/// <summary>
		/// Collects every item's Id into one TDeleteContactsRequest_V1 and logs each item; the
		/// items are also passed to the service call alongside the request.
		/// </summary>
		public async Task<ErrorCode> DeleteItems(params ContactInfo[] items)
		{
			using (logger.TrackMethod( nameof(DeleteItems)))
			{
				var request = new TDeleteContactsRequest_V1();

				foreach (var m in items)
				{
					logger.LogObject(m);
					request.ContactIds.Add(m.Id);
				}
				return await acmpService.
					DeleteItemsAsync<TDeleteContactsResponse_V1, ContactInfo>(request, items, logger)
					.ConfigureAwait(false);
			}
		}

		public async Task<(ErrorCode, Contact)> GetItem(Guid id)
		{
			if (commandVersionService.ContainsCommands((AcmpCommands.GetContact, 2)))
			{
				if (detailCache == null)
				{
					detailCache = dataStoreCacheFactory.Create<TGetContactResponse_V2, Contact>
					(
						response => Task.FromResult((Contact)response.Contact)
					);
				}
				return await detailCache.GetCachedResult(new TGetContactRequest_V2 {Id = id }, id).ConfigureAwait(false);
			}

			if (detailCacheDeprecated == null)
			{
				detailCacheDeprecated = dataStoreCacheFactory.Create<TGetContactResponse_V1, Contact>
				(
					response => Task.FromResult((Contact)response.Contact)
				);
			}
			return await detailCacheDeprecated.GetCachedResult(new TGetContactRequest_V1 { Id = id }, id).ConfigureAwait(false);
		}

		public async Task<(ErrorCode, System.Collections.Generic.IEnumerable<ContactInfo>)> GetItems()
		{
			return await listCache.GetCachedResult(new TGetContactListRequest_V1()).ConfigureAwait(false);
		}

		public async Task<ErrorCode> SaveItems(params Contact[] items)
		{
			using (logger.TrackMethod( nameof(SaveItems)))
			{
				// The version 3 and version 2 requests are filled the same way, one Contacts entry
				// per item; only the message types differ.
				if (commandVersionService.ContainsCommands((AcmpCommands.SaveContacts, 3)))
				{
					var request = new TSaveContactsRequest_V3();

					foreach (var m in items)
					{
						logger.LogObject(m);
						request.Contacts.Add(m);
					}

					return await acmpService.SaveItemsAsync<TSaveContactsResponse_V3, Contact>(request, items, logger)
						.ConfigureAwait(false);
				}
				var request2 = new TSaveContactsRequest_V2();
				foreach (var m in items)
				{
					logger.LogObject(m);
					request2.Contacts.Add(m);
				}
				return await acmpService.SaveItemsAsync<TSaveContactsResponse_V2, Contact>(request2, items, logger)
					.ConfigureAwait(false);
			}
		}

	}
}
