/*
 * Answers whether an action directory, given by its Guid, passes the visibility check.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IVisibilityGuard
	{
		bool Check(Guid actionDirectoryId);
	}
}
