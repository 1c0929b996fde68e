using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PriviZo.Devices;
using PriviZo.Framework;
using PriviZo.Service.ConfigService;

namespace valtaTia
{
    /// <summary>
    /// The suite's main window and the host of its plug-ins. At start it makes sure the suite's
    /// folders exist, reads the devices and plug-ins from its configuration, creates each plug-in
    /// with itself as the application and shows a button for each entry point. It offers the
    /// plug-ins its services (language, phone, plug-ins, backup items) and is their skin.
    /// </summary>
    public class MainForm : Form, IApplication, IResource, ILanguageService, IDeviceService, IPluginService, IBackupRestoreService
    {
        /// <summary>
        /// A configured entry point as the plug-in sees it.
        /// </summary>
        private class PluginEntry : IPluginEntry
        {
            public readonly EntryPoint Entry;

            public PluginEntry(EntryPoint entry)
            {
                Entry = entry;
            }

            public string HandlerKey
            {
                get { return Entry.Eventhandler; }
            }

            public EventHandler Handler { get; set; }
        }

        private FlowLayoutPanel pnlEntries;
        private Label lblStatus;
        private AndroidInterface device;
        private AppDeviceConfig deviceConfig;
        private readonly List<PluginBase> plugins = new List<PluginBase>();
        private readonly List<IBackupRestoreItem> backupItems = new List<IBackupRestoreItem>();

        public event EventHandler<AppExitEventArgs> BeginExit;

        public MainForm()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlEntries = new FlowLayoutPanel();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.pnlEntries.Dock = DockStyle.Fill;
            this.pnlEntries.Padding = new Padding(12);
            this.pnlEntries.Name = "pnlEntries";
            this.lblStatus.Dock = DockStyle.Bottom;
            this.lblStatus.Height = 24;
            this.lblStatus.Name = "lblStatus";
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.pnlEntries);
            this.Controls.Add(this.lblStatus);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // The host runs in the language its configuration names; the pack follows it.
            ApplicationConfig app = (ApplicationConfig)ConfigurationManager.GetSection("ApplicationConfig");
            // Set before any Language lookup, so the title and plug-in strings use this culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(app.Language.Current);
            Folder.CheckFolder();
            this.Text = Language.GetString("MainForm.Title");
            this.device = new AndroidInterface();
            // Subscribed before Initalize, so a connect raised during it still updates the status.
            this.device.Connect += (s, ev) => this.ShowStatus();
            this.LoadPlugins();
            this.device.Initalize();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Plug-ins hear of the exit while they are all still loaded.
            BeginExit?.Invoke(this, new AppExitEventArgs());
            foreach (PluginBase plugin in plugins)
            {
                plugin.UnLoad();
            }
        }

        private void ShowStatus()
        {
            this.lblStatus.Text = device.IsConnected
                ? string.Format(Language.GetString("MainForm.PhoneConnected"), device.DeviceName)
                : Language.GetString("MainForm.PhoneDisconnected");
        }

        /// <summary>
        /// The first configured device's current configuration names the plug-ins: each is
        /// created from its assembly by its type name and loaded with its entry points, which get
        /// a button each, all of them in their Index order.
        /// </summary>
        private void LoadPlugins()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            ApplicationConfig app = (ApplicationConfig)ConfigurationManager.GetSection("ApplicationConfig");
            // Only the first configured device is used.
            Device current = app.Devices[0];
            DeviceConfigInfo info = current.DeviceConfigInfos[current.CurrentDeviceConfig];
            // The device's folder and its configuration file are both relative to the program
            // folder.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Path.Combine(baseDir, current.Path), info.Path) };
            deviceConfig = (AppDeviceConfig)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("AppDeviceConfig");
            // Without a private path, plug-ins are looked for in the program folder.
            string pluginDir = Path.Combine(baseDir, app.Runtime.AssemblyBinding.PrivatePath ?? "");
            List<KeyValuePair<int, Button>> buttons = new List<KeyValuePair<int, Button>>();

            foreach (PluginElement element in deviceConfig.Plugins)
            {
                // The type name is matched ignoring case. A missing type throws, which stops the
                // loading of the remaining plug-ins.
                Type type = Assembly.LoadFrom(Path.Combine(pluginDir, element.Path)).GetType(element.Name, true, true);
                // The plug-in type needs a constructor that takes an IApplication.
                PluginBase plugin = (PluginBase)Activator.CreateInstance(type, (IApplication)this);
                PluginEntry[] entries = element.EntryPoints.Cast<EntryPoint>()
                    .OrderBy(EntryIndex).Select(entry => new PluginEntry(entry)).ToArray();
                // A plug-in whose Load returns false gets no buttons and no backup items, is not
                // listed by GetAllPlugin and is not unloaded at closing.
                if (!plugin.Load(entries))
                {
                    continue;
                }
                plugins.Add(plugin);
                this.AddBackupItems(plugin);
                foreach (PluginEntry entry in entries)
                {
                    string text = Language.GetString(entry.Entry.Name);
                    // An empty translation shows the entry's key instead.
                    Button button = new Button { Name = entry.Entry.Name, Text = text.Length > 0 ? text : entry.Entry.Name, Size = new Size(120, 40) };
                    // Handler is read at click time, so the plug-in may set it during or after
                    // Load. A null handler makes the button do nothing. The sender is the plug-in,
                    // not the button.
                    button.Click += (s, ev) => entry.Handler?.Invoke(plugin, ev);
                    buttons.Add(new KeyValuePair<int, Button>(EntryIndex(entry.Entry), button));
                }
            }
            // Buttons from all plug-ins are sorted together, so one plug-in's entries may sit
            // between another's. For example, indexes 1 and 3 from one plug-in and 2 from another
            // give the order 1, 2, 3.
            this.pnlEntries.Controls.AddRange(buttons.OrderBy(b => b.Key).Select(b => b.Value).ToArray());
        }

        private static int EntryIndex(EntryPoint entry)
        {
            int index;
            // A missing or non-numeric Index sorts after every numbered entry. OrderBy is stable,
            // so such entries and equal indexes keep their configuration order.
            return int.TryParse(entry.Index, out index) ? index : int.MaxValue;
        }

        #region IApplication
        public object MainView
        {
            get { return this; }
        }

        public T GetService<T>() where T : class
        {
            // Only services this form implements are available; any other T gives null.
            return this as T;
        }
        #endregion

        #region Services
        public string GetString(string key)
        {
            return Language.GetString(key);
        }

        public object CurrentDevice
        {
            get { return device; }
        }

        public IPlugin[] GetAllPlugin()
        {
            return plugins.ToArray();
        }
        #endregion

        #region IBackupRestoreService: the backup items of the loaded plug-ins
        /// <summary>
        /// Each backup item class in a plug-in's assembly is created for that plug-in.
        /// </summary>
        private void AddBackupItems(PluginBase plugin)
        {
            foreach (Type type in plugin.GetType().Assembly.GetTypes())
            {
                // The constructor must take exactly the plug-in's own type, whether public or not.
                // Items without one are skipped.
                if (typeof(IBackupRestoreItem).IsAssignableFrom(type) && !type.IsAbstract
                    && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { plugin.GetType() }, null) != null)
                {
                    backupItems.Add((IBackupRestoreItem)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { plugin }, null));
                }
            }
        }

        public List<IBackupRestoreItem> LoadBackupRestoreItems(BackupRestoreType type)
        {
            // Support is always asked with null as its first argument.
            return backupItems.Where(item => item.Support(null, type)).OrderBy(item => item.BackupIndex).ToList();
        }

        public IRestoreInfo LoadRestoreInfo(string file)
        {
            // A missing file, a read error or content that is not an IRestoreInfo all give null.
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream) as IRestoreInfo;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public IBackupRestoreItem GetBackupRestoreItem(string key)
        {
            // Matches the backup key or the name. The first item in plug-in load order wins.
            return backupItems.FirstOrDefault(item => item.GetKey(BackupRestoreType.Backup) == key || item.Name == key);
        }
        #endregion

        #region IResource: the skin of the device configuration
        private string Attached(string key)
        {
            foreach (AttachSection section in deviceConfig.AttachSections)
            {
                if (string.Equals(section.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return section.Value;
                }
            }
            return null;
        }

        private int[] Numbers(string key)
        {
            string value = Attached(key);
            // Comma-separated integers, for example "800,600" gives {800, 600}. A non-number
            // throws.
            return value == null ? null : value.Split(',').Select(int.Parse).ToArray();
        }

        private string SkinFile(string key)
        {
            Skin skin = deviceConfig.Skin;
            foreach (ResourceMapping mapping in skin.ResourceMappings)
            {
                if (string.Equals(mapping.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, skin.Path ?? ""), mapping.Value);
                    // A mapped file that does not exist is treated like no mapping.
                    return File.Exists(file) ? file : null;
                }
            }
            return null;
        }

        public object GetResource(string key)
        {
            string file = SkinFile(key);
            // Every call opens a new image from the file.
            return file == null ? null : Image.FromFile(file);
        }

        public T GetResource<T>(string key) where T : class
        {
            return GetResource(key) as T;
        }

        public Icon GetIcon(string key)
        {
            string file = SkinFile(key);
            return file == null ? null : new Icon(file);
        }

        /// <summary>
        /// The size the skin gives the named form (setting FormSize.name), or Size.Empty.
        /// </summary>
        public Size GetFormSize(string key)
        {
            return ToSize(Numbers("FormSize." + key));
        }

        public Size GetDefaultFormSize()
        {
            return ToSize(Numbers("FormSize"));
        }

        private static Size ToSize(int[] size)
        {
            return size == null ? Size.Empty : new Size(size[0], size[1]);
        }

        /// <summary>
        /// The work area the skin gives the named form (setting WorkArea.name), or the default one.
        /// </summary>
        public Rectangle GetWorkArea(string key)
        {
            // Four numbers, x, y, width and height. "WorkArea.name" falls back to "WorkArea".
            int[] area = Numbers("WorkArea." + key) ?? Numbers("WorkArea");
            return area == null ? Rectangle.Empty : new Rectangle(area[0], area[1], area[2], area[3]);
        }

        public Rectangle GetDefaultWorkArea()
        {
            // This looks up "WorkArea." first, then "WorkArea".
            return GetWorkArea("");
        }

        public string GetDefaultSplit()
        {
            return Attached("Split") ?? "0,0,0,0";
        }
        #endregion
    }
}
