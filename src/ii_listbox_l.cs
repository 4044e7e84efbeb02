/// <summary>The list box of the window: its comment text (_LIST_BOX_COMMENT, _CHECK2).</summary>
public class ii_listbox_l {
    public string comment_s = "";
}
