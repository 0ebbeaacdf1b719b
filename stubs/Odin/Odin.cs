// Stand-in for the Odin Inspector editor extension (namespace Sirenix.OdinInspector). The game's files
// only name the namespace and use none of its attributes, so it holds nothing they could call.
namespace Sirenix.OdinInspector
{
    internal static class OdinInspector
    {
    }
}
