using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The window: a grid of lines and columns (1-based) in the fixed-pitch font, painted from what
/// display_v recorded (piece_a) over the running program's paint list, with a message line below
/// the grid and the two scroll bars. Keys go to the running program's main_v, typed characters
/// to its input_v.
/// </summary>
public class ii_form_l : Form {
    public ii_z_mt_l z_mt_n;
    // Pieces of text put by display_v: data_s at line/column, length0 columns wide, in Brush_n;
    // mark2_c '#' marks an input cell, drawn on its own background.
    public ArrayList piece_a = new ArrayList();
    public string msg_s = "";
    public int caret_line, caret_column;
    private int columns, lines;
    private float cell_x, cell_y;
    private ScrollBar x_bar_n, y_bar_n;

    public ii_form_l(ii_z_mt_l z_mt_ni) {
        z_mt_n = z_mt_ni;
        ii_z_l z_n = z_mt_n.z_n;
        using (Bitmap bitmap_n = new Bitmap(1, 1))
        using (Graphics g = Graphics.FromImage(bitmap_n)) {
            cell_x = g.MeasureString(new string('M', 10), z_n.Font_n, PointF.Empty, StringFormat.GenericTypographic).Width / 10;
            cell_y = z_n.Font_n.GetHeight(g);
        }
        BackColor = ((SolidBrush)z_n.Brush_nx[z_mt_n.BACKCOLOR]).Color;
        DoubleBuffered = true;
        KeyPreview = true;
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        x_bar_n = z_mt_n.sc_n.x_scroll_n.bar_n = new HScrollBar();
        y_bar_n = z_mt_n.sc_n.y_scroll_n.bar_n = new VScrollBar();
        foreach (ScrollBar bar_n in new ScrollBar[] { x_bar_n, y_bar_n }) {
            bar_n.TabStop = false;
            bar_n.Visible = false;
            bar_n.Maximum = 0;
            bar_n.Scroll += scroll_v;
            Controls.Add(bar_n);
        }
        x_bar_n.Dock = DockStyle.Bottom;
        y_bar_n.Dock = DockStyle.Right;
        z_mt_n.sc_n.form_n = this;
        size_v(z_n.X_MAX, z_n.Y_MAX);
    }

    public void repaint_v() { Invalidate(); }

    /// <summary>Client size for a grid of columns x lines, the message line and the bars in use (a bar is in use with a maximum).</summary>
    public void size_v(int columns_ii, int lines_ii) {
        columns = columns_ii;
        lines = lines_ii;
        size_v();
    }
    public void size_v() {
        ClientSize = new Size((int)Math.Ceiling(columns * cell_x) + (0 < y_bar_n.Maximum ? y_bar_n.Width : 0),
            (int)Math.Ceiling((lines + 1) * cell_y) + (0 < x_bar_n.Maximum ? x_bar_n.Height : 0));
        Invalidate();
    }

    /// <summary>Puts text at a cell; it replaces the piece that started there.</summary>
    public void put_v(string text_s, int line_ii, int column_ii, int width_ii, Brush brush_n, char mark_ci) {
        ii_z_l z_n = z_mt_n.z_n;
        for (int k = z_n.count(piece_a) - 1; 0 <= k; k--) if (((ii_data_l)z_n.get_n(piece_a, k)).line == line_ii && ((ii_data_l)z_n.get_n(piece_a, k)).column == column_ii) z_n.remove_v(piece_a, k);
        ii_data_l piece_n = new ii_data_l();
        piece_n.data_s = text_s;
        piece_n.line = line_ii;
        piece_n.column = column_ii;
        piece_n.length0 = width_ii;
        piece_n.Brush_n = brush_n;
        piece_n.mark2_c = mark_ci;
        z_n.add_v(piece_a, piece_n);
        Invalidate();
    }
    /// <summary>The caret cell; line 0 hides it.</summary>
    public void caret_v(int line_ii, int column_ii) {
        caret_line = line_ii;
        caret_column = column_ii;
        Invalidate();
    }
    public void msg_v(string s_si) {
        msg_s = s_si;
        Refresh();
    }

    // Keys that are no characters go to main_v with their modifiers; characters come as KeyPress.
    protected override bool ProcessCmdKey(ref Message msg, Keys key_data) {
        switch (key_data & Keys.KeyCode) {
            case Keys.Return: case Keys.Escape: case Keys.Back: case Keys.Left: case Keys.Right:
            case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown:
                z_mt_n.program_n().main_v(key_data, false, 0);
                return true;
        }
        return base.ProcessCmdKey(ref msg, key_data);
    }
    protected override void OnKeyPress(KeyPressEventArgs e) {
        if (!char.IsControl(e.KeyChar)) z_mt_n.program_n().input_v(e.KeyChar);
        e.Handled = true;
    }
    // A click goes to the running program's click_v as the cell under the pointer, where the lines
    // and columns shown stand after scrolling (offset_y_i, offset_x_i).
    protected override void OnMouseClick(MouseEventArgs e) {
        base.OnMouseClick(e);
        if (0 == z_mt_n.z_n.count(z_mt_n.program_list_n.a)) return;
        ii_program_l program_n = z_mt_n.program_n();
        int line_i = (int)(e.Y / cell_y) + 1;
        line_i += program_n.offset_y_i(line_i, 0);
        program_n.click_v(line_i, (int)(e.X / cell_x) + 1 + program_n.offset_x_i(line_i));
    }
    // A bar moved by the user calls the program's scroll methods, which set the bar's value.
    private void scroll_v(object sender, ScrollEventArgs e) {
        ii_program_l program_n = z_mt_n.program_n();
        bool y_b = sender == y_bar_n;
        switch (e.Type) {
            case ScrollEventType.SmallIncrement: if (y_b) program_n.scroll_y_line_down_v(0); else program_n.scroll_x_line_down_v(); break;
            case ScrollEventType.SmallDecrement: if (y_b) program_n.scroll_y_line_up_v(0); else program_n.scroll_x_line_up_v(); break;
            case ScrollEventType.LargeIncrement: if (y_b) program_n.scroll_y_page_down_v(0); else program_n.scroll_x_page_down_v(); break;
            case ScrollEventType.LargeDecrement: if (y_b) program_n.scroll_y_page_up_v(0); else program_n.scroll_x_page_up_v(); break;
            case ScrollEventType.ThumbTrack: case ScrollEventType.ThumbPosition: if (y_b) program_n.scroll_y_v(e.NewValue + 1, 0); else program_n.scroll_x_v(e.NewValue); break;
            default: return;
        }
        e.NewValue = ((ScrollBar)sender).Value;
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        if (0 == z_mt_n.z_n.count(z_mt_n.program_list_n.a)) return;
        ii_program_l program_n = z_mt_n.program_n();
        Graphics g = e.Graphics;
        g.SetClip(new RectangleF(0, 0, program_n.form_x_max * cell_x, program_n.form_y_max * cell_y));
        foreach (ii_data_l item_n in program_n.paint_list_n.a) draw_v(g, program_n, item_n, true);
        foreach (ii_data_l piece_n in piece_a) draw_v(g, program_n, piece_n, false);
        if (0 < caret_line) {
            RectangleF cell_n = cell_rectangle(program_n, caret_line, caret_column, 1);
            if (shown_b(program_n, caret_line, caret_column)) g.FillRectangle(Brushes.Black, cell_n.X, cell_n.Y, 2, cell_y);
        }
        g.ResetClip();
        g.DrawString(msg_s, z_mt_n.z_n.Font_n, Brushes.Red, 0, program_n.form_y_max * cell_y, StringFormat.GenericTypographic);
    }
    // Lines from scroll_y_line_top move up by the y offset and vanish under the fixed lines; lines
    // below the SET area move left by the x offset (offset_y_i, offset_x_i).
    private bool shown_b(ii_program_l program_n, int line_ii, int column_ii) {
        return line_ii < program_n.scroll_y_line_top || line_ii - program_n.offset_y_i(line_ii, column_ii) >= program_n.scroll_y_line_top;
    }
    private RectangleF cell_rectangle(ii_program_l program_n, int line_ii, int column_ii, int width_ii) {
        return new RectangleF((column_ii - 1 - program_n.offset_x_i(line_ii)) * cell_x, (line_ii - program_n.offset_y_i(line_ii, column_ii) - 1) * cell_y, width_ii * cell_x, cell_y);
    }
    private void draw_v(Graphics g, ii_program_l program_n, ii_data_l item_n, bool paint_b) {
        if (!shown_b(program_n, item_n.line, item_n.column)) return;
        RectangleF cell_n = cell_rectangle(program_n, item_n.line, item_n.column, item_n.length0);
        Brush text_n = item_n.Brush_n;
        if (paint_b && "" == item_n.data_s) {
            using (Pen pen_n = new Pen(item_n.Brush_n)) g.DrawRectangle(pen_n, cell_n.X, cell_n.Y, cell_n.Width - 1, cell_n.Height - 1);
            return;
        }
        if (paint_b) {
            g.FillRectangle(item_n.Brush_n, cell_n);
            text_n = Brushes.Black;
        } else if ('#' == item_n.mark2_c) g.FillRectangle(Brushes.Gainsboro, cell_n);
        g.DrawString(item_n.data_s, z_mt_n.z_n.Font_n, text_n, cell_n.X, cell_n.Y, StringFormat.GenericTypographic);
    }
}
