using System;

/// <summary>Lays out a program's fields when its script has no FORM lines.</summary>
public static class ii_format_l {
    public static void format(ii_z_l z_n, ii_z_mt_l z_mt_n) { throw new NotImplementedException("issue 3: window"); }
}
