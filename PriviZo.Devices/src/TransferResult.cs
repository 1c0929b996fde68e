/*
 * Lists transfer states; Successful and OK equal Success, and DownloadError equals Fail.
 */
namespace PriviZo.Devices
{
    public enum TransferResult
    {
        Success = 0, Fail = 1, Cancel = 2, Transfering = 3, Unknown=4,
        Successful = Success, OK = Success, DownloadError = Fail
    }
}
