// Stand-in for the UnityEngine.UI namespace: the scripts import it but use none of its classes (they draw with NGUI).
namespace UnityEngine.UI
{
    internal static class Imported { }
}
