/// <summary>
/// Indicates the different types of actions when performing group operations.
/// </summary>
namespace PriviZo.Plugin
{
    /// <summary>
    /// Values start at 1, so a zero GroupOption matches no named member.
    /// </summary>
    public enum GroupOption
    {
        AddGroup = 1,
        UpdateGroup = 2,
        CustomLabel = 3
    }
}
