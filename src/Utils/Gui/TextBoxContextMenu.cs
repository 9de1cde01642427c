/*
 * Handlers for a ContextMenu over a TextBox: each action finds the text box the menu was opened on
 * and works on its selection and the clipboard, while Popup enables items to match.
 */
using System.Windows.Forms;

namespace Cynovan.Utils.Gui
{
  /// Cut / copy / paste context menu handlers for text boxes
  public static class TextBoxContextMenu
  {
    /// <summary>
    /// The item must sit directly in the ContextMenu, and the menu's source control must be a
    /// TextBox.
    /// </summary>
    static TextBox GetSourceControl(MenuItem item)
    {
      return (item.Parent as ContextMenu).SourceControl as TextBox;
    }
    public static void Cut(MenuItem item)
    {
      TextBox textBox = GetSourceControl(item);
      // The selection goes to the clipboard before it is cleared.
      Clipboard.SetDataObject(textBox.SelectedText);
      textBox.SelectedText = string.Empty;
    }
    public static void Copy(MenuItem item)
    {
      Clipboard.SetDataObject(GetSourceControl(item).SelectedText);
    }
    public static void Paste(MenuItem item)
    {
      TextBox textBox = GetSourceControl(item);
      IDataObject data = Clipboard.GetDataObject();
      // Only text data is pasted, replacing the selection or inserting at the caret.
      if (data.GetDataPresent(DataFormats.Text))
        textBox.SelectedText = (string)data.GetData(DataFormats.Text);
    }
    public static void Clear(MenuItem item)
    {
      GetSourceControl(item).SelectedText = string.Empty;
    }
    public static void SelectAll(MenuItem item)
    {
      GetSourceControl(item).SelectAll();
    }
    public static void Popup(ContextMenu menu, MenuItem cut, MenuItem copy, MenuItem paste, MenuItem delete, MenuItem selectAll)
    {
      TextBox textBox = menu.SourceControl as TextBox;
      // Null items are skipped, so a menu may leave any of them out.
      if (cut != null)
        cut.Enabled = textBox.SelectedText.Length > 0;
      if (copy != null)
        copy.Enabled = textBox.SelectedText.Length > 0;
      if (paste != null)
        paste.Enabled = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
      if (delete != null)
        delete.Enabled = textBox.SelectedText.Length > 0;
      if (selectAll != null)
        selectAll.Enabled = textBox.Text.Length > 0;
    }
  }
}
