// Stand-in for the runtime unit PABCExtensions: its module hook, with nothing to set up.
namespace PABCExtensions
{
  public static class PABCExtensions
  {
    public static void __InitModule__()
    {
    }
  }
}
