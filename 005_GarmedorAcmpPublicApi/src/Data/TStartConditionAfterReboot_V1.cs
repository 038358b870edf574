namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers after a client reboot.
	/// </summary>
	public class TStartConditionAfterReboot_V1 : TStartCondition_V1
	{
	}
}
