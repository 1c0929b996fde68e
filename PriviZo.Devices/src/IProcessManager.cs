using System;

namespace PriviZo.Devices
{
    /// <summary>
    /// Declares disposable listing of device processes and killing one by info.
    /// </summary>
    public interface IProcessManager : IDisposable
    {
        AndroidProcessInfo[] GetProcess();

        bool KillProcess(AndroidProcessInfo ap);
    }
}
