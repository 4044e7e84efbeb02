/// <summary>The caret in the current field: its position in the field's text, 0 before the first character.</summary>
public class ii_keyboard_l {
    public int unicode;

    public int get_unicode() { return unicode; }
}
