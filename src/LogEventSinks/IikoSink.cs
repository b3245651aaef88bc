using System;
using Resto.Front.Api;
using Serilog.Core;
using Serilog.Events;

namespace Plugin.LogEventSinks
{
  public class IikoSink : ILogEventSink
  {
    private readonly IFormatProvider _formatProvider;

    public IikoSink(IFormatProvider formatProvider)
    {
      _formatProvider = formatProvider;
    }

    public void Emit(LogEvent logEvent)
    {
      var log = logEvent.RenderMessage(_formatProvider);
      // Error and Fatal events keep their exception when one is attached. Information maps to Info,
      // and every other level, including Debug and Verbose, is written as Warn.
      if (logEvent.Level >= LogEventLevel.Error && logEvent.Exception != null)
        PluginContext.Log.Error(log, logEvent.Exception);
      else if (logEvent.Level >= LogEventLevel.Error)
        PluginContext.Log.Error(log);
      else if (logEvent.Level == LogEventLevel.Information)
        PluginContext.Log.Info(log);
      else
        PluginContext.Log.Warn(log);
    }
  }
}
