/*
 * Acts as the host's plugin entry point. Construction configures the Serilog logger, starts the
 * view session and runs the SailPlay plugin. Disposal undoes this in reverse: it stops the plugin,
 * disposes the collected subscriptions, shuts down the view session and then flushes the logger.
 * Each shutdown step catches its own exceptions, so a failure in one step does not stop the later
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Awesome.Iiko.ViewSession;
using Plugin.Extensions;
using Plugin.LogEventSinks;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Sentry;
using Sentry.Serilog;
using Serilog;

namespace Plugin
{
  [PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
  public sealed class EntryPoint :
    IFrontPlugin
  {
    /// <summary>
    /// Passed to Run at startup and emptied in Dispose, where entries are disposed last-in
    /// first-out.
    /// </summary>
    private readonly Stack<IDisposable> subscriptions;

    public EntryPoint()
    {
      subscriptions = new Stack<IDisposable>();

      // The logger is configured first so the later steps can log. Any startup failure is written
      // to the host log instead of escaping the constructor.
      try
      {
        InitializeComponents();
        ViewSession.Initialize();
        SailPlayPlugin.Plugin.Run(subscriptions, Consts.ProjectName, Consts.ReleaseType, Consts.ReleaseVersion);
      }
      catch (Exception exception)
      {
        PluginContext.Log.Error(exception.Message, exception);
      }
    }

    private void InitializeComponents()
    {
      InitializeLogger();
      SailPlayPlugin.PluginContext.Initialize();
    }

    private static void InitializeLogger()
    {
      Log.Logger = new LoggerConfiguration()
        .Enrich.WithProperty("ProjectName", Consts.ProjectName)
        .Enrich.WithProperty("SourceName", Consts.SourceName)
        .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
        .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
        .WriteTo.Http(Consts.ElkUrl, queueLimitBytes: null)
        .WriteTo.Sentry(
          o =>
          {
            o.Dsn = Consts.SentryDsn;
            o.SendDefaultPii = true;
            o.StackTraceMode = StackTraceMode.Enhanced;
            o.Environment = Consts.ReleaseType;
            o.Release = Consts.ReleaseVersion;
            // Only Warning and above become Sentry breadcrumbs or events; lower levels still reach
            // the HTTP and host sinks.
            o.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Warning;
            o.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
            o.DefaultTags.Add("ProjectName", Consts.ProjectName);
            o.DefaultTags.Add("SourceName", Consts.SourceName);
            o.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
            o.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
          })
        .WriteTo.IikoSink()
        .CreateLogger();
    }

    public void Dispose()
    {
      try
      {
        SailPlayPlugin.Plugin.Stop();
      }
      catch (InvalidComObjectException)
      {
      }
      catch (Exception exception)
      {
        PluginContext.Log.Error(exception.Message, exception);
      }

      // Each pop is guarded on its own, so one failing disposal does not stop the rest. An
      // InvalidComObjectException is swallowed silently.
      while (subscriptions.Any())
        try
        {
          subscriptions.Pop().Dispose();
        }
        catch (InvalidComObjectException)
        {
        }
        catch (Exception exception)
        {
          PluginContext.Log.Error(exception.Message, exception);
        }

      try
      {
        ViewSession.Shutdown();
      }
      catch (Exception exception)
      {
        PluginContext.Log.Error(exception.Message, exception);
      }

      // Flushes queued Serilog events to the HTTP and Sentry sinks before the final host log
      // message.
      Log.CloseAndFlush();

      PluginContext.Log.Info("Plugin stopped.");
    }
  }
}
