// Stand-in for the UnityEngine.UI namespace (Unity's later UI library), which the game imports and uses nothing from.
namespace UnityEngine.UI
{
	internal static class UnityEngineUINamespace
	{
	}
}
