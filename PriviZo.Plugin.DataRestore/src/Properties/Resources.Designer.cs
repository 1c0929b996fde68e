namespace PriviZo.Plugin.Properties
{
    /// <summary>
    /// The backup plug-in's images.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("PriviZo.Plugin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap SelectAll
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectAll"); }
        }

        internal static global::System.Drawing.Bitmap SelectInv
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectInv"); }
        }

        internal static global::System.Drawing.Bitmap SelectNone
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectNone"); }
        }

        internal static global::System.Drawing.Bitmap StatusBar_Background2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StatusBar_Background2"); }
        }

        internal static global::System.Drawing.Bitmap connected
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("connected"); }
        }

        internal static global::System.Drawing.Bitmap icon_Restore
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_Restore"); }
        }

        internal static global::System.Drawing.Bitmap device_to_ie
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("device_to_ie"); }
        }

        internal static global::System.Drawing.Bitmap ie_to_device
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ie_to_device"); }
        }
    }
}
