/*
 * Lists the two languages that the interface setting AppLanguage can take.
 */
using System.Diagnostics.CodeAnalysis;

namespace Garmedor.Acmp.App.Libs.Models
{
	public enum Languages
	{
		English,
		Deutsch
	}
}
