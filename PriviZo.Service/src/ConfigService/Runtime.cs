/*
 * Holds runtime settings as an AssemblyBinding element whose PrivatePath string is read and
 * written as a configuration attribute.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class Runtime : ConfigurationElement
    {
        private AssemblyBinding asmBinding = null;

        public Runtime()
        {
            this.asmBinding = new AssemblyBinding();
        }

        [ConfigurationProperty("AssemblyBinding")]
        public AssemblyBinding AssemblyBinding
        {
            get { return (AssemblyBinding)this["AssemblyBinding"]; }
            set { this["AssemblyBinding"] = value; }
        }
    }

    public class AssemblyBinding : ConfigurationElement
    {
        public AssemblyBinding()
        { }

        /// <summary>
        /// PrivatePath is stored as given, and no default value is declared for it.
        /// </summary>
        [ConfigurationProperty("PrivatePath")]
        public string PrivatePath
        {
            get { return (string)this["PrivatePath"]; }
            set
            {
                this["PrivatePath"] = value;
            }
        }
    }
}
