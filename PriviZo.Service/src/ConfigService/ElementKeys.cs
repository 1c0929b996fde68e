using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public partial class AttachSection
    {
        private string GetValue()
        {
            return (string)this["Value"];
        }
    }

    public partial class AttachSectionCollection
    {
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AttachSection)element).Key.ToLower();
        }
    }

    public partial class ResourceMappingCollection
    {
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ResourceMapping)element).Key.ToLower();
        }
    }
}
