using System.Collections;

/// <summary>The chain of running programs: a program started by another is added at the end.</summary>
public class ii_program_list_l {
    public ArrayList a = new ArrayList();
}
