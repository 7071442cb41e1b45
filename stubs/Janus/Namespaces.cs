// Part of the stand-in for the Janus GridEX grid (see GridEX.cs).
// Namespaces that files of this project import (`using Janus.Data;`,
// `using Janus.Windows.GridEX.EditControls;`) without calling anything in them. A namespace
// exists in an assembly only through a type, hence one internal type in each.
namespace Janus.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    internal static class NamespaceMarker
    {
    }
}
