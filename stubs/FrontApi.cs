// Stand-in for iikoFront's plugin API (Resto.Front.Api), the host POS program that loads the
// plugin: only the members the plugin calls. The terminal log is the console here.
using System;

namespace Resto.Front.Api
{
  public interface IFrontPlugin : IDisposable
  {
  }

  public static class PluginContext
  {
    public static TerminalLog Log { get; } = new TerminalLog();
  }

  public sealed class TerminalLog
  {
    public void Info(string message) => Console.WriteLine("INFO " + message);

    public void Warn(string message) => Console.WriteLine("WARN " + message);

    public void Error(string message) => Console.WriteLine("ERROR " + message);

    public void Error(string message, Exception exception) => Console.WriteLine($"ERROR {message} {exception}");
  }
}

namespace Resto.Front.Api.Attributes
{
  // The POS checks the licence of this module before it loads the plugin; nothing here checks
  // or grants it.
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class PluginLicenseModuleIdAttribute : Attribute
  {
    public PluginLicenseModuleIdAttribute(int moduleId)
    {
    }
  }
}
