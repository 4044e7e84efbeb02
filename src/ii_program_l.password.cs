using System;

/// <summary>The login of a job: the person and password check.</summary>
public partial class ii_program_l {
    private bool password_b(int sw_ii) { throw new NotImplementedException("issue 5: password"); }
}
