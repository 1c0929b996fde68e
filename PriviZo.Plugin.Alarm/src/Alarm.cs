/*
 * Connects an alarm plugin to the host: every entry point opens the alarm form, and the form opens
 * only when a connection check and an alarm channel check both pass. It also does backup and
 * restore itself. Backup and Restore each create an AlarmProvider, load its data first, and pass
 * the progress and completion events on only when that load succeeds. Otherwise they return false.
 */
namespace PriviZo.Plugin
{
	using System;
	using System.Windows.Forms;
	using PriviZo.Framework;
	using PriviZo.Devices;
	using PriviZo.zalraTra;
	using PriviZo.ndUtilityPlus;

	public class Alarm : PluginBase, IRestore
	{
		public Alarm(IApplication application)
			:	base(application, "Alarm")
		{
		}

		protected override void DoLoad(IPluginEntry[] entryPoints)
		{
			// The load event fires before any entry point is given its handler.
			OnLoad(System.EventArgs.Empty);

			if(entryPoints != null && entryPoints.Length > 0)
			{
				foreach (IPluginEntry pluginEntry in entryPoints)
				{
					string key = pluginEntry.HandlerKey;
					// Every entry point gets the same handler, so each one opens the alarm form
					// whatever its HandlerKey is.
					pluginEntry.Handler = new System.EventHandler(this.DefaultHandler);
				}
			}
		}

		private void DefaultHandler(object sender,EventArgs e)
		{
			Show<AlarmForm>();
		}

		protected override void DoUnLoad()
		{
			OnUnLoad(System.EventArgs.Empty);
		}
		
		protected override bool OnInitPlugin()
		{
			return true;
		}
		protected override void OnShow(System.Type frmType)
		{
			if(frmType == typeof(AlarmForm))
			{
				new AlarmForm(this).Show();
				// The usage count is added only after the form is shown. Its key is looked up by
				// this plugin's Name.
				BinReader.GetInstance().AddpCount(FunctionMapping.PCSuiteFunctionDic[this.Name]);
			}
		}

		protected override bool BeforeShow()
		{
			// The && stops early, so the channel is checked only once a connection is confirmed.
			return this.CheckConnection() && this.CheckChannel(BusinessType.Alarm);
		}

		protected override void EndShow()
		{
		}

	


		#region IRestore Members

		public event System.EventHandler<ProgressEventArgs> RestoreProgress;

		public event System.EventHandler<CompletedEventArgs> RestoreCompleted;

		public RestoreKind RestoreKind
		{
			get { return RestoreKind.Self; }
		}

		public bool Restore(RestoreItem restoreItem)
		{
			bool isSuccessed = false;

			string backupFolder = restoreItem.Owner.BackupFolder;
			// Trimming first keeps the separator single: a BackupFolder of "C:\B\" and Name
			// "AlarmClock" give "C:\B\AlarmClock", then "C:\B\AlarmClock\AlarmClock.dat".
			string sourceFolder = System.IO.Path.Combine(backupFolder.TrimEnd('\\'), restoreItem.Name);
			string sourceFile = System.IO.Path.Combine(sourceFolder, "AlarmClock.dat");
                    

			AlarmProvider alarmProvider = new AlarmProvider(this);
			// If the load fails, Restore returns false and neither event is raised here.
			if (alarmProvider.LoadData())
			{
                isSuccessed = alarmProvider.Restore(sourceFile, RestoreProgress, RestoreCompleted);
                
            }
			else
			{
				isSuccessed = false;
			}
			return isSuccessed;
		}

		public bool Backup(RestoreItem restoreItem)
		{
			bool isSuccessed = false;
            // Name is set to the same value that RestoreName returns.
            restoreItem.Name = "AlarmClock";

			AlarmProvider alarmProvider = new AlarmProvider(this);
			if (alarmProvider.LoadData())
			{
				isSuccessed = alarmProvider.BackUp(restoreItem,RestoreProgress,RestoreCompleted);
			}
			else
			{
				isSuccessed = false;
			}
			return isSuccessed;
		}

		public RestoreGroup RestoreType
		{
			get { return RestoreGroup.Common; }
		}

        public string RestoreName
        {
            get { return "AlarmClock"; }
        }

		public string RestoreText
		{
			get { return LanguageService.GetString("Clock.Text"); }
		}

		public string RestoreDisplay
		{
			get { return string.Empty; }
		}

		public int BackupIndex
		{
			get { return 101; }
		}

		public int RestoreIndex
		{
			get { return 101; }
		}

        public PriviZo.Framework.RestoreResult RestoreExternal(string folder)
        {
            // Always returns NotRegister and ignores folder.
            return RestoreResult.NotRegister;
        }

        public string RestoreExternalKey
        {
            get { return ""; }
        }
		#endregion
	}
}
