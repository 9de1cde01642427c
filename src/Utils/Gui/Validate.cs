/*
 * Validating-event helpers for text boxes: on bad input they cancel the event when one is given,
 * switch to the tab holding the control, focus it and show a message box. WarnUser keeps static
 * state shared by all calls so that the same message repeated within 200 ms is shown once.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Utils.Gui
{
  /// Validation of text box input with a warning to the user
  public static class Validate
  {
    static string _lastWarnMessage = string.Empty;
    /// <summary>
    /// Starting 60 seconds in the past lets the first warning through.
    /// </summary>
    static int _lastWarnTickCount = Environment.TickCount - 60000;

    static uint ElapsedTickCount(int tick)
    {
      // The unchecked subtraction and uint cast keep the elapsed time right when TickCount wraps
      // from int.MaxValue to negative values.
      return (uint)(Environment.TickCount - tick);
    }
    static void SelectParentTab(Control control)
    {
      // Only a control placed directly on a TabPage switches tabs.
      if (control.Parent != null && control.Parent is TabPage)
      {
        TabPage page = (TabPage)control.Parent;
        TabControl tabCtrl = (TabControl)page.Parent;
        tabCtrl.SelectedIndex = tabCtrl.TabPages.IndexOf(page);
      }
    }
    public static bool WarnIfInvalidMonthDay(TextBox control, string valueName, bool allowEmptyString, CancelEventArgs e)
    {
      bool invalid;
      if (allowEmptyString && control.Text == string.Empty)
        invalid = false;
      else
      {
        DateTime date;
        // February days above 28 count as invalid, so 29 February is refused even when it parses.
        if (DateTimeCF.TryParseExact(control.Text, ExtraDateTime.ShortMonthDayParseFormat, null, DateTimeStyles.None, out date))
          invalid = date.Month == 2 && date.Day > 28;
        else
          invalid = true;
      }
      if (invalid)
      {
        if (e != null)
          e.Cancel = true;
        SelectParentTab(control);
        control.Focus();
        // Empty text means the required value is missing; otherwise the format or value is wrong.
        if (control.Text == string.Empty)
          WarnUser(string.Format(Resources.ErrorTheValueIsRequired, valueName));
        else
          WarnUser(string.Format(Resources.ErrorInvalidMonthDay, valueName));
      }
      return invalid;
    }
    public static bool WarnIfOutOfRange(TextBox control, double min, double max, string valueName, bool allowEmptyString, CancelEventArgs e)
    {
      bool invalid;
      if (allowEmptyString && control.Text == string.Empty)
        invalid = false;
      else
      {
        double value;
        // Bounds are inclusive: with min 0 and max 10, 10 passes and 10.5 fails.
        if (DoubleCF.TryParse(control.Text, out value))
          invalid = value < min || value > max;
        else
          invalid = true;
      }
      if (invalid)
      {
        if (e != null)
          e.Cancel = true;
        SelectParentTab(control);
        control.Focus();
        if (control.Text == string.Empty)
          WarnUser(string.Format(Resources.ErrorTheValueIsRequired, valueName));
        else
          WarnUser(string.Format(Resources.ErrorTheValueMustBeInRange, valueName, min, max));
      }
      return invalid;
    }
    static void WarnUser(string message)
    {
      if (ElapsedTickCount(_lastWarnTickCount) >= 200u || message != _lastWarnMessage)
      {
        MessageBox.Show(message, Resources.ErrorTitle);
        _lastWarnMessage = message;
        _lastWarnTickCount = Environment.TickCount;
      }
    }
    public static void WarnUserAboutControl(string message, Control control)
    {
      MessageBox.Show(message, Resources.ErrorTitle);
      SelectParentTab(control);
      control.Focus();
    }
    public static bool WarnIfInvalidAes128Key(TextBox control, bool allowEmptyString, CancelEventArgs e)
    {
      byte[] key;
      // Whitespace-only text counts as empty; this warning goes through WarnUserAboutControl,
      // which is not throttled.
      bool invalid = (!allowEmptyString || control.Text.Trim() != string.Empty)
        && !ByteArray.TryParse(control.Text.Trim(), out key, 16, 16);
      if (invalid)
      {
        if (e != null)
          e.Cancel = true;
        WarnUserAboutControl(Resources.ErrorInvalidAesKey, control);
      }
      return invalid;
    }
  }
}
