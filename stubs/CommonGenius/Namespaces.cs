// Stand-in for Wintellect.PowerCollections and ExceptionReporting (not served here): the program
// imports their namespaces but uses no type from them, so they only need to exist.
namespace Wintellect.PowerCollections { internal static class NamespaceMarker { } }
namespace ExceptionReporting { internal static class NamespaceMarker { } }
