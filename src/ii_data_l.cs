using System.Drawing;

/// <summary>One item of a script: a DATA, SET or WORK field, a section slot, a table column or a piece of form text.</summary>
public class ii_data_l {
    public string name_s = "", title_s = "", data_s = "", data_save_s = "", type1_s = " ", alias_s = "", where_s = "", select_s = "";
    public string check_s = "", check2_s = "", click_s = "", input_s = "", message_s = "", section1_s = "", section2_s = "";
    public string mark3_s = "", mark4_s = "", dictionary_check_s = "", dictionary_left_s = "", dictionary_table_s = "", font_s = "";
    public char mark1_c = ' ', mark2_c = ' ', type2_c = ' ';
    public int line, column, length0, length1, length2, filler, mark5;
    public Font Font_n;
    public Brush Brush_n = Brushes.Black, org_Brush_n = Brushes.Black, save_Brush_n = Brushes.Black;

    public ii_data_l() { }
    public ii_data_l(ii_z_l z_n) {
        font_s = z_n.font_s;
        Font_n = z_n.Font_n;
    }

    /// <summary>Brush of a colour code: a number indexes z_n.Brush_nx; N normal, L list, R red, W white, G green.</summary>
    public static Brush color_n(string code_s, ii_z_l z_n) {
        int i = z_n.to_int(code_s, '+', 0, 0);
        if (z_n.return_b && i < z_n.Brush_nx.Length) return z_n.Brush_nx[i];
        switch (z_n.get_c(z_n.upper_s(code_s), 0)) {
            case 'L': return Brushes.Blue;
            case 'R': return Brushes.Red;
            case 'W': return Brushes.White;
            case 'G': return Brushes.Green;
            default: return Brushes.Black;
        }
    }
    public void org_color_v(string code_s, ii_z_l z_n) {
        Brush_n = org_Brush_n = color_n(code_s, z_n);
    }

    /// <summary>True when the value read back from the database still equals the saved value: numbers compare by value, text without trailing blanks.</summary>
    public bool compare_save_b(string db_s, ii_z_l z_n) {
        if (z_n.equal_b(z_n.get_c(type1_s, 0), '+', '-')) {
            decimal a = z_n.to_decimal_d(db_s, '-', 0, 0); bool ok = z_n.return_b;
            decimal b = z_n.to_decimal_d(data_save_s, '-', 0, 0);
            if (ok && z_n.return_b) return a == b;
        }
        return z_n.equal_b(z_n.trim_end_s(db_s), z_n.trim_end_s(data_save_s));
    }
}
