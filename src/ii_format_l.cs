using System;

/// <summary>
/// Lays out the running program's DATA fields when its script has no FORM lines, in the units
/// the FORM layout uses (item lines relative to the form, columns 1-based). A menu or NOT program
/// gets a static page with one field a line, after a title column as wide as the widest title.
/// A list gets one header line of titles over a row of fields, each column as wide as its title
/// or field, after the INPUT message and mode cells (13 columns) or the OUTPUT C_0 marker (2).
/// </summary>
public static class ii_format_l {
    public static void format(ii_z_l z_n, ii_z_mt_l z_mt_n) {
        ii_program_l p = z_mt_n.program_n();
        bool page_b = 'M' == z_mt_n.program_c || z_n.equal_b(p.program_s, "NOT");
        int title_width = 0, row = 0, right = 0, k;
        int column = z_n.equal_b(p.program_s, "INPUT") ? 14 : z_n.equal_b(p.program_s, "OUTPUT") && 1 == p.CONTROL_IX[ii_program_l.C_0] ? 3 : 1;
        for (k = 1; z_n.count(p.data_a) > k; k++) if ('N' != ((ii_data_l)z_n.get_n(p.data_a, k)).mark2_c) title_width = Math.Max(title_width, z_n.form_length(((ii_data_l)z_n.get_n(p.data_a, k)).title_s));
        for (k = 1; z_n.count(p.data_a) > k; k++) {
            ii_data_l data_n = (ii_data_l)z_n.get_n(p.data_a, k);
            if ('N' == data_n.mark2_c) continue;
            // A field without a width takes its title's, at least 1.
            if (0 == data_n.length0) data_n.length0 = data_n.length1 = Math.Max(1, z_n.form_length(data_n.title_s));
            ii_data_l title_n = new ii_data_l(z_n);
            title_n.data_s = title_n.title_s = data_n.title_s;
            title_n.length0 = title_n.length1 = z_n.form_length(data_n.title_s);
            title_n.org_color_v("N", z_n);
            title_n.line = page_b ? row : 0;
            title_n.column = page_b ? 1 : column;
            if (0 < title_n.length0) z_n.add_v(p.form_data_a, title_n);
            data_n.line = page_b ? row++ : 1;
            data_n.column = page_b ? title_width + 2 : column;
            column += Math.Max(title_n.length0, data_n.length0) + 1;
            right = Math.Max(right, data_n.column + data_n.length0 - 1);
        }
        // Wider than the desktop: the window scrolls x; it takes the desktop width unless C_WIDTH keeps its size.
        if (z_mt_n.form_x_desktop < right) {
            if (0 == p.CONTROL_IX[ii_program_l.C_WIDTH]) p.form_x_max = z_mt_n.form_x_desktop;
            p.form_right_max = right;
            p.sw_x_scroll = 1;
            p.sw_resize_b = true;
        }
        if (page_b) page_v(z_n, z_mt_n, p, row);
        else list_v(z_n, z_mt_n, p);
    }
    // The static page, drawn like FORM lines at line_offset + line_start - 1; taller than the
    // desktop it scrolls y, shorter it shrinks the window unless C_HIGH is set.
    private static void page_v(ii_z_l z_n, ii_z_mt_l z_mt_n, ii_program_l p, int rows) {
        int k;
        p.scroll_y_line_top = 4;
        for (k = 0; z_n.count(p.form_data_a) > k; k++) p.display_v(1, (ii_data_l)z_n.get_n(p.form_data_a, k), p.line_offset + p.line_start - 1, p.column_offset);
        for (k = p.data_start; z_n.count(p.data_a) > k; k++) if ('N' != ((ii_data_l)z_n.get_n(p.data_a, k)).mark2_c) p.display_v(1, (ii_data_l)z_n.get_n(p.data_a, k), p.line_offset + p.line_start - 1, p.column_offset);
        p.line_max = p.line_start + rows - 1;
        if (z_mt_n.form_y_desktop < p.line_max) {
            if (0 == p.CONTROL_IX[ii_program_l.C_HIGH]) p.form_y_max = z_mt_n.form_y_desktop;
            p.sw_y_scroll = 1;
        } else if (0 == p.CONTROL_IX[ii_program_l.C_HIGH]) p.form_y_max = p.line_max;
        p.sw_resize_b = true;
    }
    // The list: the header at line_start, rows below it as many as the desktop holds (capped by
    // LINE=), '=' rules above and below, as fetch_b lays out a one-line FORM0 block.
    private static void list_v(ii_z_l z_n, ii_z_mt_l z_mt_n, ii_program_l p) {
        ((ii_data_l)z_n.get_n(p.data_a, ii_program_l.START)).line = 1;
        p.form_occurs_start = 1;
        p.line_offset = 1;
        p.line_start = 4 > p.click_set_bottom ? 5 : p.click_set_bottom + 2;
        p.click_data_top = p.line_start - 1;
        p.line_occurs = (0 == p.CONTROL_IX[ii_program_l.C_HIGH] ? z_mt_n.form_y_desktop : p.form_y_max) - p.click_data_top - 1 - p.form_occurs_start;
        if (0 != p.line_default && p.line_occurs > p.line_default) p.line_occurs = p.line_default;
        if (1 > p.line_occurs) p.line_occurs = 1;
        for (int k = 0; z_n.count(p.form_data_a) > k; k++) p.display_v(1, (ii_data_l)z_n.get_n(p.form_data_a, k), p.line_start, 0);
        string rule_s = z_n.pad_end_s("", z_n.X_MAX, '=');
        p.click_data_bottom = p.line_start + p.line_occurs + p.form_occurs_start;
        p.form_y_max = p.click_data_bottom + 1;
        p.paint_list_n.add_v(rule_s, p.click_data_top, 1, z_n.X_MAX, z_n.font_s, z_n.Font_n, z_n.Brush_nx[z_mt_n.BACKCOLOR], z_n, z_mt_n);
        p.paint_list_n.add_v(rule_s, p.click_data_bottom, 1, z_n.X_MAX, z_n.font_s, z_n.Font_n, z_n.Brush_nx[z_mt_n.BACKCOLOR], z_n, z_mt_n);
        p.sw_y_scroll = 2;
        p.sw_resize_b = true;
        p.column_occurs = 1;
    }
}
