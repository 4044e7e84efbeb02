using System.IO;

/// <summary>Creates a program the way the start does, from script lines written to a temporary file.</summary>
public static class TestStart {
    public static ii_program_l program_n(string option_s, params string[] lines_sx) {
        string path_s = Path.Combine(Path.GetTempPath(), "ii_test_" + System.Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllLines(path_s, lines_sx);
        return ii_main_l.start_n("" == option_s ? new[] { path_s } : new[] { option_s, path_s }, Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ii.config"));
    }
}
