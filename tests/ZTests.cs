using Xunit;

/// <summary>The ii_z_l rules the parser and the resolver rest on.</summary>
public class ZTests {
    private readonly ii_z_l z_n = new ii_z_l();

    [Theory]
    [InlineData("abc", 3, 1, "")]
    [InlineData("abc", 2, 5, "c")]
    [InlineData("", 0, 1, "")]
    [InlineData("abcdef", 1, 2, "bc")]
    public void substring_clamps_to_the_text(string s, int start, int len, string want) {
        Assert.Equal(want, z_n.substring_s(s, start, len));
        Assert.Equal(z_n.substring_s(s, start, int.MaxValue), z_n.substring_s(s, start));
    }

    [Theory]
    [InlineData("12", '+', 12, true)]
    [InlineData("-3", '+', 0, false)]
    [InlineData("-3", '-', -3, true)]
    [InlineData("1x", '-', 0, false)]
    [InlineData("", '-', 0, false)]
    public void to_int_reports_success_in_return_b(string s, char sign, int want, bool ok) {
        Assert.Equal(want, z_n.to_int(s, sign, 0, 1));
        Assert.Equal(ok, z_n.return_b);
    }

    [Fact]
    public void equal_b_is_true_when_any_value_matches() {
        Assert.True(z_n.equal_b("2", "3", "2", "1"));
        Assert.False(z_n.equal_b("4", "3", "2", "1"));
        Assert.True(z_n.equal_b(0, 5, 0));
        Assert.True(z_n.equal_b('/', ' ', '/', '!'));
        Assert.False(z_n.equal_b("X", "OUTPUT", "INPUT"));
        Assert.Contains("X", z_n.equal_err_s);
    }

    [Fact]
    public void digit_runs_are_formatted_to_their_width() {
        Assert.Equal("07", z_n.to_string_s(7, 2));
        Assert.Null(z_n.to_string_s(123, 2));
        Assert.Equal(new[] { "" }, z_n.split_sx("", ','));
        Assert.Equal(new[] { "a", "", "b" }, z_n.split_sx("a,,b", ','));
    }

    [Fact]
    public void the_script_cursor_moves_only_on_a_match() {
        z_n.prog_s_n.s = "DATA=NAME{20}";
        z_n.prog_n.i = 0;
        Assert.False(z_n.prog_left_b("SET"));
        Assert.True(z_n.prog_left_b("DATA"));
        ii_zz_l w = new ii_zz_l();
        Assert.True(z_n.prog_word_b(w, "="));
        Assert.Equal("", w.s);
        Assert.Equal(5, z_n.prog_n.i);
        Assert.False(z_n.prog_word_b(w, "\t"));
        Assert.Equal("NAME{20}", w.s);
        Assert.Equal(5, z_n.prog_n.i);
        Assert.True(z_n.prog_word_b(w, "{"));
        Assert.Equal("NAME", w.s);
        Assert.False(z_n.prog_left_b("20}x"));
    }

    [Fact]
    public void widths_and_slices_count_wide_characters_twice() {
        Assert.Equal(4, z_n.form_length("ab\u5168"));
        Assert.Equal("b\u5168", z_n.set_unicode_s("ab\u5168c", 2, 2, 1));
        Assert.Equal("\u5168", z_n.set_unicode_s("ab\u5168c", 3, 2, 0));
        Assert.Equal("c", z_n.set_unicode_s("ab\u5168c", 4, -1, 1));
        Assert.Equal(15, z_n.hex('f'));
        Assert.Equal(-1, z_n.hex('g'));
    }
}
