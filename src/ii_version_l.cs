/// <summary>The runtime's version, shown by _VERSION1 and _VERSION2.</summary>
public static class ii_version_l {
    public static int VERSION1 = 1;
    public static int VERSION2 = 0;
}
