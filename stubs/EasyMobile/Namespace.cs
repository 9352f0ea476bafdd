// Stand-in for the Easy Mobile plugin: the namespace the game imports but takes nothing from.
namespace EasyMobile
{
    internal class NamespacePlaceholder
    {
    }
}
