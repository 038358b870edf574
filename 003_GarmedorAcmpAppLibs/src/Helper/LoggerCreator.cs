using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Logging;
using Garmedor.Logging.SmartInspect;

namespace Garmedor.Acmp.App.Libs.Helper
{
	/// <summary>
	/// Builds the app's combined logger from the settings, with one SmartInspect sink per enabled
	/// target.
	/// </summary>
	public static class LoggerCreator
	{
		#region ' Fields '

		private const String LoggerTitle = "ACMP App";

		#endregion

		#region ' Interface '

		/// <summary>
		/// Creates an SmartinspectLogger. Logging needs to be enable
		/// </summary>
		public static MultiLogger GetAppLoggerBasedOnSettings( ILoggingSettings loggingSettings )
		{
			IList<ILogger> loggers = new List<ILogger>();
			if ( loggingSettings.EnableTcpLogging )
			{
				loggers.Add( GetSmartInspectTCPLogger( loggingSettings.TcpLoggingAddress ) );
			}

			// The file path is always overwritten with the Documents "Logs" folder, whatever the
			// settings held, and the folder is created even when file logging is off.
			loggingSettings.FileLoggingPath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ), "Logs" );
			Directory.CreateDirectory( loggingSettings.FileLoggingPath );

			if ( loggingSettings.EnableFileLogging )
			{
				loggers.Add( GetSmartInspecFileLogger( Path.Combine( loggingSettings.FileLoggingPath, "log.sil" ) ) );
			}

			// When neither target is enabled this returns a MultiLogger with no loggers, so
			// entries are dropped.
			return new MultiLogger( loggers.ToArray() );
		}


		/// <summary>
		/// Gets an specify SmartinspectLogger (TCP Logger)
		/// </summary>
		/// <param name="tcpAddress">Tcp addres in the format xxx.xxx.xxx.xxx or host [i.e. myserver.com, 123.123.123.123]</param>
		public static SmartInspectLogger GetSmartInspectTCPLogger( string tcpAddress )
		{
			// The host is pasted into the connection string unescaped, so it must not contain
			// commas or parentheses; the sink reconnects every three seconds and sends
			// asynchronously.
			return GetSpecificSmartInspect( "tcp(host = " + tcpAddress + ", reconnect.interval=3s, reconnect = true, async.enabled = true)" );
		}

		/// <summary>
		/// Gets an specify SmartinspectLogger (File Logger)
		/// </summary>
		/// <param name="filenamePath">Filename path [eg. C:\Working\log.sil]</param>
		public static SmartInspectLogger GetSmartInspecFileLogger( string filenamePath )
		{
			return GetSpecificSmartInspect( "file(filename = " + filenamePath + ", append = true, maxsize=\"5120\")" );
		}

		#endregion

		#region ' Methods '
		private static SmartInspectLogger GetSpecificSmartInspect( String connectionString )
		{
			// Each call gets a fresh GUID as its name, so two loggers never share a SmartInspect
			// session name.
			return new SmartInspectLogger( Guid.NewGuid().ToString(), LoggerTitle, connectionString, 10000 );
		}

		#endregion
	}
}
