// Stand-in: src/ii_program_l.get_data.cs names these namespaces in its using lines, but no registry
// serves them for net48 (IBM.Data.DB2, Oracle.DataAccess.Client) or they are in-house (pddndp). No member of them
// is called, so each is an empty namespace declaration.
namespace IBM.Data.DB2 { }
namespace Oracle.DataAccess.Client { }
namespace pddndp { }
