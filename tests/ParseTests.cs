using System.IO;
using Xunit;

public class ParseTests {
    [Fact]
    public void time_job_parses_to_its_end() {
        ii_program_l p = TestStart.program_n("-T", "WORK=TOTAL{9,0,+}Total", "=SET{TOTAL=3};");
        Assert.True(p.fetch_b());
    }
}
