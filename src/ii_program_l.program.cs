using System.Windows.Forms;

/// <summary>Programs that start programs: PROGRAM{} in a section, the end of a program and the return to the one before it.</summary>
public partial class ii_program_l {
    /// <summary>
    /// PROGRAM{[job][,kind]}: without a job, the next PROGRAM= block of this script runs on top of
    /// this program; with one, the job file job.txt beside the script starts a chain of its own.
    /// kind (INPUT, OUTPUT, NOT) becomes z_n.menu_kind_s for a PROGRAM= line without a kind. When
    /// the program runs, z_n.sw_program is -2, so the caller stops. Returns 1 with z_n.err_s set,
    /// also when the program's BEGIN section fails (z_mt_n.sw_err).
    /// </summary>
    private int program_start_i(string args_si) {
        string[] args_sx = z_n.split_sx(args_si, ',');
        string job_s = z_n.trim_s(args_sx[0]);
        if (1 < z_n.count(args_sx) && !z_n.equal_b(z_n.trim_s(args_sx[1]), "")) z_n.menu_kind_s = z_n.upper_s(z_n.trim_s(args_sx[1]));
        if (!z_n.equal_b(job_s, "")) {
            if (!z_mt_n.job_push_b(job_s)) return 1;
        } else if (0 == sw_program_next) {
            z_n.err_s = "not found (PROGRAM=) (" + z_n.to_string_s(z_n.count(z_mt_n.program_list_n.a) + 1) + ")";
            return 1;
        }
        ii_program_l next_n = new ii_program_l(z_n, z_mt_n);
        z_mt_n.screen_push_v();
        z_n.add_v(z_mt_n.program_list_n.a, next_n);
        z_mt_n.sw_err = z_n.SW_OFF;
        bool ok = next_n.fetch_b() && z_n.SW_OFF == z_mt_n.sw_err;
        // A program whose PROGRAM= block is missing, or whose script or BEGIN fails, goes again at once.
        if (!ok || 0 <= z_n.sw_program) {
            z_mt_n.sw_err = z_n.SW_OFF;
            z_mt_n.program_pop_v();
            return ok ? 0 : 1;
        }
        z_n.sw_program = -2;
        return 0;
    }
    /// <summary>A BEGIN that fails after the login ends the program as a failing fetch_b does: the program that started it shows the message where its PROGRAM{} failed, or the message and its place are reported and the window closes.</summary>
    private void begin_failed_v() {
        z_mt_n.program_pop_v();
        if (0 == z_n.count(z_mt_n.program_list_n.a)) {
            System.Environment.ExitCode = ii_main_l.error_i(this);
            z_mt_n.form_n.Close();
            return;
        }
        z_mt_n.sw_err = z_n.SW_OFF;
        z_n.sw_program = -1;
        ii_program_l back_n = z_mt_n.program_n();
        string err_s = z_n.err_s;
        back_n.modori_prog = 0;
        back_n.main_v(Keys.None, false, 0);
        back_n.display_msg_v(err_s);
    }
    /// <summary>Ends this program: its END section runs, then the program before it goes on, or the window closes after the first. A program the END section starts runs first; its end resumes the section.</summary>
    private void end_v() {
        if (!end_b()) {
            display_msg_v(z_n.err_s);
            return;
        }
        if (-2 == z_n.sw_program) return;
        z_mt_n.program_pop_v();
        if (0 == z_n.count(z_mt_n.program_list_n.a)) {
            if (null != z_mt_n.form_n) z_mt_n.form_n.Close();
            return;
        }
        z_n.sw_program = -1;
        z_mt_n.program_n().resume_v();
    }
    /// <summary>Goes on where a section started the program that has ended: BEGIN, END and the STOP sections resume after that statement, a field's section too.</summary>
    private void resume_v() {
        if (0 == modori_prog) main_v(Keys.None, false, 0);
        else if (z_n.equal_b(modori_now_kind_s, "BEGIN")) begin2_v();
        else if (z_n.equal_b(modori_now_kind_s, "END")) end_v();
        else if (z_n.starts_with_b(modori_now_kind_s, "STOP")) {
            write_v();
            main_v(Keys.None, false, 0);
        } else {
            if (field_section_b()) next_field_v();
            main_v(Keys.None, false, 0);
        }
    }
    /// <summary>The code of the current field (its {{...}} and "=" lines), run when the field is left; false when it fails or starts a program.</summary>
    private bool field_section_b() {
        if (0 != statements_i(now_n.section1_s + now_n.section2_s, now_kind_s)) {
            display_msg_v(z_n.err_s);
            return false;
        }
        return -2 != z_n.sw_program;
    }
    /// <summary>A field a SET{} statement changed is drawn again where the screen shows it.</summary>
    private void redraw_v(ii_data_l data_ni) {
        if (set_a.Contains(data_ni)) display_v(1, data_ni, 0, 0);
        else if (data_a.Contains(data_ni) && (z_n.equal_b(program_s, "NOT") || 'M' == z_mt_n.program_c)) display_v(1, data_ni, line_offset + (0 < line_start ? line_start - 1 : 0), column_offset);
        else if (data_a.Contains(data_ni) && z_n.equal_b(program_s, "INPUT")) display_v(1, data_ni, line, column);
    }
}
