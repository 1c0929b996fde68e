/*
 * Shows a borderless progress window with overall and per-item bars, taking its skin and button
 * captions from the given AndroidDataRestore. DoInitControls applies the skin before the captions.
 * The Cancel and Skip buttons only set the isCancel and isSkip flags, which the code holding the
 * form must read in order to react.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
	public partial class WebProgressForm : PriviZo.UILibPlus.ndGuiForm
	{
		private AndroidDataRestore dataRestore;
		public WebProgressForm(AndroidDataRestore dataRestore)
		{
			InitializeComponent();
			this.dataRestore = dataRestore;
			this.pgbSub.Value = 0;
			this.pgbMain.Value = 0;
			this.lblSub.Text = string.Empty;
		}

		protected override void DoChangeLanguage()
		{
			base.DoChangeLanguage();
			this.btnCancel.Text = this.dataRestore.LanguageService.GetString("Common.Button.Cancel");
			this.btnJump.Text = this.dataRestore.LanguageService.GetString("Common.Button.Skip");
		}

		private void SetSkin()
		{
			var impl = this.dataRestore.ResourceImpl;
			// Without a resource provider, the designer layout and images stay as they are.
			if (impl == null)
				return;
			Size formSize = impl.GetFormSize("EditGroupSize");
			// An empty size from the provider keeps the current form size; the work area,
			// background and images are applied either way.
			if (formSize != Size.Empty)
			{
				this.Size = formSize;
			}
			pnlMain.Bounds = impl.GetWorkArea("EditGroupWorkArea");
			this.ndGuiBackground = impl.GetResource<Image>("background");
			this.ndSplit = impl.GetDefaultSplit();

			btnCancel.ndImageMouseDown = impl.GetResource<Image>("btn_common_down");
			btnCancel.ndImageMouseHover = impl.GetResource<Image>("btn_common_hover");
			btnCancel.ndImageMouseLeave = impl.GetResource<Image>("btn_common_leave");

			btnJump.ndImageMouseDown = impl.GetResource<Image>("btn_common_down");
			btnJump.ndImageMouseHover = impl.GetResource<Image>("btn_common_hover");
			btnJump.ndImageMouseLeave = impl.GetResource<Image>("btn_common_leave");
		}

		protected override void DoInitControls()
		{
			base.DoInitControls();
			SetSkin();
			DoChangeLanguage();
		}

		public delegate void ThreadInvoke();

		internal bool isSkip;

		internal bool isCancel;

		/// <summary>
		/// Only records the request; the form stays open and no work is stopped here.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.isCancel = true;
		}

		private void btnJump_Click(object sender, EventArgs e)
		{
			this.isSkip = true;
		}
	}
}
