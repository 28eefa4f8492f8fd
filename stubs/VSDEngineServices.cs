// Stand-in for the designer engine, which is not available: the engine's services for one open
// document, served by one object.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Infra.Interfaces.Resource;

namespace com.quavanex.alsavel.codegen.Infra
{
  public class VSDEngineServices : VSDIEngineServiceProvider, VSDIMessaging, VSDICodeWindowFactory,
    VSDIEngineDocumentInfo, VSDIEngineV5WorkspaceInfo, VSDIEngineIconProvider
  {
    #region Members

    private static readonly string[] IconExtensions = new string[] {".bmp", ".png", ".gif", ".jpg"};

    private string   _documentPath;
    private string[] _concatenation;

    #endregion

    #region Constructors

    /// <summary>
    /// iConcatenation lists the workspace's icon folders; null or empty means there are none.
    /// </summary>
    public VSDEngineServices(string iDocumentPath, string[] iConcatenation)
    {
      _documentPath = iDocumentPath;
      if (iConcatenation != null && iConcatenation.Length > 0)
        _concatenation = iConcatenation;
    }

    #endregion

    #region Service provider

    public object GetVSDService(Type iServiceType)
    {
      if (iServiceType.IsInstanceOfType(this))
        return this;
      return null;
    }

    #endregion

    #region Messaging

    /// <summary>
    /// Rethrows, so that a failure caught in a handler is not hidden.
    /// </summary>
    public void ThrowFailure(Exception iFailure)
    {
      ExceptionDispatchInfo.Capture(iFailure).Throw();
    }

    #endregion

    #region Code windows

    public VSDICodeWindow GetCodeWindow(Guid iLanguage)
    {
      return new VSDCodeWindow();
    }

    #endregion

    #region Document and workspace

    public string FileTitle
    {
      get{return Path.GetFileNameWithoutExtension(_documentPath);}
    }

    public event EventHandler FileNameChanged;

    /// <summary>
    /// Renames the document, as "Save as" does in the engine.
    /// </summary>
    public void Rename(string iNewPath)
    {
      _documentPath = iNewPath;
      if (FileNameChanged != null)
        FileNameChanged(this, EventArgs.Empty);
    }

    public string[] Concatenation
    {
      get{return _concatenation;}
    }

    #endregion

    #region Icons

    /// <summary>
    /// Looks up iIconName with each icon extension in the concatenation folders, in order.
    /// </summary>
    public Image GetIcon(string iIconName)
    {
      if (_concatenation == null || string.IsNullOrEmpty(iIconName))
        return null;
      foreach (string folder in _concatenation)
      {
        foreach (string extension in IconExtensions)
        {
          string path = Path.Combine(folder, iIconName + extension);
          if (File.Exists(path))
          {
            using (Image image = Image.FromFile(path))
              return new Bitmap(image);
          }
        }
      }
      return null;
    }

    #endregion
  }

  /// <summary>
  /// Stand-in for the engine's code window: a multi-line text box.
  /// </summary>
  internal class VSDCodeWindow : VSDICodeWindow
  {
    private TextBox _textBox;

    public VSDCodeWindow()
    {
      _textBox = new TextBox();
      _textBox.Multiline = true;
      _textBox.ScrollBars = ScrollBars.Both;
      _textBox.AcceptsReturn = true;
      _textBox.AcceptsTab = true;
    }

    public Control Window
    {
      get{return _textBox;}
    }

    public string Content
    {
      get{return _textBox.Text;}
      set{_textBox.Text=value;}
    }

    public event EventHandler ContentChanged
    {
      add{_textBox.TextChanged+=value;}
      remove{_textBox.TextChanged-=value;}
    }
  }
}
