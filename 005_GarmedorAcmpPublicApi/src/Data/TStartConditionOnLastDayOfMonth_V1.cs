/*
 * Start condition subtype with no members of its own; its type alone selects it.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public class TStartConditionOnLastDayOfMonth_V1 : TStartCondition_V1
	{
	}
}
