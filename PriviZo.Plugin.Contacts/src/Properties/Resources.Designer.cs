namespace PriviZo.Plugin.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串和图片等。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// 返回此类使用的缓存 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PriviZo.Plugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 为使用此强类型资源类的所有资源查找重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap account
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("account", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Add
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Add", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Add1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Add1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Add2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Add2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Add3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Add3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap addBackGround1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("addBackGround1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap addBackGround2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("addBackGround2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap addBackGround3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("addBackGround3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AIM
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AIM", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap arrow
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Black
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Black", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap BtnHot
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BtnHot", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap BtnNatural
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BtnNatural", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Clear
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Clear", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Clear_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Clear_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Del1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Del1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Del2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Del2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Del3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Del3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Down
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Down", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Edit1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Edit1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Edit2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Edit2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Edit3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Edit3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap fav
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("fav", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap fav_3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("fav_3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap gtalk
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("gtalk", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icq
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icq", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Jabber
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Jabber", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap loadingbg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("loadingbg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap menu
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MSN
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MSN", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PictureButton
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PictureButton", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap QQ
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("QQ", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Remove
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Remove", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Remove1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Remove1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Remove2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Remove2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Remove3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Remove3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap skype
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("skype", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Split_Button
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Split_Button", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap spliter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("spliter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap StatusBar_Background1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StatusBar_Background1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Up
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Up", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap wl
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("wl", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap yahoo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("yahoo", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap 飞信
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("飞信", resourceCulture); }
        }
    }
}
