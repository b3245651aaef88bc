/*
 * Checks through the console that creating an EntryPoint logs one startup line and disposing it
 * logs two stop lines, in that order.
 */
using System;
using System.IO;
using Plugin;
using Xunit;

// Serilog's Log.Logger, the Sentry SDK and the console are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  public class EntryPointTests
  {
    /// <summary>
    /// Redirects Console.Out for the rest of the process, so later writes land in the returned
    /// writer.
    /// </summary>
    internal static StringWriter CaptureConsole()
    {
      var output = new StringWriter();
      Console.SetOut(output);
      return output;
    }

    internal static string[] Lines(StringWriter output)
    {
      // Dropping empty entries keeps a trailing newline from adding an empty line.
      return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void CreatingWritesTheStartupMessage()
    {
      var output = CaptureConsole();
      using (new EntryPoint())
        Assert.Equal(new[] { "INFO iiko-sailplay 2.0.0.657337319 (dev) started" }, Lines(output));
    }

    [Fact]
    public void DisposingWritesTheStopMessageThenPluginStopped()
    {
      // The plugin is created before capture starts, so its startup line stays out of the
      // assertion.
      var plugin = new EntryPoint();
      var output = CaptureConsole();
      plugin.Dispose();
      Assert.Equal(new[] { "INFO SailPlayPlugin stopped", "INFO Plugin stopped." }, Lines(output));
    }
  }
}
