/*
 * Logs one message at each level through IikoSink with a de-DE culture and checks the terminal
 * lines it produces.
 */
using System;
using System.Globalization;
using Plugin.Extensions;
using Serilog;
using Xunit;

namespace Tests
{
  public class IikoSinkTests
  {
    [Fact]
    public void WritesEachLevelToTheTerminalLogWithTheFormatProvider()
    {
      var output = EntryPointTests.CaptureConsole();
      var exception = new InvalidOperationException("declined");
      using (var logger = new LoggerConfiguration()
        .MinimumLevel.Verbose()
        .WriteTo.IikoSink(new CultureInfo("de-DE"))
        .CreateLogger())
      {
        // de-DE uses a comma as decimal separator, so 1.5m is expected as 1,5.
        logger.Information("paid {Amount}", 1.5m);
        logger.Error(exception, "payment failed");
        logger.Error("payment failed");
        logger.Debug("debug");
        logger.Warning("warning");
        logger.Fatal("fatal");
        logger.Fatal(exception, "fatal");
      }

      // Information maps to INFO, Debug and Warning to WARN, and Error and Fatal to ERROR, with
      // any exception appended after the message.
      Assert.Equal(
        new[]
        {
          "INFO paid 1,5", "ERROR payment failed " + exception, "ERROR payment failed", "WARN debug", "WARN warning",
          "ERROR fatal", "ERROR fatal " + exception
        },
        EntryPointTests.Lines(output));
    }
  }
}
