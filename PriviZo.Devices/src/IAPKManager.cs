/*
 * Declares disposable package install, uninstall, analysis and listing operations; installs report
 * an InstallResultEnum while uninstalls report only a bool.
 */
using System;
using System.Collections.Generic;

namespace PriviZo.Devices
{
    public interface IAPKManager : IDisposable
    {
        InstallResultEnum InstallApp(string package);

        InstallResultEnum InstallApp(string package, bool isLockApp, bool isKeepData);

        bool UninstallApp(string packageName);

        bool UninstallApp(string packageName, bool isKeepData);

        IPackageInfo AnalyzePackage(string package);

        List<RemotePackage> ListPackages();

    }
}
