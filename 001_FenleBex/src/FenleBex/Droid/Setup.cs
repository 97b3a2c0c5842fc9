using Serilog;

using Microsoft.Extensions.Logging;
using Serilog.Core;
using Serilog.Extensions.Logging;
using Serilog.Sinks.File;


using MvvmCross.Forms.Platforms.Android.Core;

using Xamarin.Forms.Platform.Android;


namespace FenleBex.Droid
{
		using System;
		using System.IO;

		using Serilog;
		using Serilog.Events;

    public class Setup : MvxFormsAndroidSetup<Core.App, UI.App>
    {
        protected override ILoggerProvider CreateLogProvider()
        {
            return new SerilogLoggerProvider();
        }

				/// <summary>
				/// Logging is configured here so Serilog is ready before the factory wraps the
				/// static logger.
				/// </summary>
				protected override ILoggerFactory CreateLogFactory()
				{
					SetupLogging();
					return new SerilogLoggerFactory();
				}



        /// <summary>
        /// Failures are only written to the console, so start-up continues without file logging.
        /// </summary>
        public static void SetupLogging()
				{
					try
					{
						// Logs live in a "logs" folder under the app's private data directory, where
						// ManageApplicationLogsViewModel lists them.
						string szLogPath = Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "logs");
						// The trailing dash lets daily rolling insert the date, giving one file
						// per day.
						string szLogPathTemplate = Path.Combine(szLogPath, "evrano-.txt");

						// Overall minimum is Information, so the Verbose sink levels never let
						// Verbose or Debug events through.
						Serilog.Log.Logger = new LoggerConfiguration().MinimumLevel.Information().WriteTo.AndroidLog(
							LogEventLevel.Verbose, outputTemplate: "[{Level}] {Message:l}{NewLine:l}{Exception:l}", formatProvider:null).WriteTo.Async(
										a => a.File(szLogPathTemplate, LogEventLevel.Verbose, outputTemplate:"{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
											fileSizeLimitBytes: (long)10485760   // 10 MB
											, retainedFileCountLimit: 7,
											rollingInterval: RollingInterval.Day,
											rollOnFileSizeLimit: true)
										).CreateLogger();

						Serilog.Log.Information($"Starting {Xamarin.Essentials.AppInfo.PackageName}, version {Xamarin.Essentials.AppInfo.Version} / {Xamarin.Essentials.AppInfo.VersionString} / {Xamarin.Essentials.AppInfo.BuildString}");
					}
					catch (Exception ex)
					{
						Console.WriteLine($"Error setting up logging: {ex.Message} ");
					}
				}

    }



}
