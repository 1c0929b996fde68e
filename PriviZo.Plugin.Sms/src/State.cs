namespace PriviZo.Plugin
{
    /// <summary>
    /// Unchanged is zero, so a new default value counts as untouched.
    /// </summary>
    public enum State
    {
        Unchanged,
        Add,
        Delete,
        Edit
    }
}
