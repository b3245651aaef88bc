/*
 * Writes the plugin's start and stop messages through PluginContext.Log, so
 * PluginContext.Initialize must run before Run or Stop, or Log is still null.
 */
using System;
using System.Collections.Generic;
using Plugin;

namespace SailPlayPlugin
{
  public static class Plugin
  {
    public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType, string releaseVersion)
    {
      // The :l format writes these strings without quotes.
      PluginContext.Log.Information(
        "{ProjectName:l} {ReleaseVersion:l} ({ReleaseType:l}) started", projectName, releaseVersion, releaseType);
    }

    public static void Stop()
    {
      PluginContext.Log.Information("{PluginName:l} stopped", Consts.PluginName);
    }
  }
}
