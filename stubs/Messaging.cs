// Stand-in for the designer engine, which is not available: its message boxes. The message texts
// live in the engine's catalogs, which we do not have, so a box shows the catalog and the key.
using System;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
  public static class VSDMessaging
  {
    #region Members

    private static Func<string, DialogResult> _testAnswer;

    #endregion

    #region Properties

    /// <summary>
    /// Set by tests only: when set, it is called with the key of each message in place of showing
    /// a box, and its result is the user's answer.
    /// </summary>
    public static Func<string, DialogResult> TestAnswer
    {
      get{return _testAnswer;}
      set{_testAnswer=value;}
    }

    #endregion

    #region Methods

    public static void ShowNLSMessage(string iCatalog, string iKey, params object[] iArgs)
    {
      if (_testAnswer != null)
      {
        _testAnswer(iKey);
        return;
      }
      MessageBox.Show(iCatalog + " / " + iKey, iCatalog);
    }

    public static DialogResult ShowNLSYesNoMessage(string iCatalog, string iKey, DialogResult iDefaultAnswer)
    {
      if (_testAnswer != null)
        return _testAnswer(iKey);
      MessageBoxDefaultButton defaultButton = iDefaultAnswer == DialogResult.No ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;
      return MessageBox.Show(iCatalog + " / " + iKey, iCatalog, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
    }

    #endregion
  }
}
