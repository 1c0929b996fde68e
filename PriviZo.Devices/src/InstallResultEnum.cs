/*
 * Lists install outcomes: failure is -1, success is 0, and the other reasons run from 1 to 7.
 */
namespace PriviZo.Devices
{
    public enum InstallResultEnum
    {
        InstallFail = -1,
        InstallSucess = 0,
        UpLoadAPKFail = 1,
        Insufficient_storage = 2,
        LoaclAPKFileNoExist = 3,
        NoCertificates = 4,
        Already_Exists=5,
        Update_Incompatible=6,
        Older_SDK=7
    }
}
