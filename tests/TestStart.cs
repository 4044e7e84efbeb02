/*
 * Writes the script lines to a uniquely named temporary file and starts a program on it through
 * ii_main_l.start_n, using the ii.config found beside the test binaries.
 */
using System.IO;

/// <summary>Creates a program the way the start does, from script lines written to a temporary file.</summary>
public static class TestStart {
    public static ii_program_l program_n(string option_s, params string[] lines_sx) {
        return program_n(option_s, lines_sx, new string[0]);
    }
    public static ii_program_l program_n(string option_s, string[] lines_sx, params string[] parameters_sx) {
        string path_s = Path.Combine(Path.GetTempPath(), "ii_test_" + System.Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllLines(path_s, lines_sx);
        System.Collections.Generic.List<string> args_a = new System.Collections.Generic.List<string>();
        // An empty option adds no argument, so the file path comes first and the parameters follow
        // it.
        if ("" != option_s) args_a.Add(option_s);
        args_a.Add(path_s);
        args_a.AddRange(parameters_sx);
        return ii_main_l.start_n(args_a.ToArray(), Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ii.config"));
    }
}
