/*
 * Answers whether a right, given by its Guid, passes the check.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IRightGuard
	{
		bool Check(Guid rightId);
	}
}
