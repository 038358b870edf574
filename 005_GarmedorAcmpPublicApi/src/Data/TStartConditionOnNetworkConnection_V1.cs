/*
 * Start condition whose only setting is one network connection option.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public class TStartConditionOnNetworkConnection_V1 : TStartCondition_V1
	{
		public TNetworkConnectionOption_V1 ConnectionOption { get; set; }
	}
}
