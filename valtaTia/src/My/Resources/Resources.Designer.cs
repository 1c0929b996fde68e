namespace valtaTia.My.Resources
{
    /// <summary>
    /// The application's built-in resources: one language pack per culture, named after it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("valtaTia.My.Resources.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string en_US
        {
            get { return ResourceManager.GetString("en-US", resourceCulture); }
        }

        internal static string zh_CN
        {
            get { return ResourceManager.GetString("zh-CN", resourceCulture); }
        }

        internal static string zh_TW
        {
            get { return ResourceManager.GetString("zh-TW", resourceCulture); }
        }
    }
}
