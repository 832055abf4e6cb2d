// Stand-in for the Fabric audio middleware namespace, which the game imports and uses nothing from.
namespace Fabric
{
	internal static class FabricNamespace
	{
	}
}
