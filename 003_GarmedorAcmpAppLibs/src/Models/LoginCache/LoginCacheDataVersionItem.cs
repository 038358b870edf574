/*
 * Cache entry that carries a data-version key and a data-version value as Guids alongside its
 * item.
 */
using System;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Models.LoginCache
{
	public class LoginCacheDataVersionItem<T> : LoginCacheItem<T>
	{
		public Guid DataVersionKey { get; set; }
		public Guid DataVersion { get; set; }
	}
}
