using System.Drawing;

using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Infra.Interfaces.Resource;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Gives the designer's icons to the editors, through the host's icon service.
  /// </summary>
  internal class DLGDesignerResourceHandler
  {

    #region Members

    /// <summary>
    /// Null when the host has no icon service.
    /// </summary>
    private VSDIEngineIconProvider _iconProvider;

    #endregion

    #region Constructors

    public DLGDesignerResourceHandler(VSDIEngineServiceProvider iServiceProvider)
    {
      _iconProvider = iServiceProvider.GetVSDService(typeof(VSDIEngineIconProvider)) as VSDIEngineIconProvider;
    }

    #endregion

    #region Methods

    /// <summary>
    /// The icon named iIconName, or null when there is none.
    /// </summary>
    public Image GetIcon(string iIconName)
    {
      if (_iconProvider == null)
        return null;
      return _iconProvider.GetIcon(iIconName);
    }

    #endregion
  }
}
