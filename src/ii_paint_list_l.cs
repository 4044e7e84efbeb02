using System.Collections;
using System.Drawing;

/// <summary>
/// A program's static paint items, drawn under the text of display_v: a band of text on its
/// brush (the '=' rules on the background colour), or an empty box framed in its brush (the SET
/// field boxes).
/// </summary>
public class ii_paint_list_l {
    public ArrayList a = new ArrayList();

    public void add_v(string text_s, int line_ii, int column_ii, int width_ii, string font_s, Font font_n, Brush brush_n, ii_z_l z_n, ii_z_mt_l z_mt_n) {
        ii_data_l item_n = new ii_data_l();
        item_n.data_s = text_s;
        item_n.line = line_ii;
        item_n.column = column_ii;
        item_n.length0 = width_ii;
        item_n.font_s = font_s;
        item_n.Font_n = font_n;
        item_n.Brush_n = brush_n;
        z_n.add_v(a, item_n);
        on_paint_v(z_n, z_mt_n);
    }
    public void on_paint_v(ii_z_l z_n, ii_z_mt_l z_mt_n) {
        if (null != z_mt_n.form_n) z_mt_n.form_n.repaint_v();
    }
}
