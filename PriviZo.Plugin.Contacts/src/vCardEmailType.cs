/*
 * Upper-case string constants for six e-mail type labels, one constant per label.
 */
namespace PriviZo.Plugin
{
    public class vCardEmailType
    {
        public const string Home = "HOME";
        public const string Work = "WORK";
        public const string Other = "OTHER";
        public const string Custom = "CUSTOM";
        public const string Pager = "PAGER";
        public const string Mobile = "MOBILE";
    }
}
