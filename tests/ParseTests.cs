/*
 * Builds programs from script lines with TestStart.program_n, then either runs them whole through
 * ii_main_l.run_i (0 on success, 1 on a stop) or only parses them with fetch_b. The checks then
 * read the parsed work list, titles, switches, section text, resolved values and z_n.err_s. "-T"
 * marks a time job, and "" a plain program whose PROGRAM= kind is checked.
 */
using System.IO;
using Xunit;

/// <summary>The parse job: a script through fetch_b as the start joins it.</summary>
public class ParseTests {
    /// <summary>
    /// Resets find_name_i to 0 before find_name_b and gives null when the name is not in p.work_a.
    /// </summary>
    private static ii_data_l work_n(ii_program_l p, string name_s) {
        p.find_name_i = 0;
        return p.find_name_b(name_s, p.work_a) ? p.find_name_data_n : null;
    }

    [Fact]
    public void time_job_parses_loops_switches_blocks_and_placeholders_then_runs_begin() {
        // The expected names at 363 trace the parse: REPEAT=1,3 gives ITEM1 to ITEM3, the prefixed
        // line inside REPEAT=1,11 gives only ONE1, %ON+ keeps YES, %OFF+ drops NO and %OFF- keeps
        // SIZE.
        ii_program_l p = TestStart.program_n("-T",
            "* time job",
            "PLUS=%ON",
            "MINUS=%OFF",
            "WORK=TOTAL{9,0,+}Total",
            "REPEAT=1,3",
            "WORK=ITEM##{5}Item ##",
            "REPEAT=",
            "REPEAT=1,11",
            "1 WORK=ONE##{1}",
            "REPEAT=",
            "%ON+ WORK=YES{1}Yes",
            "%OFF+ WORK=NO{1}No",
            "%OFF- WORK=SIZE{2}Size ?ITEM2@LENGTH1?",
            "NAME=BUMP",
            "=SET{TOTAL=7};",
            "NAME=",
            "COPY=BUMP",
            "=SET{ITEM1='?TOTAL?'};");
        Assert.Equal(0, ii_main_l.run_i(p));
        Assert.Equal(new[] { "TOTAL", "ITEM1", "ITEM2", "ITEM3", "ONE1", "YES", "SIZE" }, System.Array.ConvertAll((ii_data_l[])p.work_a.ToArray(typeof(ii_data_l)), d => d.name_s));
        Assert.Equal("Item 2", work_n(p, "ITEM2").title_s);
        // The title's ?ITEM2@LENGTH1? expands to ITEM2's length, 5 from {5}.
        Assert.Equal("Size 5", work_n(p, "SIZE").title_s);
        // get_name_b leaves get_name_data_n on the OFF switch, so the next line reads its value,
        // "-" from MINUS=%OFF.
        Assert.True(p.z_mt_n.get_name_b(p.z_n.sw_a, "OFF"));
        Assert.Equal("-", p.z_mt_n.get_name_data_n.data_s);
        // COPY=BUMP ran the block's "=" line a second time.
        Assert.Equal("SET{TOTAL=7};\r\nSET{TOTAL=7};\r\nSET{ITEM1='?TOTAL?'};\r\n", ((ii_data_l)p.etc_a[ii_program_l.BEGIN]).section2_s);
        // TOTAL is 7 from BUMP's SET, and ITEM1 is also 7 because ?TOTAL? expands after TOTAL has
        // been set.
        Assert.Equal("7", work_n(p, "TOTAL").data_s);
        Assert.Equal("7", work_n(p, "ITEM1").data_s);
    }

    [Fact]
    public void a_semicolon_inside_a_placeholder_does_not_end_the_section_statement() {
        // ?F1[2;3]? takes three characters from position 2 of "abcdef", giving "bcd"; the ';'
        // inside the placeholder does not end the statement.
        ii_program_l p = TestStart.program_n("-T", "WORK=F1{10}F1", "WORK=F2{10}F2", "=SET{F1='abcdef'};", "=SET{F2='?F1[2;3]?'};");
        Assert.Equal(0, ii_main_l.run_i(p));
        Assert.Equal("bcd", work_n(p, "F2").data_s);
    }

    /// <summary>
    /// A kept line adds one entry to work_a. By these expectations, | keeps a line when either
    /// bracket holds, and [P][F] is dropped because both must hold.
    /// </summary>
    [Theory]
    [InlineData("[P] WORK=A{1}", true)]
    [InlineData("[F] WORK=A{1}", false)]
    [InlineData("[EN] WORK=A{1}", true)]
    [InlineData("[NOT] WORK=A{1}", true)]
    [InlineData("[INPUT] WORK=A{1}", false)]
    [InlineData("[TEST] WORK=A{1}", false)]
    [InlineData("[MENU_INPUT] WORK=A{1}", true)]
    [InlineData("[F]|[P] WORK=A{1}", true)]
    [InlineData("[NOT]|[INPUT] WORK=A{1}", true)]
    [InlineData("[P][F] WORK=A{1}", false)]
    [InlineData("%X- WORK=A{1}", false)]
    public void line_conditions_keep_or_skip_the_line(string line_s, bool kept) {
        ii_program_l p = TestStart.program_n("-T", line_s);
        Assert.True(p.fetch_b());
        Assert.Equal(kept ? 1 : 0, p.work_a.Count);
    }

    [Fact]
    public void a_bad_line_stops_the_run_and_the_report_gives_the_message_then_file_sequence_and_line() {
        // The empty second line still counts, so BOGUS LINE is reported as [000003]. Console.Error
        // is swapped for a StringWriter and restored in finally, even when the assert fails.
        ii_program_l p = TestStart.program_n("-T", "WORK=A{1}", "", "BOGUS LINE");
        StringWriter error_n = new StringWriter();
        TextWriter save_n = System.Console.Error;
        System.Console.SetError(error_n);
        try {
            Assert.Equal(1, ii_main_l.run_i(p));
        } finally {
            System.Console.SetError(save_n);
        }
        string[] lines_sx = error_n.ToString().Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.None);
        Assert.Equal("bad (command) (BOGUS LINE)", lines_sx[0]);
        Assert.StartsWith(Path.GetTempPath(), lines_sx[1]);
        Assert.EndsWith(".txt [000003] BOGUS LINE", lines_sx[1]);
        // A PROGRAM= line of no known kind names the kinds.
        ii_program_l kind_n = TestStart.program_n("", "PROGRAM=LIST");
        Assert.False(kind_n.fetch_b());
        Assert.Equal("bad (LIST) (OUTPUT,INPUT,NOT)", kind_n.z_n.err_s);
    }

    [Theory]
    [InlineData("DATA=NOBRACE Title", "not found (}) (DATA=NOBRACE Title)")]
    [InlineData("DATA=Y{x}Bad length", "not numeric (x)")]
    [InlineData("DATA={ k x}CODE{6}Code", "bad mark \"X\"")]
    public void a_field_line_without_its_brace_or_with_a_bad_length_or_mark_fails_with_its_message(string line_s, string err_s) {
        ii_program_l p = TestStart.program_n("", "PROGRAM=NOT", line_s);
        Assert.False(p.fetch_b());
        Assert.Equal(err_s, p.z_n.err_s);
    }
}

/// <summary>get_data_b on one name of each kind.</summary>
public class GetDataTests {
    /// <summary>
    /// The program runs with the arguments first and second, so _EXE_PARAMETER3 is empty. [p;n]
    /// counts from 1 and takes the rest without n: CITY[6] gives "-shi", and CITY[2*2;1+1] is
    /// position 4, length 2, "to".
    /// </summary>
    [Theory]
    [InlineData("_EXE_PARAMETER2", "second")]
    [InlineData("_EXE_PARAMETER3", "")]
    [InlineData("CITY", "Kyoto-shi")]
    [InlineData("city[2;3]", "yot")]
    [InlineData("CITY[6]", "-shi")]
    [InlineData("CITY[2*2;1+1]", "to")]
    [InlineData("CITY@LENGTH1", "20")]
    [InlineData("'it''s'", "it's")]
    [InlineData("_R(ABCA;A;X)", "XBCX")]
    [InlineData("0X41", "A")]
    [InlineData("_W_OUT", "I_II_WRO")]
    [InlineData("_SQL_VALUE_1", "")]
    [InlineData("_GROUP1", "")]
    public void names_resolve(string name_s, string value_s) {
        ii_program_l p = TestStart.program_n("-T", new[] { "WORK=CITY{20}City", "=SET{CITY='Kyoto-shi'};" }, "first", "second");
        Assert.Equal(0, ii_main_l.run_i(p));
        ii_zz_l value_n = new ii_zz_l(), type_n = new ii_zz_l();
        Assert.True(p.get_data_b(value_n, type_n, name_s));
        Assert.Equal(value_s, value_n.s);
    }

    /// <summary>
    /// Position 0 fails because positions start at 1.
    /// </summary>
    [Theory]
    [InlineData("NOWHERE", "not found (data name) (NOWHERE)")]
    [InlineData("CITY[0;2]", "bad (position) (0) ")]
    [InlineData("CITY@NOSUCH", "bad (option) (@NOSUCH)")]
    [InlineData("_MP_I_ABCD", "not found (data name) (_MP_I_ABCD)")]
    [InlineData("_NOSUCH)", "not found (data name) (_NOSUCH))")]
    public void bad_names_fail_with_their_message(string name_s, string err_s) {
        ii_program_l p = TestStart.program_n("-T", "WORK=CITY{20}City");
        Assert.True(p.fetch_b());
        Assert.False(p.get_data_b(new ii_zz_l(), new ii_zz_l(), name_s));
        Assert.Equal(err_s, p.z_n.err_s);
    }

    /// <summary>
    /// Outside a time job, an unknown #name still succeeds with "", while under -T even #_COUNTER
    /// fails.
    /// </summary>
    [Fact]
    public void common_names_read_the_job_wide_list_outside_time_jobs() {
        ii_program_l p = TestStart.program_n("");
        ii_zz_l value_n = new ii_zz_l();
        Assert.True(p.get_data_b(value_n, new ii_zz_l(), "#_COUNTER"));
        Assert.Equal("0", value_n.s);
        Assert.True(p.get_data_b(value_n, new ii_zz_l(), "#NOSUCH"));
        Assert.Equal("", value_n.s);
        Assert.False(TestStart.program_n("-T").get_data_b(value_n, new ii_zz_l(), "#_COUNTER"));
    }
}
