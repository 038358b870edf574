/*
 * A loadable provider that exposes the Guids of granted rights and of visible action directories.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IRightsProvider : IProvider
	{
		IList<Guid> GrantedRights { get; }
		IList<Guid> VisibleActionDirectories { get; }
	}
}
