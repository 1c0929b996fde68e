/*
 * Enumerates result codes for device operations; Success is zero and every other member is a
 * distinct multiple of one hundred.
 */
namespace PriviZo.Devices {
    public enum ErrorCode {
        Success = 0x00,
        ReadError = 0x64,
        WriteError = 0xc8,
        ReplyError = 0x12c,
        NoConnect = 0x190,
        TransferFail = 0x1f4,
        TransferUnknown = 0x258,
        UserCancel = 700,
        InvalidArgument = 800,
        RemoteFileNotExists = 0x384,
        LocalFileNotExists = 0x3e8,
        CantReadFile = 0x44c,
        /// <summary>
        /// CantWriteFile is 1500, above NoEnoughSpace at 1200, so numeric order differs from
        /// declaration order.
        /// </summary>
        CantWriteFile = 0x5dc,
        NoEnoughSpace = 0x4b0,
        CantCreatRemoteDirectory = 0x514,
        CantStartServer = 0x578
    }
}
