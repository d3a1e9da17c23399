// Placeholder so the stand-in project has a source file until the stand-ins land.
namespace TFlex { internal static class StubsAssembly { } }
