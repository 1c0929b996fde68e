using System;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// The backup plug-in: its entry points open the backup, restore and web backup windows, and
    /// when a phone connects it offers a backup if one is due.
    /// </summary>
    public class AndroidDataRestore : PluginBase
    {
        public AndroidDataRestore(IApplication application)
            : base(application, "AndroidDataRestore")
        {
        }

        protected override bool OnInitPlugin()
        {
            return true;
        }

        /// <summary>
        /// Entry points are told apart by their handler key: backup, restore or webbackup.
        /// </summary>
        protected override void DoLoad(IPluginEntry[] entryPoints)
        {
            OnLoad(EventArgs.Empty);
            foreach (IPluginEntry entry in entryPoints ?? new IPluginEntry[0])
            {
                switch (entry.HandlerKey)
                {
                    case "backup":
                        entry.Handler = (s, e) => Show<BackupForm>();
                        break;
                    case "restore":
                        entry.Handler = (s, e) => Show<RestoreForm>();
                        break;
                    case "webbackup":
                        entry.Handler = (s, e) => Show<SelectForm>();
                        break;
                }
            }
            if (Android != null)
            {
                Android.Connect += Android_Connect;
            }
        }

        protected override void DoUnLoad()
        {
            if (Android != null)
            {
                Android.Connect -= Android_Connect;
            }
            OnUnLoad(EventArgs.Empty);
        }

        private bool wasConnected;

        /// <summary>
        /// The reminder decides for itself whether a backup is due, and closes at once if not.
        /// The windows' Initalize raises Connect again: a phone is reminded once each time it
        /// connects.
        /// </summary>
        private void Android_Connect(object sender, EventArgs e)
        {
            if (Android.IsConnected && !wasConnected)
            {
                new BackupRemindForm(this).Show();
            }
            wasConnected = Android.IsConnected;
        }

        protected override bool BeforeShow()
        {
            return CheckConnection();
        }

        protected override void OnShow(Type frmType)
        {
            if (frmType == typeof(BackupForm))
            {
                new BackupForm(this).Show();
            }
            else if (frmType == typeof(RestoreForm))
            {
                new RestoreForm(this).Show();
            }
            else if (frmType == typeof(SelectForm))
            {
                new SelectForm(Application, this).Show();
            }
        }
    }
}
