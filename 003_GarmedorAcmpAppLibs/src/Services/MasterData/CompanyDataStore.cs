/*
 * Reads, saves and deletes companies through IAcmpService, choosing message versions at run time.
 * The list of CompanyInfo summaries goes through a cache built once in the constructor. The detail
 * caches are built lazily on the first GetItem call, for whichever version the command version
 * service reports. GetItem and SaveItems both use version 2 messages only when the service reports
 * version 2 of the GetCompany command, and fall back to version 1 otherwise. Saves and deletes put
 * all given items into one batch request and leave the sending to the service.
 */
#region Using-Directives

using System;
using System.Threading.Tasks;
using System.Linq;

using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Logging;

#endregion

namespace Garmedor.Acmp.App.Libs.Services.MasterData
{
	public class CompanyDataStore :
		IDataStore,
		IItemsDataStore<CompanyInfo>,
		IItemDataStore<Company>,
		ISaveableDataStore<Company>,
		IDeleteableDataStore<CompanyInfo>

	{
		readonly IAcmpService acmpService;
		readonly ILogger logger;
		readonly ICommandVersionService commandVersionService;
		readonly IDataStoreCacheFactory dataStoreCacheFactory;
		/// <summary>
		/// List cache built in the constructor; its converter casts each entry of the response's
		/// Companies to CompanyInfo, without filtering any out.
		/// </summary>
		readonly IDataStoreListCacheService<TGetCompanyListResponse_V1, System.Collections.Generic.IEnumerable<CompanyInfo>> listCache;

		/// <summary>
		/// Stays null until GetItem first runs while version 2 of GetCompany is reported, and is
		/// then reused on later calls.
		/// </summary>
		IDataStoreCacheService<TGetCompanyResponse_V2, Company> detailCache;
		/// <summary>
		/// Version 1 counterpart of detailCache, created on first use only when version 2 of
		/// GetCompany is not reported.
		/// </summary>
		IDataStoreCacheService<TGetCompanyResponse_V1, Company> detailCacheDeprecated;

		public CompanyDataStore(
						 IAcmpService acmpService,
						 ILogger logger,
						 ICommandVersionService commandVersionService,
						 IDataStoreCacheFactory dataStoreCacheFactory
						)
		{
			this.acmpService = acmpService;
			this.logger = logger;
			this.commandVersionService = commandVersionService;
			this.dataStoreCacheFactory = dataStoreCacheFactory;
			this.logger = logger;
			this.commandVersionService = commandVersionService;
			this.dataStoreCacheFactory = dataStoreCacheFactory;

			listCache = this.dataStoreCacheFactory.Create<TGetCompanyListResponse_V1, CompanyInfo>
			(
				response => Task.FromResult<System.Collections.Generic.IEnumerable<CompanyInfo>>(response.Companies.Select(x => (CompanyInfo)x))
			);
		}

		/// <summary>
		/// All ids go into one delete request, and each item is logged as it is added; an empty
		/// call still sends a request with no ids.
		/// </summary>
		public async Task<ErrorCode> DeleteItems(params CompanyInfo[] items)
		{
			using (logger.TrackMethod( nameof(DeleteItems)))
			{
				var request = new TDeleteCompanyListRequest_V1();

				foreach (var m in items)
				{

					logger.LogObject(m);
					request.CompanyIds.Add(m.Id);
				}

				return await acmpService.DeleteItemsAsync<TDeleteCompanyListResponse_V1, CompanyInfo>(request, items, logger).ConfigureAwait(false);
			}

		}

		public async Task<(ErrorCode, Company)> GetItem(Guid id)
		{
			if (!commandVersionService.ContainsCommands((AcmpCommands.GetCompany, 2)))
			{
				if (detailCacheDeprecated == null)
				{
					detailCacheDeprecated = dataStoreCacheFactory.Create<TGetCompanyResponse_V1, Company>
					(
						response => Task.FromResult((Company)response.Company)
					);
				}
				return await detailCacheDeprecated.GetCachedResult(new TGetCompanyRequest_V1 { Id = id }, id).ConfigureAwait(false);
			}

			if (detailCache == null)
			{
				detailCache = dataStoreCacheFactory.Create<TGetCompanyResponse_V2, Company>
				(
					response => Task.FromResult((Company)response.Company)
				);
			}
			return await detailCache.GetCachedResult(new TGetCompanyRequest_V2 { Id = id }, id).ConfigureAwait(false);
		}

		public async Task<(ErrorCode, System.Collections.Generic.IEnumerable<CompanyInfo>)> GetItems()
		{
			return await listCache.GetCachedResult(new TGetCompanyListRequest_V1()).ConfigureAwait(false);
		}

		public async Task<ErrorCode> SaveItems(params Company[] items)
		{
			using (logger.TrackMethod( nameof(SaveItems)))
			{
				// The save message version is chosen by the same GetCompany version 2 check that
				// GetItem uses, not by a check on a save command.
				if (!commandVersionService.ContainsCommands((AcmpCommands.GetCompany, 2)))
				{
					var request = new TSaveCompanyListRequest_V1();

					foreach (var m in items)
					{

						logger.LogObject(m);
						request.CompanyList.Add(m);
					}
					return await acmpService.SaveItemsAsync<TSaveCompanyListResponse_V1, Company>(request, items, logger).ConfigureAwait(false);
				}

				var requestv2 = new TSaveCompaniesRequest_V2();
				foreach (var m in items)
				{
					logger.LogObject(m);
					requestv2.Companies.Add(m);
				}
				return await acmpService.SaveItemsAsync<TSaveCompaniesResponse_V2, Company>(requestv2, items, logger).ConfigureAwait(false);
			}

		}

	}
}
