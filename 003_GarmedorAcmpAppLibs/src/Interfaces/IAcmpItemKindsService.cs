/*
 * Maps an item-kind name to its Guid identifier.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IAcmpItemKindsService
	{
		Guid GetIdentifier(string name);
	}
}
