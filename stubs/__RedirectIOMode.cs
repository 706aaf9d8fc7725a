// Stand-in for the runtime unit __RedirectIOMode: its module hook, with nothing to set up.
namespace __RedirectIOMode
{
  public static class __RedirectIOMode
  {
    public static void __InitModule__()
    {
    }
  }
}
