using System;

namespace PriviZo.Plugin
{
    internal class TransferProgressEventArgs : EventArgs
    {
    }

    internal class TransferFileExistsEventArgs : EventArgs
    {
    }
}
