// Replacement for TapticPlugin: the namespace Garage imports (nothing in it is called)
namespace TapticPlugin
{
    internal class Taptic { }
}
