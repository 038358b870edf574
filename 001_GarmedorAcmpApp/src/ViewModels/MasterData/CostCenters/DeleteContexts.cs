/*
 * Holds the clear action for a cost center's parent link: invoking it sets both the parent id and
 * the parent name to null.
 */
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.ViewModels.Contexts;

namespace Garmedor.Acmp.App.ViewModels.MasterData.CostCenters
{

	public class DeleteContexts
	{

		public DeleteContext ParentCostCenter { get; }

		public DeleteContexts(CostCenter costCenter)
		{
			ParentCostCenter = new DeleteContext(() =>
			{
				costCenter.ParentId = null;
				costCenter.ParentName = null;
			});
		}

	}

}
