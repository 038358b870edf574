/*
 * Maps identifiers to navigation paths, choosing each path by which versions of a command the
 * server supports. Register stores, per identifier, a closure over the command and its
 * version-to-path targets. GetRegisterPath runs that closure on every call, so the choice follows
 * the current command versions, and its fallback overload substitutes a default for unknown
 * identifiers. GetPathByCommandVersion does the selection, trying the highest version first.
 */
namespace Garmedor.Acmp.App.Libs.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.Data;
    using Garmedor.Logging;

    public class NavigationPathProvider : INavigationPathProvider
    {
        private readonly ILogger logger;
        private readonly ICommandVersionService commandVersionService;

        /// <summary>
        /// One path check per identifier; this class only adds entries and never removes them.
        /// </summary>
        private Dictionary<string, Func<string>> registeredChecks = new Dictionary<string, Func<string>>();

        public NavigationPathProvider(ILogger logger, ICommandVersionService commandVersionService)
        {
            this.logger = logger;
            this.commandVersionService = commandVersionService;
        }

        /// <summary>
        /// Registering an identifier a second time throws instead of replacing the first entry.
        /// targets is not checked here; an empty or unsupported set fails only when the path is
        /// requested.
        /// </summary>
        public void Register(string identifier, CommandVersion command, params (int version, string navigationPath)[] targets)
        {
            using (this.logger.TrackMethod())
            {
                if (this.registeredChecks.ContainsKey(identifier))
                    throw new ArgumentException($"identifier '{identifier}' already registered");

                this.registeredChecks[identifier] = () => this.GetPathByCommandVersion(command, targets);
            }
        }

        public string GetRegisterPath(string identifier)
        {
            using (this.logger.TrackMethod())
            {
                if (!this.registeredChecks.ContainsKey(identifier))
                {
                    this.logger.LogError($"No registered identifier '{identifier}' found. Can't return any registered navigation path");
                    return null;
                }

                return this.registeredChecks[identifier]();
            }
        }

        /// <summary>
        /// Only an unknown identifier yields the fallback. An exception from the path selection
        /// passes through unchanged.
        /// </summary>
        public string GetRegisterPath(string identifier, string fallback)
        {
            using (this.logger.TrackMethod())
            {
                var navPath = this.GetRegisterPath(identifier);
                if (navPath == null)
                {
                    this.logger.LogInformation($"Returning fallback navigation path '{fallback}'");
                    return fallback;
                }

                return navPath;
            }
        }

        private bool CommandInVersionAvailable(CommandVersion command, int version) =>
            command.Versions.Contains(version) && this.commandVersionService.ContainsCommands((command, version));

        /// <summary>
        /// Example: with targets (1, "a") and (2, "b") and a server that supports only version 1 of
        /// the command, version 2 is tried first and fails, so "a" is returned. A version counts
        /// only if command.Versions lists it and the command-version service reports it. When
        /// nothing matches, including when targets is empty, an ArgumentOutOfRangeException is
        /// thrown.
        /// </summary>
        public string GetPathByCommandVersion(CommandVersion command, params (int version, string navigationPath)[] targets)
        {
            using (this.logger.TrackMethod())
            {
                var navigationPath = targets
                    .OrderByDescending(t => t.version);
                this.logger.LogObject(targets, $"Looking for '{command.CommandName}' matching highest version");

                foreach (var (version, target) in navigationPath)
                {
                    if (this.CommandInVersionAvailable(command, version))
                    {
                        this.logger.Log($"Found Target for '{command.CommandName}' in version {version}. Returning Navigation path '{target}'", LogEntryLevel.Message, LogEntryType.Message, (version, target));
                        return target;
                    }
                }

                this.logger.LogError("Impossible CommandVersion with given Targets combination given. No target match found");
                throw new ArgumentOutOfRangeException("targets does not contain any supported CommandVersion");
            }
        }
    }
}
