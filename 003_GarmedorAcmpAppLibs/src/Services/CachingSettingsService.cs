/*
 * Stores login cache entries, one per type, as a single XML string in the app settings. The outer
 * layer is a string-to-string dictionary keyed by the entry type's full name. Each value is itself
 * an XML-serialized LoginCacheItem. Every Get deserializes the whole dictionary, and every Save
 * also writes the whole dictionary back. Both layers use DataContractSerializer, with all reading
 * quotas raised to int.MaxValue.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Serializer = System.Runtime.Serialization.DataContractSerializer;
using Garmedor.Acmp.App.Libs.Models.LoginCache;

namespace Garmedor.Acmp.App.Libs.Services
{
	using ItemsCache = Dictionary<string, string>;

	public class CachingSettingsService : ICachingSettingsService
	{
		private readonly IAppSettings appSettings;

		public CachingSettingsService( IAppSettings appSettings )
		{
			this.appSettings = appSettings;
		}

		public LoginCacheItem<T> Get<T>( bool withDataVersion ) where T : class
		{
			if( !string.IsNullOrEmpty( this.appSettings.LoginCacheItems ) )
			{
				var cache = DeserializeObject<ItemsCache>( this.appSettings.LoginCacheItems );
				// Lookup uses only T's full name, so Get<T>(true) and Get<T>(false) read the same
				// stored entry and differ only in the type it is deserialized as.
				if( cache.TryGetValue( typeof( T ).FullName, out var item ) )
				{
					if( withDataVersion )
						return DeserializeObject<LoginCacheDataVersionItem<T>>( item );

					return DeserializeObject<LoginCacheItem<T>>( item );
				}
			}

			// Reached when the setting is empty or holds no entry for T.
			return null;
		}

		/// <summary>
		/// Writes an empty serialized dictionary rather than an empty string, so later Get and Save
		/// calls still parse it.
		/// </summary>
		public void Clear() => this.appSettings.LoginCacheItems = SerializeObject( new ItemsCache() );

		public void Save<T>( LoginCacheItem<T> item ) where T : class
		{
			if( string.IsNullOrEmpty( this.appSettings.LoginCacheItems ) )
				this.appSettings.LoginCacheItems = SerializeObject( new ItemsCache() );

			var cache = DeserializeObject<ItemsCache>( this.appSettings.LoginCacheItems );
			// Replaces any earlier entry for the same type; entries for other types stay as they
			// are.
			cache[ typeof( T ).FullName ] = SerializeObject( item );
			this.appSettings.LoginCacheItems = SerializeObject( cache );
		}

		private static T DeserializeObject<T>( string serialized )
		{
			var serializer = new Serializer( typeof( T ) );

			// The string is turned into UTF-16 bytes, which matches the encoding that XmlWriter
			// declares when it writes into a StringWriter.
			var reader = XmlDictionaryReader.CreateTextReader( Encoding.Unicode.GetBytes( serialized ), new XmlDictionaryReaderQuotas {
				MaxArrayLength = int.MaxValue,
				MaxBytesPerRead = int.MaxValue,
				MaxDepth = int.MaxValue,
				MaxNameTableCharCount = int.MaxValue,
				MaxStringContentLength = int.MaxValue
			} );

			return (T)serializer.ReadObject( reader );
		}

		private static string SerializeObject<T>( T toSerialize )
		{
			// Uses the runtime type rather than T, so a LoginCacheDataVersionItem passed as a
			// LoginCacheItem is written under the derived type's contract.
			var serializer = new Serializer( toSerialize.GetType() );

			using( var textWriter = new StringWriter() )
			{
				using( XmlWriter xmlWriter = XmlWriter.Create( textWriter ) )
				{
					serializer.WriteObject( xmlWriter, toSerialize );
				}

				return textWriter.ToString();
			}
		}

	}
}
