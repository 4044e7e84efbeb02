/// <summary>A reader of ii_program_l.read_nx: the data it read last (_READ1_DATA, _READ2_DATA).</summary>
public class ii_read_l {
    public string read_data_s = "";
}
