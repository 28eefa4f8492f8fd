// Stand-in for the designer engine, which is not available: its icon service.
using System.Drawing;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces.Resource
{
  public interface VSDIEngineIconProvider
  {
    /// <summary>
    /// Returns null when no icon is found.
    /// </summary>
    Image GetIcon(string iIconName);
  }
}
