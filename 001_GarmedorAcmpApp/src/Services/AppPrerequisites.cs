/*
 * Runs the app's startup checks against the ACMP service and reports which ones failed. The
 * constructor fixes two ordered arrays of check delegates. The optional array checks command
 * usability and SICS and ACMP file-transfer support. The mandatory array checks mandatory
 * commands, rights and visibility, then loads settings and command schemas. EnsureAsync runs every
 * optional check and collects its errors, then runs the mandatory checks in order, stopping and
 * closing the service at the first failure. BuildMissingInformationModel later turns the optional
 * error codes of that result into a title and a text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Acr.UserDialogs;
using Garmedor.Acmp.Data.Constants;

namespace Garmedor.Acmp.App.Services {
  public class AppPrerequisites : IPrerequisites {
    private readonly IAcmpService acmpService;
    private readonly ILogger logger;
    private readonly IToastService toastService;
    private readonly ICommandVersionService commandVersionService;
    private readonly IRightsProvider rightsProvider;
    private readonly IVisibilityGuard visibilityGuard;
    private readonly IAcmpSettingsProvider acmpSettingsProvider;
    private readonly IUserDialogs userDialogs;
    private readonly IAssetCustomFieldService assetCustomFieldService;
    private readonly ITicketCustomFieldService ticketCustomFieldService;
    private readonly IContactCustomFieldService contactCustomFieldService;
    private readonly Libs.Interfaces.Settings.IAppSettings appSettings;

    /// <summary>
    /// Mandatory checks, run in array order; the first error ends EnsureAsync, so later entries run
    /// only after every earlier one succeeded.
    /// </summary>
    private readonly Func<CancellationToken, Task<ErrorCode>>[] prerequisiteDelegates;
    /// <summary>
    /// Optional checks; each one runs whatever the others return, and their errors are only
    /// collected, never fatal.
    /// </summary>
    private readonly Func<CancellationToken, Task<ErrorCode>>[] optionalPrerequisiteDelegates;

    private readonly IAcmpItemKindsService acmpItemKindsService;
    private readonly IAcmpSchemaService acmpSchemaService;

    public AppPrerequisites(
      IAcmpService acmpService,
      ILogger logger,
      IToastService toastService,
      ICommandVersionService commandVersionService,
      IRightsProvider rightsProvider,
      IVisibilityGuard visibilityGuard,
      IAcmpSettingsProvider acmpSettingsProvider,
      IUserDialogs userDialogs,
      IAssetCustomFieldService assetCustomFieldService,
      ITicketCustomFieldService ticketCustomFieldService,
      IContactCustomFieldService contactCustomFieldService,
      Libs.Interfaces.Settings.IAppSettings appSettings,
      IAcmpItemKindsService acmpItemKindsService,
      IAcmpSchemaService acmpSchemaService) {
      this.acmpSchemaService = acmpSchemaService;
      this.acmpItemKindsService = acmpItemKindsService;

      this.acmpService = acmpService;
      this.assetCustomFieldService = assetCustomFieldService;
      this.ticketCustomFieldService = ticketCustomFieldService;
      this.userDialogs = userDialogs;
      this.logger = logger;
      this.toastService = toastService;
      this.commandVersionService = commandVersionService;
      this.contactCustomFieldService = contactCustomFieldService;
      this.rightsProvider = rightsProvider;
      this.visibilityGuard = visibilityGuard;
      this.acmpSettingsProvider = acmpSettingsProvider;
      this.appSettings = appSettings;

      // Order matters: mandatory commands are checked before rights are loaded, so a missing
      // mandatory command fails without any rights, settings or schema load.
      this.prerequisiteDelegates = new Func<CancellationToken, Task<ErrorCode>>[] {
      CheckMandatoryCommandsArePresent,
        CheckUserHasRequiredAccess,
        LoadAcmpSettings,
      LoadCommandSchemas
      };

      this.optionalPrerequisiteDelegates = new Func<CancellationToken, Task<ErrorCode>>[] {
      CheckAllCommandsAreUsable,
      CheckSicsFiletransferAvailability,
      CheckAcmpFiletransferAvailability
      };
    }

    /// <summary>
    /// Returns null unless at least one of the three optional errors is present. Otherwise Content
    /// gets one paragraph per matching error, each followed by a blank line. Example: with only
    /// MissingUsedCommands, Content is the more-info text, a blank line, one "Name Vn" line per
    /// missing command, and a blank line.
    /// </summary>
    public ExtendedInformation BuildMissingInformationModel(PrerequisiteResult result) {
      ExtendedInformation extendedInformation = null;

      var containsUsedCommandError = result.OptionalErrors.Contains(AppErrorCode.MissingUsedCommands);
      var containsSicsFiletransferError = result.OptionalErrors.Contains(AppErrorCode.MissingSicsFeature);
      var containsAcmpFiletransferError = result.OptionalErrors.Contains(AppErrorCode.MissingAcmpFeature);

      if(containsUsedCommandError || containsSicsFiletransferError || containsAcmpFiletransferError) {
        extendedInformation = new ExtendedInformation {
          Title = TextResources.MissingCommands_Title
        };

        if(containsUsedCommandError) {
          var commandsWithWrongVersion = commandVersionService.MissingCommands();

          // Content starts as null; C# string concatenation treats null as empty, so the first +=
          // works without initialising it.
          extendedInformation.Content += TextResources.MissingCommands_MoreInfoText + Environment.NewLine + Environment.NewLine +
                                          string.Join(Environment.NewLine, commandsWithWrongVersion.Select(x => $"{x.command.CommandName} V{x.version}")) + Environment.NewLine + Environment.NewLine;
        }

        // Support is queried again here, so the file-transfer paragraph is added only if the
        // service still reports the feature as missing when the model is built.
        if(containsSicsFiletransferError && !acmpService.SicsSupportsFiletransfer()) {
          extendedInformation.Content += TextResources.MissingCommands_Filetransfer_Sics + Environment.NewLine + Environment.NewLine;
        }

        if(containsAcmpFiletransferError && !acmpService.AcmpSupportsFiletransfer()) {
          extendedInformation.Content += TextResources.MissingCommands_Filetransfer_Acmp + Environment.NewLine + Environment.NewLine;
        }
      }

      return extendedInformation;
    }

    /// <summary>
    /// Optional checks run first so their errors are returned even when a mandatory check fails.
    /// MandatoryError is Ok only when every mandatory check passed.
    /// </summary>
    public async Task<PrerequisiteResult> EnsureAsync(CancellationToken cancellationToken = default) {
      var optionalErrors = new List<ErrorCode>();

      foreach(var prereqDelegate in optionalPrerequisiteDelegates) {
        var result = await prereqDelegate(cancellationToken).ConfigureAwait(false);

        if(result.IsError) {
          optionalErrors.Add(result);
        }
      }

      foreach(var prereqDelegate in prerequisiteDelegates) {
        var prerequisiteResult = await prereqDelegate(cancellationToken).ConfigureAwait(false);

        if(prerequisiteResult.IsError) {
          // The service is closed before the failure is returned, and the remaining mandatory
          // checks are skipped.
          await acmpService.CloseAsync().ConfigureAwait(false);

          return new PrerequisiteResult {
            MandatoryError = prerequisiteResult,
            OptionalErrors = optionalErrors
          };
        }
      }

      return new PrerequisiteResult {
        MandatoryError = ErrorCode.Ok,
        OptionalErrors = optionalErrors
      };
    }

    /// <summary>
    /// Passes the schema service's result straight through; any error code it returns aborts
    /// EnsureAsync as the last mandatory step.
    /// </summary>
    private async Task<ErrorCode> LoadCommandSchemas(CancellationToken cancellationToken = default) {
      return await acmpSchemaService.LoadAsync(cancellationToken).ConfigureAwait(false);
    }

    private async Task<ErrorCode> LoadAcmpSettings(CancellationToken cancellationToken = default) {
      var setting = await acmpSettingsProvider.LoadAsync(cancellationToken).ConfigureAwait(false);

      // The failure is only logged here; the code is returned unchanged so EnsureAsync decides to
      // abort.
      if(setting.IsError) {
        logger.LogError($"Loading AcmpSettings failed. ResultCode: {setting.ToLocalizedString()}");
      }

      return setting;
    }

    private async Task<ErrorCode> CheckUserHasRequiredAccess(CancellationToken cancellationToken = default) {
      var rightsResult = await rightsProvider.LoadAsync(cancellationToken).ConfigureAwait(false);

      if(rightsResult.IsError) {
        logger.LogError($"Loading Rights failed. ResultCode: {rightsResult.ToLocalizedString()}");

        return rightsResult;
      }

      // Access fails only when neither HardwareAssets nor Helpdesk is visible; either one alone is
      // enough.
      if(!visibilityGuard.Check(ActionDirectoryIds.HardwareAssets) && !visibilityGuard.Check(ActionDirectoryIds.Helpdesk)) {
        logger.LogError("Neccessary Plugins not visible");

        return AppErrorCode.NeccessaryVisibilitiesNotMet;
      }

      // Rights loaded and visibility met, so the non-error load result is returned as success.
      return rightsResult;
    }

    private async Task<ErrorCode> CheckAllCommandsAreUsable(CancellationToken cancellationToken = default) {
      if(!commandVersionService.ContainsCommands()) {
        logger.LogInformation(TextResources.Error_UsedCommand);

        // Logged at information level because this check is optional; Task.FromResult just wraps
        // the synchronous answer.
        return await Task.FromResult(AppErrorCode.MissingUsedCommands).ConfigureAwait(false);
      }

      return await Task.FromResult(ErrorCode.Ok).ConfigureAwait(false);
    }

    /// <summary>
    /// Synchronous check wrapped in a completed task; the cancellation token is not used.
    /// </summary>
    private Task<ErrorCode> CheckSicsFiletransferAvailability(CancellationToken cancellationToken = default) {
      return Task.FromResult(acmpService.SicsSupportsFiletransfer() ? ErrorCode.Ok : AppErrorCode.MissingSicsFeature);
    }

    private Task<ErrorCode> CheckAcmpFiletransferAvailability(CancellationToken cancellationToken = default) {
      return Task.FromResult(acmpService.AcmpSupportsFiletransfer() ? ErrorCode.Ok : AppErrorCode.MissingAcmpFeature);
    }

    /// <summary>
    /// Logged as an error because a failure here aborts startup before rights or settings are
    /// loaded.
    /// </summary>
    private async Task<ErrorCode> CheckMandatoryCommandsArePresent(CancellationToken cancellationToken = default) {
      if(!commandVersionService.ContainsMandatoryCommands()) {
        logger.LogError(TextResources.Error_MandatoryCommand);

        return await Task.FromResult(AppErrorCode.MissingMandatoryCommands).ConfigureAwait(false);
      }

      return await Task.FromResult(ErrorCode.Ok).ConfigureAwait(false);
    }
  }
}
