/*
 * Answers which server commands and versions are available as (command, version) pairs, whether
 * mandatory or given ones are present, and which are missing.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ICommandVersionService
	{
		IEnumerable<(CommandVersion command, int version)> Commands { get; }

		bool ContainsMandatoryCommands();
		bool ContainsCommands();
		IEnumerable<(CommandVersion command, int version)> MissingCommands(params (CommandVersion command, int version)[] commandVersions);
		bool ContainsCommands(params (CommandVersion command, int version)[] commandVersions);
		(CommandVersion Command, int Version) GetLowestUsedCommandVersion(CommandVersion command);

		/// <summary>
		/// A call written as MissingCommands() binds to this overload, not the params one, because
		/// C# prefers a method that applies in its normal form.
		/// </summary>
		IEnumerable<(CommandVersion command, int version)> MissingCommands();
	}
}
