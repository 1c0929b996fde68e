/*
 * A modal dialog that shows an Android device's file system as a tree so the user can pick a path.
 * The constructor builds the designer controls, applies skin images and language strings from the
 * restore object, then seeds a root node holding a FileEntry for "/". Child nodes are filled only
 * when a node is expanded: AfterExpand selects the node and calls BuildTree, which turns the
 * entry's children into folder and file nodes. Selecting a node stores its key in the path field,
 * which ShownDialog hands back with the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PriviZo.Framework;
using PriviZo.UILibPlus;

namespace PriviZo.Plugin
{
	/// <summary>
	/// Description of AndroidBrowser.
	/// </summary>
	internal class AndroidBrowser : ndGuiForm
	{
		/// <summary>
		/// Assigned before InitControl runs, because SetSkin, DoChangeLanguage and InitTreeView all
		/// read it.
		/// </summary>
		private AndroidDataRestore dataRestore;
		
		private IContainer components;
		private TreeView tvPhoneFile;
		private ndButton btn_close;
		private ndButton btn_minimize;
		private ndButton btnExit;
		private ndButton btnOK;
		private ImageList imgLst;
		private Panel pnlMain;
		private TextBox txtSelectedFile;
		
		/// <summary>
		/// Key of the last selected node, which ShownDialog returns; it stays empty until a node is
		/// selected.
		/// </summary>
		private string path = String.Empty;
		/// <summary>
		/// Device path of the tree root, used both as the root node's key and as the path of its
		/// FileEntry.
		/// </summary>
		private string root = "/";
		
		public AndroidBrowser(AndroidDataRestore dataRestore)
		{
			this.dataRestore = dataRestore;
			
			// Must run before InitControl, which sets images and text on the controls created
			// here.
			InitializeComponent();
			
			InitControl();
			
			
		}
		#region 初始化
		private void InitControl()
		{
			SetSkin();
			DoChangeLanguage();
			
			InitTreeView();
			
		}
		private void SetSkin()
		{
			// Without a resource provider the designer's size, images and panel bounds stay as
			// they are.
			IResource res = this.dataRestore.ResourceImpl;
			
			if (res != null)
			{
				Size size = res.GetFormSize("AndroidBrowser");
				// An empty size from the resources leaves the designer size of 380 by 480 in
				// place.
				if (size != Size.Empty)
				{
					this.Size = size;
				}
				
				// The work area is applied unconditionally, unlike the size and icon.
				this.pnlMain.Bounds = res.GetWorkArea("AndroidBrowserWorkArea");
				
				Icon ic = res.GetIcon("icon_Backup");
				if (ic != null)
				{
					this.Icon = ic;
				}
				
				this.ndGuiBackground  = res.GetResource<Image>("background");
				
				this.ndSplit = res.GetDefaultSplit();
				
				//窗体的操作按钮
				this.btn_close.ndImageMouseDown = res.GetResource<Image>("btn_close_down");
				this.btn_close.ndImageMouseHover = res.GetResource<Image>("btn_close_hover");
				this.btn_close.ndImageMouseLeave = res.GetResource<Image>("btn_close_leave");
				
				this.btn_minimize.ndImageMouseDown = res.GetResource<Image>("btn_minimize_down");
				this.btn_minimize.ndImageMouseHover = res.GetResource<Image>("btn_minimize_hover");
				this.btn_minimize.ndImageMouseLeave = res.GetResource<Image>("btn_minimize_leave");
				
				//退出按钮
				this.btnExit.ndImageMouseDown = res.GetResource<Image>("btn_common_down");
				this.btnExit.ndImageMouseHover = res.GetResource<Image>("btn_common_hover");
				this.btnExit.ndImageMouseLeave = res.GetResource<Image>("btn_common_leave");
				
				// OK and Exit share the same common button images.
				this.btnOK.ndImageMouseDown = res.GetResource<Image>("btn_common_down");
				this.btnOK.ndImageMouseHover = res.GetResource<Image>("btn_common_hover");
				this.btnOK.ndImageMouseLeave = res.GetResource<Image>("btn_common_leave");

			}
		}
		private void InitTreeView()
		{
			// Image index 0 is the android icon; folders use 2 closed and 1 open, files use 3.
			TreeNode rootNode = tvPhoneFile.Nodes.Add(this.root,this.dataRestore.LanguageService.GetString("FileManager.TreeNode.FileSystem"),0,0);
			// BuildTree reads this entry's Children, so the root must be tagged before it is
			// built.
			rootNode.Tag = new FileEntry(this.dataRestore.Android,this.root);
			BuildTree(rootNode);
			rootNode.Expand();
		}
		//建立树节点
		private void BuildTree(TreeNode node)
		{
			// Builds without refreshing the entry first, so its current child list is used.
			BuildTree(node, false);
		}
		private void BuildTree(TreeNode node, bool refresh)
		{
			// Every node built here must carry a FileEntry in its Tag; a placeholder or untagged
			// node would fail on the next line.
			FileEntry fEntry = node.Tag as FileEntry;

			// An entry already marked as built is skipped, so expanding its node again keeps the
			// existing child nodes.
			if (!fEntry.Builded)
			{
				// 刷新确保数据最新
				if (refresh)
				{
					fEntry.RefreshChildren();
				}

				// Refreshing the children can take long enough for the dialog to close, and adding
				// nodes to a disposed tree would throw.
				if (tvPhoneFile.IsDisposed)
				{
					return;
				}

				if (node.IsExpanded)
				{
					// Collapsing first means the Expand call at the end raises AfterExpand again,
					// which reaches here again and stops only because the entry is then marked as
					// built.
					node.Collapse();
				}

				// Removes the placeholder or any earlier children before the real entries are
				// added.
				node.Nodes.Clear();
				// Pumps pending messages so the cleared node repaints before the children are
				// added; other events, including a close, can run here.
				Application.DoEvents();
				// A null child list leaves the node with no children, but it is still expanded
				// below.
				if (fEntry.Children != null)
				{
					// Folders and links are added first and plain files afterwards, so folders
					// stay grouped at the top in the order the device lists them.
					List<FileEntry> files = new List<FileEntry>();
					foreach (FileEntry f in fEntry.Children)
					{
						if (f.IsDir || f.IsLink)
						{
							// The key is the entry's FileName, which AfterSelect later returns as
							// the path; the text shown is its Name.
							TreeNode n = node.Nodes.Add(f.FileName,f.Name, 2, 1);
							n.Tag = f;
							
							// The root node's text is the localized label, so replacing it with
							// "/" and turning the tree's backslash separator into "/" gives the
							// device path, e.g. "<label>\sdcard\DCIM" becomes "//sdcard/DCIM".
							string dir = n.FullPath.Replace(this.tvPhoneFile.Nodes[0].Text,"/").Replace("\\","/");
							// A folder gets the placeholder only when the device reports its path
							// as existing; other folders show no expand glyph and are never built.
							if (this.dataRestore.Android.CheckFileExists(dir))
							{
								// A placeholder child makes the expand glyph appear; it is cleared
								// and replaced with real entries when this node is expanded and
								// built.
								n.Nodes.Add("opening", "opening", 2, 1);
							}
						}
						else
						{
							files.Add(f);
						}
					}

					foreach (FileEntry f in files)
					{
						// Files use image 3 whether selected or not and get no children, so they
						// cannot be expanded.
						TreeNode n = node.Nodes.Add(f.FileName, f.Name, 3, 3);
						n.Tag = f;
					}
				}
				
				node.Expand();
			}
		}
		#endregion
		
		#region 公共方法
		/// <summary>
		/// Creates the browser for the given restore object, shows it modally over the owner, and
		/// copies out the selected path together with the result.
		/// </summary>
		public static DialogResult ShownDialog(System.Windows.Forms.IWin32Window owner, AndroidDataRestore restore, out string outPath)
		{
			outPath = string.Empty;
			
			AndroidBrowser browser = new AndroidBrowser(restore);
			// Blocks until OK sets the dialog result or Exit or the window closes the form.
			DialogResult dr = browser.ShowDialog(owner);
			
			// On Exit the path still holds the last selection, so callers must check the dialog
			// result before using it.
			outPath = browser.path;
			return dr;
		}
		#endregion
		#region ndGuiForm 事件
		//双语化
		protected override void DoChangeLanguage()
		{
			// The base class runs first; then both button captions are read from the language
			// service.
			base.DoChangeLanguage();
			
			this.btnExit.Text = this.dataRestore.LanguageService.GetString("Common.Button.Exit");
			this.btnOK.Text = this.dataRestore.LanguageService.GetString("Common.Button.OK");
		}
		#endregion
		#region 树节点事件
		//节点展开
		private void tvPhoneFile_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// Selecting the expanded node makes its key the current path shown in the text box.
			tvPhoneFile.SelectedNode = e.Node;
			
			BuildTree(e.Node);
		}
		//节点切换
		private void tvPhoneFile_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The root's key is "/", so choosing the root yields "/" as the path.
			txtSelectedFile.Text = e.Node.Name;
			// The node key is the entry's FileName, and it is the value returned to the caller as
			// the chosen path.
			path = e.Node.Name;
		}
		#endregion
		#region 按钮TouchUp事件
		/// <summary>
		/// Setting DialogResult on a modal form closes it, so no Close call is needed here.
		/// </summary>
		void btnOK_Click(object sender, EventArgs e)
		{
			//选择之后即结束Dialog,通过返回path;
			
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Closing a modal form this way makes ShowDialog return Cancel.
		/// </summary>
		void btnExit_Click(object sender, EventArgs e)
		{
			//关闭窗体
			this.Close();
		}		
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns the image list created in InitializeComponent, so disposing it
			// frees that list too.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AndroidBrowser));
			this.tvPhoneFile = new System.Windows.Forms.TreeView();
			this.imgLst = new System.Windows.Forms.ImageList(this.components);
			this.btn_close = new PriviZo.UILibPlus.ndButton();
			this.btn_minimize = new PriviZo.UILibPlus.ndButton();
			this.btnExit = new PriviZo.UILibPlus.ndButton();
			this.btnOK = new PriviZo.UILibPlus.ndButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.txtSelectedFile = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvPhoneFile
			// 
			this.tvPhoneFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
									| AnchorStyles.Right)));
			this.tvPhoneFile.ImageIndex = 0;
			this.tvPhoneFile.ImageList = this.imgLst;
			this.tvPhoneFile.Location = new System.Drawing.Point(3, 3);
			this.tvPhoneFile.Name = "tvPhoneFile";
			this.tvPhoneFile.SelectedImageIndex = 0;
			this.tvPhoneFile.Size = new System.Drawing.Size(350, 352);
			this.tvPhoneFile.TabIndex = 0;
			this.tvPhoneFile.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPhoneFile_AfterSelect);
			this.tvPhoneFile.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvPhoneFile_AfterExpand);
			// 
			// imgLst
			// 
			this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
			this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
			this.imgLst.Images.SetKeyName(0, "android");
			this.imgLst.Images.SetKeyName(1, "folderOpen");
			this.imgLst.Images.SetKeyName(2, "folderClose");
			this.imgLst.Images.SetKeyName(3, "files");
			// 
			// btn_close
			// 
			this.btn_close.BackColor = System.Drawing.Color.Transparent;
			this.btn_close.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_close.Location = new System.Drawing.Point(323, 3);
			this.btn_close.Name = "btn_close";
			this.btn_close.ndAutoSize = false;
			this.btn_close.ndIconHoldPlace = true;
			this.btn_close.ndIconImage = null;
			this.btn_close.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_close.ndIconMore = false;
			this.btn_close.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_close.ndImageMouseDown")));
			this.btn_close.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_close.ndImageMouseHover")));
			this.btn_close.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_close.ndImageMouseLeave")));
			this.btn_close.ndShowToolTipOnButton = false;
			this.btn_close.ndSplit = "3,3,3,3";
			this.btn_close.ndText = "";
			this.btn_close.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_close.ndTextColor = System.Drawing.Color.White;
			this.btn_close.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_close.ndToolTip = "";
			this.btn_close.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
			this.btn_close.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
			this.btn_close.Size = new System.Drawing.Size(45, 18);
			this.btn_close.TabIndex = 40;
			this.btn_close.TabStop = false;
			// 
			// btn_minimize
			// 
			this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
			this.btn_minimize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_minimize.Location = new System.Drawing.Point(297, 3);
			this.btn_minimize.Name = "btn_minimize";
			this.btn_minimize.ndAutoSize = false;
			this.btn_minimize.ndIconHoldPlace = true;
			this.btn_minimize.ndIconImage = null;
			this.btn_minimize.ndIconImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btn_minimize.ndIconMore = false;
			this.btn_minimize.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseDown")));
			this.btn_minimize.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseHover")));
			this.btn_minimize.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_minimize.ndImageMouseLeave")));
			this.btn_minimize.ndShowToolTipOnButton = false;
			this.btn_minimize.ndSplit = "3,3,3,3";
			this.btn_minimize.ndText = "";
			this.btn_minimize.ndTextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btn_minimize.ndTextColor = System.Drawing.Color.White;
			this.btn_minimize.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_minimize.ndToolTip = "";
			this.btn_minimize.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
			this.btn_minimize.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
			this.btn_minimize.Size = new System.Drawing.Size(26, 18);
			this.btn_minimize.TabIndex = 39;
			this.btn_minimize.TabStop = false;
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.Transparent;
			this.btnExit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnExit.Location = new System.Drawing.Point(312, 445);
			this.btnExit.Name = "btnExit";
			this.btnExit.ndAutoSize = false;
			this.btnExit.ndIconHoldPlace = true;
			this.btnExit.ndIconImage = null;
			this.btnExit.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnExit.ndIconMore = false;
			this.btnExit.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnExit.ndImageMouseDown")));
			this.btnExit.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnExit.ndImageMouseHover")));
			this.btnExit.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnExit.ndImageMouseLeave")));
			this.btnExit.ndShowToolTipOnButton = false;
			this.btnExit.ndSplit = "3,3,3,3";
			this.btnExit.ndText = "#关闭";
			this.btnExit.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnExit.ndTextColor = System.Drawing.Color.Black;
			this.btnExit.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnExit.ndToolTip = "";
			this.btnExit.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
			this.btnExit.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
			this.btnExit.Size = new System.Drawing.Size(56, 23);
			this.btnExit.TabIndex = 41;
			this.btnExit.TabStop = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnOK.Location = new System.Drawing.Point(250, 445);
			this.btnOK.Name = "btnOK";
			this.btnOK.ndAutoSize = false;
			this.btnOK.ndIconHoldPlace = true;
			this.btnOK.ndIconImage = null;
			this.btnOK.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.ndIconMore = false;
			this.btnOK.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnOK.ndImageMouseDown")));
			this.btnOK.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnOK.ndImageMouseHover")));
			this.btnOK.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnOK.ndImageMouseLeave")));
			this.btnOK.ndShowToolTipOnButton = false;
			this.btnOK.ndSplit = "3,3,3,3";
			this.btnOK.ndText = "#确定";
			this.btnOK.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.ndTextColor = System.Drawing.Color.Black;
			this.btnOK.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnOK.ndToolTip = "";
			this.btnOK.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
			this.btnOK.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
			this.btnOK.Size = new System.Drawing.Size(56, 23);
			this.btnOK.TabIndex = 41;
			this.btnOK.TabStop = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.White;
			this.pnlMain.Controls.Add(this.txtSelectedFile);
			this.pnlMain.Controls.Add(this.tvPhoneFile);
			this.pnlMain.Location = new System.Drawing.Point(12, 54);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(356, 380);
			this.pnlMain.TabIndex = 43;
			// 
			// txtSelectedFile
			// 
			this.txtSelectedFile.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
									| AnchorStyles.Left) 
									| AnchorStyles.Right)));
			this.txtSelectedFile.BackColor = System.Drawing.SystemColors.Info;
			this.txtSelectedFile.Location = new System.Drawing.Point(3, 354);
			this.txtSelectedFile.Name = "txtSelectedFile";
			this.txtSelectedFile.ReadOnly = true;
			this.txtSelectedFile.Size = new System.Drawing.Size(350, 21);
			this.txtSelectedFile.TabIndex = 1;
			// 
			// AndroidBrowser
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
			this.ClientSize = new System.Drawing.Size(380, 480);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btn_close);
			this.Controls.Add(this.btn_minimize);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "AndroidBrowser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AndroidBrowser";
			((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
