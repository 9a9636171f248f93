// Stand-in for Vectrosity (line drawing): nothing of it is used; `using Vectrosity;` needs the namespace.
namespace Vectrosity
{
    internal static class Placeholder
    {
    }
}
