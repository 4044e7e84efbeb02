/// <summary>The window side of the holder.</summary>
public partial class ii_z_mt_l {
    /// <summary>The title bar: the system name, then [title] for a menu or (job name) for a job, as on line 1.</summary>
    public void title_bar_v() {
        if (null != form_n) form_n.Text = z_n.system_name_s + " " + ('M' == program_c ? "[" + z_n.title_s + "]" : "(" + z_n.job_name_s + ")");
    }
}
