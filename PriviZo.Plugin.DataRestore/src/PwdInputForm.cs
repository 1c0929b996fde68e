/*
 * Shows a borderless modal dialog that prompts for a password and hands back the trimmed text.
 * ShowInputDialog builds the form, shows it owned by the given window, then reads the text box
 * after the dialog closes, so the password is returned whatever the dialog result is. Pressing
 * Enter in the text box or anywhere on the form, which previews keys, goes through the OK handler.
 * Setting DialogResult there ends the modal loop.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PriviZo.UILibPlus;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    public partial class PwdInputForm : ndGuiForm
    {
        private IApplication _application;
        private ILanguageService _languageService;


        public PwdInputForm(string info,IApplication app)
        {
            _application = app;
            _languageService = app.GetService<ILanguageService>();
            // The designer controls must exist before the prompt text, language strings and skin
            // are applied to them.
            InitializeComponent();
            this.ShowInTaskbar = false;
            this.lblInfo.Text = info;
            DoChangeLanguage();
            // Runs last, so the skin images and sizes replace the ones set by the designer.
            SetSkin();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        /// <summary>
        /// 显示输入密码的对话框
        /// </summary>
        public static DialogResult ShowInputDialog(WebBackupForm form,string info,ref string pwd,IApplication app)
        {
            PwdInputForm inputForm = new PwdInputForm(info,app);
            inputForm.BringToFront();
            // The call blocks until the dialog closes. A form closed after ShowDialog is hidden
            // rather than disposed, so the text box can still be read afterwards.
            DialogResult result = inputForm.ShowDialog(form);
            // This runs even on cancel, so callers must check the returned result before using the
            // password.
            pwd = inputForm.GetPassWord();
            return result;
        }

        public string GetPassWord()
        {
            // Leading and trailing whitespace is removed, so a password of only spaces comes back
            // as an empty string.
            return this.txtPwd.Text.Trim();   
        }

        private void SetSkin()
        {
            // 设置界面
            IResource res = this._application.MainView as IResource;
            if (res != null)
            {
                this.ndGuiBackground = res.GetResource<Image>("background");
                this.ndSplit = res.GetDefaultSplit();
                // The form borrows the size and work area entries named "NewFileForm" from the
                // resource source.
                this.Size = res.GetFormSize("NewFileForm");
                this.pnlMain.Bounds = res.GetWorkArea("NewFileFormWorkArea");
                btnOK.ndImageMouseDown = res.GetResource<Image>("btn_fillet_down");
                btnOK.ndImageMouseHover = res.GetResource<Image>("btn_fillet_hover");
                btnOK.ndImageMouseLeave = res.GetResource<Image>("btn_fillet_leave");
            }
        }

        #region 多语言支持

        protected override void DoChangeLanguage()
        {
            base.DoChangeLanguage();
            btnOK.Text = _languageService.GetString("Common.Button.OK");
            this.Text = _languageService.GetString("WebBackup.Text");
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void txtPwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The Enter key arrives as a carriage return here. The form-level KeyDown handler may
            // also fire, and both handlers only set the result to OK.
            if (e.KeyChar == '\r')
            {
                btnOK_Click(null, new EventArgs());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void PwdInputForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(this.btnOK, EventArgs.Empty);
            }
        }





    }
}
