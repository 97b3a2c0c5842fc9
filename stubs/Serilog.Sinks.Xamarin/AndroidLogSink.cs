// Stand-in for Serilog.Sinks.Xamarin's WriteTo.AndroidLog: off-device there is no logcat, so each event,
// formatted with the given output template, is written to stderr.
using System;
using System.IO;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Display;
using Serilog.Sinks.Xamarin;

namespace Serilog.Sinks.Xamarin
{
    public class AndroidLogSink : ILogEventSink
    {
        readonly ITextFormatter textFormatter;

        public AndroidLogSink(ITextFormatter textFormatter)
        {
            this.textFormatter = textFormatter ?? throw new ArgumentNullException(nameof(textFormatter));
        }

        public void Emit(LogEvent logEvent)
        {
            var text = new StringWriter();
            textFormatter.Format(logEvent, text);
            // The level reaches the text only through the template; the library also passes it to
            // logcat as the priority.
            Console.Error.Write(text.ToString());
        }
    }
}

namespace Serilog
{
    public static class LoggerConfigurationXamarinExtensions
    {
        const string DefaultAndroidLogOutputTemplate = "[{Level}] {Message:l}{NewLine:l}{Exception:l}";

        public static LoggerConfiguration AndroidLog(
            this LoggerSinkConfiguration sinkConfiguration,
            LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum,
            string outputTemplate = DefaultAndroidLogOutputTemplate,
            IFormatProvider formatProvider = null)
        {
            if (sinkConfiguration == null)
                throw new ArgumentNullException(nameof(sinkConfiguration));
            var formatter = new MessageTemplateTextFormatter(outputTemplate, formatProvider);
            return sinkConfiguration.Sink(new AndroidLogSink(formatter), restrictedToMinimumLevel);
        }
    }
}
