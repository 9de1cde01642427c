using System.IO;
using System.Reflection;

namespace Cynovan.Utils
{
  /// Application helpers
  public static class ApplicationCF
  {
    /// The folder of the program, where Settings.xml and items.xml live.
    public static string StartupPath
    {
      get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
    }
  }
}
