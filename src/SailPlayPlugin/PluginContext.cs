/*
 * Wraps Serilog's current global logger and adds PluginName to each event, so Log.Logger must be
 * configured before Initialize runs.
 */
using Plugin;
using Serilog;

namespace SailPlayPlugin
{
  public static class PluginContext
  {
    internal static ILogger Log { get; private set; }

    public static void Initialize()
    {
      Log = Serilog.Log.Logger.ForContext("PluginName", Consts.PluginName);
    }
  }
}
