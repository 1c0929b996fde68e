namespace PriviZo.Plugin.webBackup {

    /// <summary>
    /// Handlers raised when the ExistNeedBackup, ExistCanBackup and ExistSuccessBackup calls
    /// complete.
    /// </summary>
    public delegate void ExistNeedBackupCompletedEventHandler(object sender, ExistNeedBackupCompletedEventArgs e);

    public delegate void ExistCanBackupCompletedEventHandler(object sender, ExistCanBackupCompletedEventArgs e);

    public delegate void ExistSuccessBackupCompletedEventHandler(object sender, ExistSuccessBackupCompletedEventArgs e);
}
