/*
 * Exposes a package's name, version and version code as read-only strings.
 */
using System;

namespace PriviZo.Devices
{
    public interface IPackageInfo
    {
        string PackageName { get; }

        string Version { get; }

        string VersionCode { get; }
    }
}
