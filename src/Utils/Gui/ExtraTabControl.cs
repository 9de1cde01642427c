using System;
using System.Windows.Forms;

namespace Cynovan.Utils.Gui
{
  /// Show / hide tab pages while keeping their original order
  public static class ExtraTabControl
  {
    /// <summary>
    /// Must run once while every page is present; the stored index is the order EnableTab restores.
    /// </summary>
    public static void TagTabPages(TabControl tabCtrl)
    {
      for (int i = 0; i < tabCtrl.TabPages.Count; ++i)
        tabCtrl.TabPages[i].Tag = i;
    }
    public static void EnableTab(TabControl tabCtrl, TabPage tab)
    {
      // Re-enabling a shown page does nothing, so no duplicate is inserted.
      if (tabCtrl.TabPages.Contains(tab))
        return;
      for (int i = 0; i < tabCtrl.TabPages.Count; ++i)
      {
        // Inserts before the first page with a higher original index, keeping the original order.
        if (Convert.ToInt32(tabCtrl.TabPages[i].Tag) > Convert.ToInt32(tab.Tag))
        {
          tabCtrl.TabPages.Insert(i, tab);
          return;
        }
      }
      tabCtrl.TabPages.Add(tab);
    }
    public static void DisableTab(TabControl tabCtrl, TabPage tab)
    {
      int index = tabCtrl.TabPages.IndexOf(tab);
      if (index < 0)
        return;
      // The selected index is restored after removal so the selection does not jump to the first
      // page. A page removed before it moves the selected page one place down.
      int selectedIndex = tabCtrl.SelectedIndex;
      tabCtrl.TabPages.RemoveAt(index);
      tabCtrl.SelectedIndex = index < selectedIndex ? selectedIndex - 1 : selectedIndex;
    }
  }
}
