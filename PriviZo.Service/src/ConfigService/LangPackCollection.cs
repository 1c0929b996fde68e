/*
 * Lists language packs as LangPack elements, each a name and a path keyed by lowercased name; for
 * example, a pack named "EN" is found by this["en"] or this["En"].
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class LangPackCollection: ConfigElementCollectionBase<LangPack>
    {
        public LangPackCollection()
        {
            this.AddElementName = "LangPack";
        }
    }

    public class LangPack : ConfigElementBase
    {
        public LangPack(string name, string path): base(name)
        {
            this.Path = path;
        }

        public LangPack(){}

        [ConfigurationProperty("Path")]
        public string Path
        {
            get { return (string)this["Path"]; }
            set { this["Path"] = value; }
        }
    }
}
