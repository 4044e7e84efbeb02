using System.Collections;
using System.IO;

/// <summary>The holder's side of programs that start programs: the saved screens and the jobs started from a menu.</summary>
public partial class ii_z_mt_l {
    // A saved screen per program started on top of another; a saved chain per job started from a menu.
    private ArrayList screen_a = new ArrayList(), job_a = new ArrayList();

    public void screen_push_v() {
        if (null == form_n) return;
        z_n.add_v(screen_a, form_n.piece_a);
        form_n.piece_a = new ArrayList();
        form_n.msg_v("");
    }
    /// <summary>Loads a job file beside the running script as a new chain of programs, with a cache of COPY=@ blocks of its own; the menu's chain and cache come back when the job ends.</summary>
    public bool job_push_b(string job_si) {
        string path_s = Path.Combine(z_n.dir_s, job_si + ".txt");
        if (!File.Exists(path_s)) path_s = Path.Combine(z_n.dir_s, z_n.lower_s(job_si) + ".txt");
        if (!File.Exists(path_s)) {
            z_n.err_s = "not found (job) (" + job_si + ")";
            return false;
        }
        z_n.add_v(job_a, new object[] { z_n.program_a, z_n.program_a_max, z_n.program_name_a[1], program_list_n.a, program_c, z_n.job_s, z_n.copy_etc_name_a, z_n.copy_etc_start_a, z_n.copy_etc_end_a });
        script_v(path_s);
        z_n.copy_etc_name_a = new ArrayList();
        z_n.copy_etc_start_a = new ArrayList();
        z_n.copy_etc_end_a = new ArrayList();
        program_list_n.a = new ArrayList();
        program_c = ' ';
        return true;
    }
    /// <summary>Loads a script into z_n.program_a, three entries a line (file number 1, sequence, text); the file is program_name_a[1] and names the job.</summary>
    public void script_v(string path_si) {
        int seq = 0;
        z_n.program_a = new ArrayList();
        foreach (string raw_s in File.ReadAllLines(path_si)) {
            z_n.add_v(z_n.program_a, "1");
            z_n.add_v(z_n.program_a, z_n.to_string_s(++seq));
            z_n.add_v(z_n.program_a, raw_s);
        }
        z_n.program_a_max = z_n.count(z_n.program_a);
        z_n.program_name_a[1] = path_si;
        z_n.job_s = z_n.job_name_s = Path.GetFileNameWithoutExtension(path_si);
    }
    /// <summary>Takes the running program off the chain and shows the screen of the one before it; the first program of a job gives the menu back.</summary>
    public void program_pop_v() {
        z_n.remove_v(program_list_n.a, z_n.count(program_list_n.a) - 1);
        if (0 == z_n.count(program_list_n.a) && 0 < z_n.count(job_a)) {
            object[] job_nx = (object[])z_n.get_n(job_a, z_n.count(job_a) - 1);
            z_n.remove_v(job_a, z_n.count(job_a) - 1);
            z_n.program_a = (ArrayList)job_nx[0];
            z_n.program_a_max = (int)job_nx[1];
            z_n.program_name_a[1] = job_nx[2];
            program_list_n.a = (ArrayList)job_nx[3];
            program_c = (char)job_nx[4];
            z_n.job_s = z_n.job_name_s = (string)job_nx[5];
            z_n.copy_etc_name_a = (ArrayList)job_nx[6];
            z_n.copy_etc_start_a = (ArrayList)job_nx[7];
            z_n.copy_etc_end_a = (ArrayList)job_nx[8];
        }
        if (null == form_n || 0 == z_n.count(screen_a)) return;
        form_n.piece_a = (ArrayList)z_n.get_n(screen_a, z_n.count(screen_a) - 1);
        z_n.remove_v(screen_a, z_n.count(screen_a) - 1);
        if (0 == z_n.count(program_list_n.a)) return;
        sc_n.resize_v(1);
        title_bar_v();
        form_n.msg_v("");
    }
}
