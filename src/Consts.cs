/*
 * Holds the compile-time constants the plugin shares: its license module id, the logging
 * endpoints, release metadata, and the project, source and plugin names.
 */
namespace Plugin
{
  public static class Consts
  {
    public const int PluginLicenseModuleId = 21016318;
    public const string SentryDsn = "https://<public-key>@sentry.example/0";
    public const string ElkUrl = "https://logs.example";
    public const string ReleaseVersion = "2.0.0.657337319";
    public const string ReleaseType = "dev";
    public const string ProjectName = "iiko-sailplay";
    public const string SourceName = "plugin";
    public const string PluginName = "SailPlayPlugin";
  }
}
