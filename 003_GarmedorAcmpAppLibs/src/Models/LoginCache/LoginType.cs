/*
 * Flags for login kinds, one bit each, so values combine; for example, Password | Session is 5.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Garmedor.Acmp.App.Libs.Models.LoginCache
{
	[Flags]
	public enum LoginType
	{
		Password = 0b00000001,
		Token    = 0b00000010,
		Session  = 0b00000100
	}
}
