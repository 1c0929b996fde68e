using System;
using System.Windows.Forms;
using PriviZo.Devices;

namespace PriviZo.Framework
{
    /// <summary>
    /// The base of every plug-in. The host creates it with itself as the application, then loads
    /// it with its entry points; showing a window goes through BeforeShow, OnShow and EndShow.
    /// </summary>
    public abstract class PluginBase : IPlugin
    {
        private readonly IApplication application;
        private readonly string name;

        public event EventHandler Loaded;
        public event EventHandler UnLoaded;

        protected PluginBase(IApplication application, string name)
        {
            this.application = application;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public IApplication Application
        {
            get { return application; }
        }

        public AndroidInterface Android
        {
            get
            {
                IDeviceService devices = application.GetService<IDeviceService>();
                return devices == null ? null : devices.CurrentDevice as AndroidInterface;
            }
        }

        public ILanguageService LanguageService
        {
            get { return application.GetService<ILanguageService>(); }
        }

        public IResource ResourceImpl
        {
            get { return application.MainView as IResource; }
        }

        /// <summary>
        /// Called by the host: the plug-in starts, then takes its entry points. False when it
        /// cannot start.
        /// </summary>
        public bool Load(IPluginEntry[] entryPoints)
        {
            if (!OnInitPlugin())
            {
                return false;
            }
            DoLoad(entryPoints);
            return true;
        }

        public void UnLoad()
        {
            DoUnLoad();
        }

        public virtual bool SupportPlatform(Platform platform)
        {
            return true;
        }

        public void Show<T>()
        {
            if (BeforeShow())
            {
                OnShow(typeof(T));
                EndShow();
            }
        }

        /// <summary>
        /// True when a phone is connected; otherwise the user is told so.
        /// </summary>
        public bool CheckConnection()
        {
            AndroidInterface android = this.Android;
            if (android != null && android.IsConnected)
            {
                return true;
            }
            this.Tell("Common.Message.NoConnect");
            return false;
        }

        /// <summary>
        /// True when the phone offers the channel of this business; otherwise the user is told so.
        /// </summary>
        public bool CheckChannel(BusinessType business)
        {
            AndroidInterface android = this.Android;
            try
            {
                if (android != null && android.ChannelManager != null && android.ChannelManager.CreateChannel(business) != null)
                {
                    return true;
                }
            }
            catch (ChannelException)
            {
            }
            this.Tell("Common.Message.NoChannel");
            return false;
        }

        private void Tell(string key)
        {
            MessageBox.Show(LanguageService.GetString(key), LanguageService.GetString("Common.Message.Info"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        protected void OnLoad(EventArgs e)
        {
            Loaded?.Invoke(this, e);
        }

        protected void OnUnLoad(EventArgs e)
        {
            UnLoaded?.Invoke(this, e);
        }

        protected abstract void DoLoad(IPluginEntry[] entryPoints);

        protected abstract void DoUnLoad();

        protected abstract bool OnInitPlugin();

        protected abstract void OnShow(Type frmType);

        protected virtual bool BeforeShow()
        {
            return true;
        }

        protected virtual void EndShow()
        {
        }
    }
}
