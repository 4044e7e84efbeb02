using System;
using System.Windows.Forms;

/// <summary>The screen side of ii_program_l: drawing, the key handler and the current item.</summary>
public partial class ii_program_l {
    private void display_v(string text_si, int line_ii, int column_ii, int width_ii, char color_ci) { throw new NotImplementedException("issue 3: window"); }
    private void display_v(int sw_ii, ii_data_l data_ni, string kind_si) { throw new NotImplementedException("issue 3: window"); }
    private void display_v(int shown_ii, ii_data_l data_ni, int line_ii, int column_ii) { throw new NotImplementedException("issue 3: window"); }
    private void display_v(int sw_ii) { throw new NotImplementedException("issue 3: window"); }
    private void display_msg_v(string s_si) { throw new NotImplementedException("issue 3: window"); }
    private void display_time_v() { throw new NotImplementedException("issue 3: window"); }
    private void display_page_v() { throw new NotImplementedException("issue 3: window"); }
    public void main_v(Keys key, bool b, int sw_ii) { throw new NotImplementedException("issue 3: window"); }
    private bool now_kind_b() { throw new NotImplementedException("issue 3: window"); }
}
