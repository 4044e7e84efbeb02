using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The start: reads the settings file beside the program, loads the script named on the command
/// line into z_n.program_a, sets the state fetch_b reads, and runs the first program.
/// Command line: ii.exe [-T] script [parameter ...]; -T runs the script as a time job.
/// A file named i?_menu.txt is a menu.
/// </summary>
public static class ii_main_l {
    [STAThread]
    public static int Main(string[] args_sx) {
        ii_program_l program_n;
        try {
            program_n = start_n(args_sx, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ii.config"));
        } catch (IOException e) {
            Console.Error.WriteLine(e.Message);
            return 2;
        }
        if (null == program_n) {
            Console.Error.WriteLine("usage: ii.exe [-T] script [parameter ...]");
            return 2;
        }
        return run_i(program_n);
    }

    /// <summary>Parses the first program and runs it: a time job runs its BEGIN section, a screen job its window.</summary>
    public static int run_i(ii_program_l program_n) {
        ii_z_l z_n = program_n.z_n;
        if (!program_n.fetch_b() || z_n.SW_OFF != program_n.z_mt_n.sw_err) return error_i(program_n);
        if ('T' == program_n.z_mt_n.program_c) {
            if (0 != program_n.section("BEGIN", ii_program_l.BEGIN)) return error_i(program_n);
            Console.WriteLine("end (" + z_n.job_name_s + ")");
            return 0;
        }
        Application.Run(program_n.z_mt_n.form_n);
        return Environment.ExitCode;
    }
    public static int error_i(ii_program_l program_n) {
        string text_s = program_n.z_n.err_s + Environment.NewLine + program_n.z_n.err2_s;
        Console.Error.WriteLine(text_s);
        if ('T' != program_n.z_mt_n.program_c && !Console.IsErrorRedirected) MessageBox.Show(text_s, program_n.z_n.job_name_s);
        return 1;
    }

    /// <summary>Reads key=value lines; blank lines and lines starting with # are skipped.</summary>
    public static Hashtable settings_n(string path_s) {
        Hashtable settings = new Hashtable();
        if (File.Exists(path_s)) foreach (string raw in File.ReadAllLines(path_s)) {
            string line_s = raw.Trim();
            int at = line_s.IndexOf('=');
            if (0 < at && !line_s.StartsWith("#")) settings[line_s.Substring(0, at).Trim().ToLowerInvariant()] = line_s.Substring(at + 1).Trim();
        }
        return settings;
    }
    private static string setting_s(Hashtable settings, string key_s, string default_s) {
        return settings.ContainsKey(key_s) ? (string)settings[key_s] : default_s;
    }

    /// <summary>Builds the session from the command line and the settings file: holder, window and the first program, already in program_list_n.a. Null without a script.</summary>
    public static ii_program_l start_n(string[] args_sx, string config_path_s) {
        int at = 0;
        string option_s = "";
        if (at < args_sx.Length && args_sx[at].StartsWith("-")) option_s = args_sx[at++].ToUpperInvariant();
        if (at >= args_sx.Length) return null;
        string path_s = Path.GetFullPath(args_sx[at++]);
        Hashtable settings = settings_n(config_path_s);
        ii_z_l z_n = new ii_z_l();
        ii_z_mt_l z_mt_n = new ii_z_mt_l(z_n);
        string file_s = Path.GetFileName(path_s).ToLowerInvariant();
        if (option_s.Contains("T")) {
            z_mt_n.program_c = 'T';
            z_n.main_program_s = "TIME";
        } else {
            z_mt_n.program_c = 11 == file_s.Length && file_s.StartsWith("i") && file_s.EndsWith("_menu.txt") ? 'M' : ' ';
            z_n.main_program_s = "MENU";
        }
        z_n.db_c = 'P';
        z_n.os_c = Environment.OSVersion.Platform == PlatformID.Win32NT ? 'W' : 'L';
        z_n.inp_out_s = setting_s(settings, "inp_out", "INP");
        z_n.lang_s = z_n.lang_system_s = setting_s(settings, "lang", "EN");
        z_n.test_s = z_n.real_test_s = setting_s(settings, "real_test", "REAL");
        z_n.system_s = z_n.system_name_s = setting_s(settings, "system", "II");
        z_n.menu_kind_s = setting_s(settings, "menu_kind", "INPUT");
        z_n.menu_permission_s = setting_s(settings, "menu_permission", "");
        z_n.menu_security_s = setting_s(settings, "menu_security", "");
        z_n.part_s = setting_s(settings, "part", "");
        z_n.title_s = setting_s(settings, "title", "");
        z_n.dir_s = Path.GetDirectoryName(path_s);
        z_n.exe_name_s = Path.GetFileName(typeof(ii_main_l).Assembly.Location);
        z_n.exe_path_s = AppDomain.CurrentDomain.BaseDirectory;
        z_n.exe_option_s = option_s;
        z_n.parameter_sx = new string[args_sx.Length - at];
        Array.Copy(args_sx, at, z_n.parameter_sx, 0, z_n.parameter_sx.Length);
        z_n.exe_param_s = string.Join(" ", z_n.parameter_sx);
        z_n.server_name_s = setting_s(settings, "host", "127.0.0.1");
        z_mt_n.sql_n.connection_s = setting_s(settings, "connection", "");

        z_n.program_name_a.AddRange(new string[] { "", "", "", "", "", "", "", "", "", "(ZZZZZZ_COPY)" });
        z_mt_n.script_v(path_s);

        if ('T' != z_mt_n.program_c) z_mt_n.form_n = new ii_form_l(z_mt_n);
        ii_program_l program_n = new ii_program_l(z_n, z_mt_n);
        z_n.add_v(z_mt_n.program_list_n.a, program_n);
        return program_n;
    }
}
