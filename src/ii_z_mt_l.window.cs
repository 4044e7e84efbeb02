using System;

/// <summary>The window side of the holder.</summary>
public partial class ii_z_mt_l {
    public void title_bar_v() { throw new NotImplementedException("issue 3: window"); }
}
