/*
 * Keeps cache validity per item kind: callers register an action for a kind, Update records a new
 * data version Guid for a kind, and Validate returns an ErrorCode.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ICacheListService
	{
		void Register(Guid acmpItemKind, Action onInvalid);
		Task<ErrorCode> Validate();
		void Update(Guid acmpItemKind, Guid newDataVersion);
	}
}
