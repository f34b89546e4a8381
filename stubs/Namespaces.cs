// Stand-ins for namespaces that the scripts only `using`: deVoid.Utils and
// UnityStandardAssets.CrossPlatformInput. Nothing in them is called; each type only makes its
// namespace exist.
namespace deVoid.Utils { internal static class Placeholder { } }
namespace UnityStandardAssets.CrossPlatformInput { internal static class Placeholder { } }
