/// <summary>By-reference holder: a called method fills s, c or i for its caller.</summary>
public class ii_zz_l {
    public string s = "";
    public char c = ' ';
    public int i;
}
