// Stand-ins for the namespaces of an effects plug-in (Xft) and two others that src/ imports
// and uses nothing from.
namespace Xft { }
namespace AssemblyCSharp { }
namespace casino { }
