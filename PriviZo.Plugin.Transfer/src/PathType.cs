/*
 * Names the kinds of path: directory, file, link, or one that does not exist.
 */
namespace PriviZo.Plugin
{
    internal enum PathType
    {
        Directory,
        File,
        Link,
        NoExists,
    }
}
