// Stand-in for CoreCompat.Portable.Licensing (the .NET Core build of Portable.Licensing): the
// program imports its namespaces but uses no type from them, so they only need to exist.
namespace CoreCompat.Portable.Licensing { internal static class NamespaceMarker { } }
namespace CoreCompat.Portable.Exceptions { internal static class NamespaceMarker { } }
