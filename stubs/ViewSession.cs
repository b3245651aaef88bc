// Stand-in for Awesome.Iiko.ViewSession, which hosts the plugin's views inside the POS; the
// plugin shows no view here.
namespace Awesome.Iiko.ViewSession
{
  public static class ViewSession
  {
    public static void Initialize()
    {
    }

    public static void Shutdown()
    {
    }
  }
}
