/*
 * Builds a modal chooser that lists, at 32 by 32 pixels, the image files found in the given
 * folders, visiting the folders in the order given. Each file's name without its extension is both
 * the item text and the key of its image, and a name that has already been listed is skipped. The
 * OK button stays disabled until an item is selected, and SelectedIcon then returns that item's
 * text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Lists the icons of the workspace folders and lets the user pick one.
  /// </summary>
  internal class DLGIconChooser : Form
  {

    #region Members

    /// <summary>
    /// Extensions are matched case-sensitively, so a file ending in ".PNG" is not listed.
    /// </summary>
    private static readonly string[] IconExtensions = new string[] {".bmp", ".png", ".gif", ".jpg"};

    private ListView  _iconsList;
    private ImageList _images;
    private Button    _okBtn;
    private Button    _cancelBtn;

    #endregion

    #region Properties

    /// <summary>
    /// The chosen icon's name without its extension, or null when none is chosen.
    /// </summary>
    public string SelectedIcon
    {
      get
      {
        if (_iconsList.SelectedItems.Count == 0)
          return null;
        return _iconsList.SelectedItems[0].Text;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// An icon name found in several folders is listed once, from the first folder, as the icon
    /// service finds it.
    /// </summary>
    public DLGIconChooser(string[] iConcatenation)
    {
      Text = "Icons";
      Size = new Size(400, 350);
      StartPosition = FormStartPosition.CenterParent;

      _images = new ImageList();
      _images.ImageSize = new Size(32, 32);
      _iconsList = new ListView();
      _iconsList.LargeImageList = _images;
      _iconsList.MultiSelect = false;
      // Keeps the chosen item highlighted while the focus is on the buttons.
      _iconsList.HideSelection = false;
      _iconsList.Location = new Point(5, 5);
      _iconsList.Size = new Size(380, 270);
      _iconsList.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
      _iconsList.SelectedIndexChanged += new EventHandler(IconsList_SelectedIndexChanged);
      Controls.Add(_iconsList);

      _okBtn = new Button();
      _okBtn.Text = "OK";
      // Clicking a button with a DialogResult closes a modally shown form with that result.
      _okBtn.DialogResult = DialogResult.OK;
      _okBtn.Enabled = false;
      _okBtn.Location = new Point(220, 285);
      _okBtn.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
      Controls.Add(_okBtn);

      _cancelBtn = new Button();
      _cancelBtn.Text = "Cancel";
      _cancelBtn.DialogResult = DialogResult.Cancel;
      _cancelBtn.Location = new Point(305, 285);
      _cancelBtn.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
      Controls.Add(_cancelBtn);

      // Enter presses OK, which does nothing while OK is disabled, and Escape presses Cancel.
      AcceptButton = _okBtn;
      CancelButton = _cancelBtn;

      List<string> names = new List<string>();
      foreach (string folder in iConcatenation)
      {
        // A folder that does not exist is skipped without an error.
        if (!Directory.Exists(folder))
          continue;
        foreach (string file in Directory.GetFiles(folder))
        {
          string name = Path.GetFileNameWithoutExtension(file);
          // For example, when "star.png" has already been listed, a later "star.gif" is skipped.
          if (Array.IndexOf(IconExtensions, Path.GetExtension(file)) < 0 || names.Contains(name))
            continue;
          names.Add(name);
          // The image is copied into a new Bitmap and the loaded image is disposed, so the file is
          // not kept open by the list.
          using (Image image = Image.FromFile(file))
            _images.Images.Add(name, new Bitmap(image));
          // The first argument is the item's text and the second is the key of its image in
          // _images.
          _iconsList.Items.Add(name, name);
        }
      }
    }

    #endregion

    #region Event Handlers

    void IconsList_SelectedIndexChanged(object sender, EventArgs e)
    {
      _okBtn.Enabled = _iconsList.SelectedItems.Count > 0;
    }

    #endregion
  }
}
