// Stands in for Boo's runtime library: ConstraintAxis.cs names the namespace and uses nothing in it.
namespace Boo.Lang.Runtime
{
	internal static class runtime_namespace
	{
	}
}
