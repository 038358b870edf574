/*
 * Holds four clear actions, for a contact's location, department, cost center and company links.
 * When invoked, each action sets the matching name to an empty string and its id to null on the
 * contact passed to the constructor.
 */
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
	public class DeleteContexts
	{
		public DeleteContext Location
			{ get; }

		public DeleteContext Department
			{ get; }

		public DeleteContext CostCenter
			{ get; }

		public DeleteContext Company
			{ get; }


		public DeleteContexts(Contact contact)
		{
			Location	= new DeleteContext(() =>
				{
					contact.LocationName = string.Empty;
					contact.LocationId	 = null;
				});

			Department	= new DeleteContext(() =>
				{
					contact.DepartmentName	= string.Empty;
					contact.DepartmentId	= null;
				});

			CostCenter	= new DeleteContext(() =>
				{
					contact.CostCenterName	= string.Empty;
					contact.CostCenterId	= null;
				});

			Company		= new DeleteContext(() =>
				{
					contact.CompanyName	= string.Empty;
					contact.CompanyId	= null;
				});
		}
	}
}
