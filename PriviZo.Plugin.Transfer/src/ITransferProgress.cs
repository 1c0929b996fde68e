using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Contract for one file-transfer task; the method order shown is prepare, run, finish, with
    /// cancel, skip and progress events alongside.
    /// </summary>
    internal interface ITransferProgress
    {
        /// <summary>
        /// Raised as the transfer advances so callers can update progress display.
        /// </summary>
        event EventHandler<TransferProgressEventArgs> ReportProgress;
        
        /// <summary>
        /// 文件已存在事件
        /// </summary>
        event EventHandler<TransferFileExistsEventArgs> FileExists;

        /// <summary>
        /// 在文件已存在事件中跳过
        /// </summary>
        void Skip();

        /// <summary>
        /// 传输任务准备
        /// </summary>
        void BeforeRun();

        /// <summary>
        /// 传输任务取消
        /// </summary>
        void Cancel();
        
        /// <summary>
        /// 执行操作
        /// </summary>
        void Run();
        /// <summary>
        /// 传输任务完成
        /// </summary>
        void Over();
    }
}
