/// <summary>The scroll container of the window: its two bars and its size in lines and columns.</summary>
public class ii_sc_l {
    public ii_scroll_l x_scroll_n = new ii_scroll_l(), y_scroll_n = new ii_scroll_l();
    public ii_form_l form_n;

    /// <summary>
    /// Fits the window to the running program's form_x_max x form_y_max and sets the bars: x up to
    /// form_right_max when the form is wider than the window, y as fetch_b or run_sql_b computed it.
    /// </summary>
    public void resize_v(int sw_ii) {
        if (null == form_n) return;
        ii_program_l program_n = form_n.z_mt_n.program_n();
        x_scroll_n.set_max_large_v(1 == program_n.sw_x_scroll ? program_n.form_right_max : 0, program_n.form_x_max + 1);
        y_scroll_n.set_max_large_v(program_n.y_maximum, program_n.y_largechange);
        form_n.size_v(program_n.form_x_max, program_n.form_y_max);
    }
}
