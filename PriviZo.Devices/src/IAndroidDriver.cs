/*
 * Declares driver installation and checks with an installing event; NeedDownLoadDrver also returns
 * a url through its out parameter.
 */
using System;

namespace PriviZo.Devices
{
    public interface IAndroidDriver
    {
        bool InstallDriver(string driverKey, string zipFile);

         bool CheckDriverInstalled();

        void InstallCompelted();

        event EventHandler DriverInstalling;

         string NeedDownLoadDrver(out string url);
    }
}
