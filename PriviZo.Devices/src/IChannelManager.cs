/*
 * Declares a disposable channel factory keyed by a BusinessType or a plain integer.
 */
using System;

namespace PriviZo.Devices
{
    public interface IChannelManager : IDisposable
    {
        bool IsDisposed { get; }
        IChannel CreateChannel(BusinessType business);

        IChannel CreateChannel(int business);
    }
}
