/*
 * Job action subtype with no members of its own; only its type distinguishes it.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public class TScannerJobAction_V1 : TJobAction_V1
    {
	}
}
