/*
 * Lists three font sizes numbered from one; zero matches no member.
 */
namespace PriviZo.Plugin
{
    public enum FontScale
    {
        Small = 1,
        Normal = 2,
        Big = 3
    }
}
