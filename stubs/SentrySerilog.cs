// Stand-in for Sentry.Serilog, which NuGet here does not serve: a Serilog sink that hands events
// on to the Sentry SDK, with only what the plugin calls.
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
  public class SentrySerilogOptions : SentryOptions
  {
    public LogEventLevel MinimumBreadcrumbLevel { get; set; }

    public LogEventLevel MinimumEventLevel { get; set; }
  }

  public static class SentrySinkExtensions
  {
    public static LoggerConfiguration Sentry(
      this LoggerSinkConfiguration loggerConfiguration,
      Action<SentrySerilogOptions> configureOptions)
    {
      var options = new SentrySerilogOptions();
      configureOptions(options);
      return loggerConfiguration.Sink(new SentrySink(options));
    }
  }

  public sealed class SentrySink : ILogEventSink, IDisposable
  {
    private readonly SentrySerilogOptions _options;
    private readonly IDisposable _sdk;

    public SentrySink(SentrySerilogOptions options)
    {
      _options = options;
      _sdk = SentrySdk.Init(options);
    }

    public void Emit(LogEvent logEvent)
    {
      var message = logEvent.RenderMessage();
      // Serilog's levels run Verbose, Debug, Information, Warning, Error, Fatal; Sentry's start at
      // Debug, one step lower, and breadcrumbs' Info is 0.
      if (logEvent.Level >= _options.MinimumEventLevel)
        SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception)
        {
          Message = message,
          Level = (SentryLevel)Math.Max(0, (int)logEvent.Level - 1)
        });
      if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
        SentrySdk.AddBreadcrumb(message, level: (BreadcrumbLevel)Math.Max(-1, (int)logEvent.Level - 2));
    }

    public void Dispose()
    {
      _sdk.Dispose();
    }
  }
}
