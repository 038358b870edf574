/*
 * Tracks which server public API commands and versions the app needs and which the server offers,
 * and answers compatibility checks against that. The constructor builds two fixed lists of
 * command/version pairs: a mandatory core, and a larger used list that starts with the mandatory
 * pairs. It then registers Load and two handlers with the login caching service for password and
 * token logins, and both handlers replace the contents of the shared server command list. The
 * Contains, Missing and min/max methods all read that list, so they give meaningful answers only
 * after it has been filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models.LoginCache;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class CommandVersionService : ICommandVersionService
    {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;
        private readonly IAppSettings appSettings;
        private readonly ILoginCachingService loginCachingService;

        /// <summary>
        /// The minimum pairs checked by ContainsMandatoryCommands; they are also copied in as the
        /// first entries of usedCommands.
        /// </summary>
        private IEnumerable<(CommandVersion command, int version)> mandatoryCommands;
        /// <summary>
        /// Every pair the app may call, exposed as Commands. Its names form the request in Load,
        /// and it is the default set for MissingCommands and ContainsCommands. A command can be
        /// listed with several versions, and a pair can repeat, such as GetDataVersions 1 from both
        /// lists.
        /// </summary>
        private IEnumerable<(CommandVersion command, int version)> usedCommands;
        /// <summary>
        /// Commands offered by the server, as last loaded or restored from cache. It is empty until
        /// the first load, and while empty every requested command counts as missing.
        /// </summary>
        private List<CommandVersion> serverCommands;

        public CommandVersionService(ILogger logger, IAcmpService acmpService, IAppSettings appSettings, ILoginCachingService loginCachingService)
        {
            this.loginCachingService = loginCachingService;
            this.appSettings = appSettings;
            this.acmpService = acmpService;
            this.logger = logger;
            // The mandatory list must exist first, because the used list is constructed as a copy
            // of it.
            this.InitializeMandatoryCommands();
            this.InitializeUsedCommands();
            this.serverCommands = new List<CommandVersion>();

            // Both the freshly loaded and the cached command lists replace the server list in
            // place, so the list instance is never swapped and readers always see the latest load.
            // Priority 0 runs it before the handlers that check the command list.
            this.loginCachingService.Register("CommandVersionService", this.Load,
                async commandVersions =>
                {
                    this.serverCommands.Clear();
                    this.serverCommands.AddRange(commandVersions);
                    await Task.CompletedTask.ConfigureAwait(false);
                },
                commandVersions =>
                {
                    this.serverCommands.Clear();
                    this.serverCommands.AddRange(commandVersions);
                },
                LoginType.Password | LoginType.Token,
                priority: 0);
        }

        /// <summary>
        /// Loader handed to the login caching service. It asks the server about every command name
        /// in Commands, once per name, and returns the error code together with the converted list.
        /// </summary>
        private async Task<(ErrorCode, List<CommandVersion>)> Load(CancellationToken cancellationToken = default)
        {
            logger.LogInformation("Getting CommandVersions from server");

            var response = await this.acmpService.PublishAsync<TGetCommandVersionsResponse_V1>(new TGetCommandVersionsRequest_V1
            {
                // Get all names of the commands we want to know about
                Commands = this.Commands.Select(x => x.command.CommandName).Distinct().ToList()
            }, cancellationToken).ConfigureAwait(false);

            // A response that is not a valid server reply carries the app-side error code;
            // otherwise the server's own error code decides.
            ErrorCode errorCode = response.IsValidResponse ? response.Response.AcmpErrorCode : response.AppErrorCode;

            if (errorCode.IsError)
            {
                logger.LogError($"Loading CommandVersions failed. ResultCode: { (int)errorCode }");
                // The list is null here, so only the Ok result carries a usable list.
                return (errorCode, null);
            }

            // Each received entry is turned into a CommandVersion through its explicit conversion.
            return (ErrorCode.Ok, response.Response.CommandVersions.Select(x => (CommandVersion)x).ToList());
        }

        public IEnumerable<(CommandVersion command, int version)> Commands => this.usedCommands;

        private void InitializeMandatoryCommands()
        {
            this.mandatoryCommands = new List<(CommandVersion command, int version)>
            {
                (AcmpCommands.GetAssetList, 3),
                (AcmpCommands.GetAsset, 3),
                (AcmpCommands.GetAssetTypeList, 1),
                (AcmpCommands.GetAcmpAppSettings, 1),
                (AcmpCommands.GetCommandVersions, 1),
                (AcmpCommands.GetOwnUserRights, 1),
                (AcmpCommands.GetDataVersions, 1)
            };
        }

        private void InitializeUsedCommands()
        {
            // The collection initializer adds the extra pairs after the copied mandatory pairs, so
            // the mandatory ones come first. Nothing removes duplicates, so a pair listed in both
            // lists appears twice.
            this.usedCommands = new List<(CommandVersion command, int version)>(this.mandatoryCommands)
            {
                (AcmpCommands.GetAsset, 4),
                (AcmpCommands.GetAssetLinkListOfAsset, 1),
                (AcmpCommands.DeleteAssets, 1),
                (AcmpCommands.GetAssetCollectionList, 1),
                (AcmpCommands.GetAssetCollection, 2),
                (AcmpCommands.GetAssetCount, 1),
                (AcmpCommands.GetCompanyList, 1),
                (AcmpCommands.SaveCompanyList, 1),
                (AcmpCommands.SaveCompanies, 2),
                (AcmpCommands.GetCompany, 1),
                (AcmpCommands.GetCompany, 2),
                (AcmpCommands.GetContactList, 1),
                (AcmpCommands.DeleteContacts, 1),
                (AcmpCommands.GetContact, 2),
                (AcmpCommands.SaveContacts, 3),
                (AcmpCommands.GetContractList, 1),
                (AcmpCommands.GetContract, 1),
                (AcmpCommands.GetCostCenterList, 1),
                (AcmpCommands.GetCostCenter, 1),
                (AcmpCommands.GetCostCenter, 2),
                (AcmpCommands.GetCustomFieldList, 1),
                (AcmpCommands.GetDepartmentList, 1),
                (AcmpCommands.GetDepartment, 1),
                (AcmpCommands.GetDepartment, 2),
                (AcmpCommands.GetLocationList, 1),
                (AcmpCommands.GetLocation, 1),
                (AcmpCommands.GetLocation, 2),
                (AcmpCommands.SaveAssets, 1),
                (AcmpCommands.GetDataVersions, 1),
                (AcmpCommands.DeleteLocations, 1),
                (AcmpCommands.SaveLocations, 1),
                (AcmpCommands.SaveLocations, 2),
                (AcmpCommands.SaveCostCenters, 1),
                (AcmpCommands.SaveCostCenters, 2),
                (AcmpCommands.DeleteCostCenters, 1),
                (AcmpCommands.SaveDepartments, 1),
                (AcmpCommands.SaveDepartments, 2),
                (AcmpCommands.DeleteDepartments, 1),
                (AcmpCommands.GetCommandSchemas, 1),
                (AcmpCommands.GetQueryList, 1),
                (AcmpCommands.GetTicketListByQuery, 2),
                (AcmpCommands.LendAssetsCommand, 1),
                (AcmpCommands.ReturnAssetsCommand, 1),
                (AcmpCommands.GetTicketList, 1),
                (AcmpCommands.GetTicket, 3),
                (AcmpCommands.GetHelpdeskSettings, 1),
                (AcmpCommands.GetAssigneeList, 1),
                (AcmpCommands.SaveTicket, 3),
                (AcmpCommands.SaveTicket, 4),
                (AcmpCommands.SaveReminderOfTicket, 1),
                (AcmpCommands.DeleteReminderOfTicket, 1),
                (AcmpCommands.ReopenTicket, 1),
                (AcmpCommands.CloseTicket, 1),
                (AcmpCommands.MergeTickets, 1),
                (AcmpCommands.GetTicketComment, 2),
                (AcmpCommands.GetTicketComments, 1),
                (AcmpCommands.GetTicketAttachments, 1),
                (AcmpCommands.SaveTicketComment, 2),
                (AcmpCommands.DeleteTicketComment, 1),
                (AcmpCommands.GetEmailMonitorList, 1),
                (AcmpCommands.DeleteEmailMonitorList, 1),
                (AcmpCommands.GetCommentListOfTicket, 1),
                (AcmpCommands.GetTicketCategoryList, 1),
                (AcmpCommands.GetTicketResolutionList, 1),
                (AcmpCommands.GetTicketListOfAsset, 1),
                (AcmpCommands.SaveTicketWorkingTime, 1),
                (AcmpCommands.GetTicketWorkingTimeList, 1),
                (AcmpCommands.GetTicketCostList, 1),
                (AcmpCommands.SaveTicketCosts, 1),
                (AcmpCommands.LinkAssetsToTicket, 1),
                (AcmpCommands.LinkClientsToTicket, 1),
                (AcmpCommands.LinkTicketsToTicket, 1),
                (AcmpCommands.GetLinkedTicketsOfTicket, 1),
                (AcmpCommands.GetTicketWorkingTime, 1),
                (AcmpCommands.GetACMPServerInfo, 1),
                (AcmpCommands.DeleteTicketAttachments, 1),
                (AcmpCommands.GetMasterDataSettings, 1),
                (AcmpCommands.GetDocument, 1),
                (AcmpCommands.SaveTicketAttachments, 1),
                (AcmpCommands.GetTicketTemplateList, 1),
                (AcmpCommands.GetTicketFromTemplate, 1)
            };
        }

        /// <summary>
        /// Checks only the mandatory pairs, copied into an array for the params overload.
        /// </summary>
        public bool ContainsMandatoryCommands() => this.ContainsCommands(this.mandatoryCommands.ToArray());

        /// <summary>
        /// True only when every used pair is present on the server with that exact version.
        /// </summary>
        public bool ContainsCommands() => !this.MissingCommands().Any();

        public IEnumerable<(CommandVersion command, int version)> MissingCommands()
        {
            // Defaults to the full used list; the array copy feeds the params overload.
            return this.MissingCommands(this.usedCommands.ToArray());
        }

        public bool ContainsCommands(params (CommandVersion command, int version)[] commands)
        {
            return !this.MissingCommands(commands).Any();
        }

        /// <summary>
        /// Matches commands by name alone and ignores versions, which lets Except in
        /// MissingCommands find names absent from the server. The hash is taken from the same name,
        /// so items that compare equal also hash equally.
        /// </summary>
        private class CommandVersionComparer : IEqualityComparer<CommandVersion>
        {
            public bool Equals(CommandVersion x, CommandVersion y) => x.CommandName == y.CommandName;

            public int GetHashCode(CommandVersion obj) => obj.CommandName.GetHashCode();
        }

        /// <summary>
        /// Collects the result in two passes: first whole commands whose name the server lacks,
        /// then versions missing from commands the server has. Example: if the server lists
        /// GetTicket with versions [1, 2], asking for (GetTicket, 3) and (GetTicket, 1) yields only
        /// (GetTicket, 3), from the second pass.
        /// </summary>
        public IEnumerable<(CommandVersion command, int version)> MissingCommands(params (CommandVersion command, int version)[] commands)
        {
            using (logger.TrackMethod())
            {
                var missingCommands = new List<(CommandVersion command, int version)>();
                logger.LogObject(commands, $"Checking {commands.Length} commands");

                // commands are missing:
                foreach (var missingCommand in commands.Select(x => x.command).Except(this.serverCommands, new CommandVersionComparer()))
                {
                    logger.LogWarning($"The PublicAPI-Command { missingCommand.CommandName } was not found or is missing when loaded from cache");
                    // For a wholly missing command, the reported versions come from the command
                    // object's own Versions, not from the version numbers in the requested pairs.
                    // Except also yields each name only once, even when several pairs request it.
                    missingCommands.AddRange(missingCommand.Versions.Select(x => (missingCommand, x)));
                }

                // comands are available, but the version is missing
                foreach (var (command, cmds) in this.serverCommands.Where(c => commands.Any(cmds => cmds.command.CommandName == c.CommandName)).Select(scmd => (scmd, commands.Where(cmd => scmd.CommandName == cmd.command.CommandName))))
                {
                    // cmds holds every requested pair with this server command's name, so each
                    // requested version is checked separately against the server's version list. A
                    // pair requested twice is reported twice.
                    foreach (var requestedCommand in cmds)
                    {
                        if (!command.Versions.Contains(requestedCommand.version))
                        {
                            logger.LogWarning($"The Version {requestedCommand.version} of the PublicAPI-Command { requestedCommand.command.CommandName } was not found on the ACMP-Server");
                            missingCommands.Add((requestedCommand.command, requestedCommand.version));
                        }
                    }
                }
                return missingCommands;
            }
        }

        public int GetMaxCommandVersion(string commandName)
        {
            using (logger.TrackMethod())
            {
                // First throws if the server list has no command with this exact, case-sensitive
                // name, as happens before any load. Max throws if that command lists no versions.
                return this.serverCommands.First(x => x.CommandName.Equals(commandName)).Versions.Max();
            }
        }

        public int GetMinCommandVersion(string commandName)
        {
            using (logger.TrackMethod())
            {
                // Same lookup and exceptions as GetMaxCommandVersion, but returns the smallest
                // version the server offers.
                return this.serverCommands.First(x => x.CommandName.Equals(commandName)).Versions.Min();
            }
        }

        public (CommandVersion Command, int Version) GetLowestUsedCommandVersion(CommandVersion command)
        {
            // Looks only at the app's used list, not at what the server offers, and matches with
            // == rather than the name comparer. Sorting ascending puts the lowest version first;
            // for example, GetCompany listed as 1 and 2 gives (GetCompany, 1).
            List<(CommandVersion command, int version)> versions = this.Commands.Where(c => c.command == command).OrderBy(c => c.version).ToList();
            if (versions.Count == 0)
            {
                // An unlisted command is treated as a caller error rather than an empty result.
                throw new ArgumentException("command '" + command.CommandName + "' was not found in the used commands list");
            }
            return versions[0];
        }
    }
}
