// Stands in for the UniExtensions plugin. Three scripts import its namespace and use nothing
// from it, so the namespace only has to exist.
namespace UniExtensions {
	internal static class NamespaceMarker {
	}
}
