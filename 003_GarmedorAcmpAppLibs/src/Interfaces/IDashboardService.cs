/*
 * Keeps an observable list of recently used items, which can be added to, removed by id and type,
 * and saved for a server, user and credential type.
 */
using System;
using System.Collections.ObjectModel;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IDashboardService
	{
		ObservableCollection<AcmpData> LastUsedItems { get; set; }

		void AddLastUsedItem(AcmpData item);
		void RemoveItem(Guid id, Type type);

		void SaveDashboardToLastUser(string acmpServer, string username, CredentialType credetialType);
	}
}
