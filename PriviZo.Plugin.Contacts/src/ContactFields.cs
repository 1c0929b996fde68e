/*
 * Defines the kinds of input control a contact field can use and a set of label constants, each a
 * field name wrapped in the same fixed prefix and suffix.
 */
namespace PriviZo.Plugin
{
    /// <summary>
    /// Members take implicit values 0 through 3 in declaration order, so inserting a member shifts
    /// the values of every member after it.
    /// </summary>
    public enum ControlType
    {
        Text,
        Date,
        Button,
        ComboBox
    }

    public static class Fields
    {
        public const string Mobile = "_$!<Mobile>!$_";
        public const string Home = "_$!<Home>!$_";
        public const string Work = "_$!<Work>!$_";
        public const string Main = "_$!<Main>!$_";
        public const string HomeFax = "_$!<HomeFAX>!$_";
        public const string WorkFax = "_$!<WorkFAX>!$_";
        public const string Pager = "_$!<Pager>!$_";
        public const string HomePage = "_$!<HomePage>!$_";
        public const string Other = "_$!<Other>!$_";
        public const string Anniversary = "_$!<Anniversary>!$_";
    }
}
