/*
 * Adds a fluent WriteTo.IikoSink() option that registers a sink forwarding Serilog events to the
 * host log, with an optional format provider for rendering.
 */
using System;
using Plugin.LogEventSinks;
using Serilog;
using Serilog.Configuration;

namespace Plugin.Extensions
{
  public static class LoggerSinkConfigurationExtensions
  {
    public static LoggerConfiguration IikoSink(
      this LoggerSinkConfiguration loggerConfiguration,
      IFormatProvider formatProvider = null)
    {
      return loggerConfiguration.Sink(new IikoSink(formatProvider));
    }
  }
}
