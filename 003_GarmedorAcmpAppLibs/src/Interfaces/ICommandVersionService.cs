using System;
using System.Collections.Generic;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages.AcmpCommands;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ICommandVersionService
	{
		/// <summary>
		/// Each entry pairs a command with a version number.
		/// </summary>
		IEnumerable<(CommandVersion Command, int Version)> Commands { get; }

		bool ContainsMandatoryCommands();
		bool ContainsCommands();
		/// <summary>
		/// Returns those requested pairs that the server does not support; the result is empty when
		/// all are supported.
		/// </summary>
		IEnumerable<(CommandVersion Command, int Version)> MissingCommands(params (CommandVersion Command, int Version)[] commandVersions);
		bool ContainsCommands(params (CommandVersion Command, int Version)[] commandVersions);
		(CommandVersion Command, int Version) GetLowestUsedCommandVersion(CommandVersion command);

		/// <summary>
		/// Without arguments, the check runs against the commands the app requires.
		/// </summary>
		IEnumerable<(CommandVersion Command, int Version)> MissingCommands();
	}
}
