using System;
using System.Drawing;
using System.Windows.Forms;

public class ii_sc_l {
    public ii_scroll_l x_scroll_n = new ii_scroll_l(), y_scroll_n = new ii_scroll_l();
    public void resize_v(int sw_ii) { throw new NotImplementedException("issue 3: window"); }
}
public class ii_scroll_l {
    public int get_max() { throw new NotImplementedException("issue 3: window"); }
    public int get_large() { throw new NotImplementedException("issue 3: window"); }
    public void set_value_v(int i_ii) { throw new NotImplementedException("issue 3: window"); }
    public void set_max_large_v(int max_ii, int large_ii) { throw new NotImplementedException("issue 3: window"); }
}
public class ii_form_l : Form {
    public void repaint_v() { Invalidate(); }
}
public class ii_listbox_l {
    public string comment_s = "";
}
public class ii_paint_list_l {
    public void add_v(string text_s, int line_ii, int column_ii, int width_ii, string font_s, Font font_n, Brush brush_n, ii_z_l z_n, ii_z_mt_l z_mt_n) { throw new NotImplementedException("issue 3: window"); }
    public void on_paint_v(ii_z_l z_n, ii_z_mt_l z_mt_n) { throw new NotImplementedException("issue 3: window"); }
}
public class ii_keyboard_l {
    public int get_unicode() { throw new NotImplementedException("issue 3: window"); }
}
public class ii_read_l {
    public string read_data_s = "";
}
