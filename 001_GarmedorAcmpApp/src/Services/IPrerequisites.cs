/*
 * Ensures prerequisites asynchronously, then builds an ExtendedInformation model from the returned
 * PrerequisiteResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Models;

namespace Garmedor.Acmp.App.Services
{
    public interface IPrerequisites
    {
        Task<PrerequisiteResult> EnsureAsync(CancellationToken cancellationToken = default);
        ExtendedInformation BuildMissingInformationModel(PrerequisiteResult result);
    }
}
