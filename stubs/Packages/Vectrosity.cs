// Stand-in for Vectrosity (line drawing): nothing of it is used; the game's `using Vectrosity;`
// needs only the namespace to exist.
namespace Vectrosity
{
    internal static class VectrosityPlaceholder
    {
    }
}
