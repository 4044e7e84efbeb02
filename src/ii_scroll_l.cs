using System;
using System.Windows.Forms;

/// <summary>
/// One scroll bar of the window. As with any ScrollBar, the user reaches values 0 to
/// Maximum - LargeChange + 1, which is the range scroll_y_v clamps to.
/// </summary>
public class ii_scroll_l {
    public ScrollBar bar_n;

    public int get_max() { return bar_n.Maximum; }
    public int get_large() { return bar_n.LargeChange; }
    public void set_value_v(int i_ii) { bar_n.Value = Math.Max(bar_n.Minimum, Math.Min(bar_n.Maximum, i_ii)); }
    /// <summary>A bar with nothing to scroll (maximum 0) is hidden; the window makes room for the bars in use.</summary>
    public void set_max_large_v(int max_ii, int large_ii) {
        bar_n.Maximum = Math.Max(0, max_ii);
        bar_n.LargeChange = Math.Max(1, large_ii);
        bar_n.Visible = 0 < max_ii;
        if (bar_n.Parent is ii_form_l) ((ii_form_l)bar_n.Parent).size_v();
    }
}
