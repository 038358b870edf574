/*
 * Loads schemas asynchronously, reporting the result as an ErrorCode, and returns the schema for a
 * command name, typed as a PublicApiSchema subtype chosen by the caller.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IAcmpSchemaService
	{
		Task<ErrorCode> LoadAsync(CancellationToken cancellationToken = default);
		T GetSchema<T>(string commandName) where T : PublicApiSchema;
	}
}
