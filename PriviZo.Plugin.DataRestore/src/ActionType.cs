namespace PriviZo.Plugin
{
    /// <summary>
    /// What a RestoreManager does with the phone's data.
    /// </summary>
    public enum ActionType
    {
        Backup,
        Restore
    }
}
