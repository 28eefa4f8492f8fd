// Stand-in for the designer engine, which is not available: the engine's interfaces, with only the
// members that the plug-in and its example host call.
using System;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
  public interface VSDIEngineServiceProvider
  {
    /// <summary>
    /// Returns null when the engine has no such service.
    /// </summary>
    object GetVSDService(Type iServiceType);
  }

  public interface VSDIMessaging
  {
    void ThrowFailure(Exception iFailure);
  }

  public interface VSDICodeWindowFactory
  {
    /// <summary>
    /// A new window on each call.
    /// </summary>
    VSDICodeWindow GetCodeWindow(Guid iLanguage);
  }

  public interface VSDICodeWindow
  {
    Control Window { get; }
    string Content { get; set; }
    event EventHandler ContentChanged;
  }

  public interface VSDIEngineDocumentInfo
  {
    string FileTitle { get; }
    event EventHandler FileNameChanged;
  }

  public interface VSDIEngineV5WorkspaceInfo
  {
    /// <summary>
    /// The workspace's folders, or null when there are none.
    /// </summary>
    string[] Concatenation { get; }
  }

  public interface VSDIExtensionController
  {
    string Name { get; }
  }

  public interface VSDIExtensionDesignController
  {
    Control GetDesignView();
  }

  public interface VSDIExtensionPropertiesUser
  {
  }

  public interface VSDIExtensionCommandUser
  {
  }

  public interface VSDIExtensionToolboxUser
  {
  }

  public interface VSDIEnginePropertiesController
  {
  }

  public class VSDButton : Button
  {
  }
}
