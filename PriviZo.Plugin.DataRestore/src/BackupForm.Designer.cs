using System;
using System.Drawing;
using System.Windows.Forms;
using PriviZo.Framework;
using PriviZo.UILibPlus;
using PriviZo.zalraTra;

namespace PriviZo.Plugin
{
    partial class BackupForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupForm));
            this.lblCommBackup = new System.Windows.Forms.Label();
            this.lblCustomBackup = new System.Windows.Forms.Label();
            this.pnlMain = new PriviZo.UILibPlus.ndPanel();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.pnlComm = new PriviZo.UILibPlus.ndPanel();
            this.lvwDefault = new System.Windows.Forms.ListView();
            this.pnlSelect = new PriviZo.UILibPlus.ndPanel();
            this.btnSelectInv = new PriviZo.UILibPlus.ndButton();
            this.btnSelectNo = new PriviZo.UILibPlus.ndButton();
            this.btnSelectAll = new PriviZo.UILibPlus.ndButton();
            this.pnlCustomer = new PriviZo.UILibPlus.ndPanel();
            this.pnlActive = new PriviZo.UILibPlus.ndPanel();
            this.btnDel = new PriviZo.UILibPlus.ndButton();
            this.btnAdd = new PriviZo.UILibPlus.ndButton();
            this.lvwCustom = new System.Windows.Forms.ListView();
            this.lblMemo = new System.Windows.Forms.Label();
            this.btn_Ok = new PriviZo.UILibPlus.ndButton();
            this.btn_exit = new PriviZo.UILibPlus.ndButton();
            this.btn_close = new PriviZo.UILibPlus.ndButton();
            this.btn_minimize = new PriviZo.UILibPlus.ndButton();
            this.pnlMain.SuspendLayout();
            this.pnlComm.SuspendLayout();
            this.pnlSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectInv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
            this.pnlCustomer.SuspendLayout();
            this.pnlActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCommBackup
            // 
            this.lblCommBackup.AutoSize = true;
            this.lblCommBackup.Location = new System.Drawing.Point(3, 12);
            this.lblCommBackup.Name = "lblCommBackup";
            this.lblCommBackup.Size = new System.Drawing.Size(83, 12);
            this.lblCommBackup.TabIndex = 0;
            this.lblCommBackup.Text = "#常用备份项目";
            // 
            // lblCustomBackup
            // 
            this.lblCustomBackup.AutoSize = true;
            this.lblCustomBackup.Location = new System.Drawing.Point(440, 12);
            this.lblCustomBackup.Name = "lblCustomBackup";
            this.lblCustomBackup.Size = new System.Drawing.Size(95, 12);
            this.lblCustomBackup.TabIndex = 0;
            this.lblCustomBackup.Text = "#自定义备份项目";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.txtMemo);
            this.pnlMain.Controls.Add(this.pnlComm);
            this.pnlMain.Controls.Add(this.pnlCustomer);
            this.pnlMain.Controls.Add(this.lblCustomBackup);
            this.pnlMain.Controls.Add(this.lblMemo);
            this.pnlMain.Controls.Add(this.lblCommBackup);
            this.pnlMain.Location = new System.Drawing.Point(12, 55);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.ndBackgroundImage = null;
            this.pnlMain.ndSplit = "0,0,0,0";
            this.pnlMain.Size = new System.Drawing.Size(775, 500);
            this.pnlMain.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Schema3x3;
            this.pnlMain.TabIndex = 1;
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.SystemColors.Info;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtMemo.Location = new System.Drawing.Point(5, 437);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(767, 60);
            this.txtMemo.TabIndex = 14;
            // 
            // pnlComm
            // 
            this.pnlComm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComm.Controls.Add(this.lvwDefault);
            this.pnlComm.Controls.Add(this.pnlSelect);
            this.pnlComm.Location = new System.Drawing.Point(5, 31);
            this.pnlComm.Name = "pnlComm";
            this.pnlComm.ndBackgroundImage = null;
            this.pnlComm.ndSplit = "0,0,0,0";
            this.pnlComm.Size = new System.Drawing.Size(419, 380);
            this.pnlComm.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Schema3x3;
            this.pnlComm.TabIndex = 1;
            // 
            // lvwDefault
            // 
            this.lvwDefault.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwDefault.Location = new System.Drawing.Point(0, 0);
            this.lvwDefault.Name = "lvwDefault";
            this.lvwDefault.Size = new System.Drawing.Size(417, 343);
            this.lvwDefault.TabIndex = 1;
            this.lvwDefault.UseCompatibleStateImageBehavior = false;
            this.lvwDefault.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDefault_ItemChecked);
            // 
            // pnlSelect
            // 
            this.pnlSelect.Controls.Add(this.btnSelectInv);
            this.pnlSelect.Controls.Add(this.btnSelectNo);
            this.pnlSelect.Controls.Add(this.btnSelectAll);
            this.pnlSelect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelect.Location = new System.Drawing.Point(0, 343);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.ndBackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSelect.ndBackgroundImage")));
            this.pnlSelect.ndSplit = "5,10,5,5";
            this.pnlSelect.Size = new System.Drawing.Size(417, 35);
            this.pnlSelect.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Schema3x3;
            this.pnlSelect.TabIndex = 0;
            // 
            // btnSelectInv
            // 
            this.btnSelectInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectInv.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectInv.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectInv.Location = new System.Drawing.Point(353, 6);
            this.btnSelectInv.Name = "btnSelectInv";
            this.btnSelectInv.ndAutoSize = false;
            this.btnSelectInv.ndIconHoldPlace = true;
            this.btnSelectInv.ndIconImage = global::PriviZo.Plugin.Properties.Resources.SelectNone;
            this.btnSelectInv.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectInv.ndIconMore = false;
            this.btnSelectInv.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnSelectInv.ndImageMouseDown")));
            this.btnSelectInv.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnSelectInv.ndImageMouseHover")));
            this.btnSelectInv.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnSelectInv.ndImageMouseLeave")));
            this.btnSelectInv.ndShowToolTipOnButton = false;
            this.btnSelectInv.ndSplit = "3,3,3,3";
            this.btnSelectInv.ndText = "#反选";
            this.btnSelectInv.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectInv.ndTextColor = System.Drawing.Color.Black;
            this.btnSelectInv.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectInv.ndToolTip = "";
            this.btnSelectInv.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnSelectInv.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnSelectInv.Size = new System.Drawing.Size(57, 23);
            this.btnSelectInv.TabIndex = 0;
            this.btnSelectInv.TabStop = false;
            this.btnSelectInv.Click += new System.EventHandler(this.btnSelectInv_Click);
            // 
            // btnSelectNo
            // 
            this.btnSelectNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectNo.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectNo.Location = new System.Drawing.Point(290, 6);
            this.btnSelectNo.Name = "btnSelectNo";
            this.btnSelectNo.ndAutoSize = false;
            this.btnSelectNo.ndIconHoldPlace = true;
            this.btnSelectNo.ndIconImage = global::PriviZo.Plugin.Properties.Resources.SelectNone;
            this.btnSelectNo.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectNo.ndIconMore = false;
            this.btnSelectNo.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnSelectNo.ndImageMouseDown")));
            this.btnSelectNo.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnSelectNo.ndImageMouseHover")));
            this.btnSelectNo.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnSelectNo.ndImageMouseLeave")));
            this.btnSelectNo.ndShowToolTipOnButton = false;
            this.btnSelectNo.ndSplit = "3,3,3,3";
            this.btnSelectNo.ndText = "#不选";
            this.btnSelectNo.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectNo.ndTextColor = System.Drawing.Color.Black;
            this.btnSelectNo.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectNo.ndToolTip = "";
            this.btnSelectNo.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnSelectNo.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnSelectNo.Size = new System.Drawing.Size(57, 23);
            this.btnSelectNo.TabIndex = 0;
            this.btnSelectNo.TabStop = false;
            this.btnSelectNo.Click += new System.EventHandler(this.btnSelectNo_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.Location = new System.Drawing.Point(227, 6);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ndAutoSize = false;
            this.btnSelectAll.ndIconHoldPlace = true;
            this.btnSelectAll.ndIconImage = global::PriviZo.Plugin.Properties.Resources.SelectAll;
            this.btnSelectAll.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.ndIconMore = false;
            this.btnSelectAll.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.ndImageMouseDown")));
            this.btnSelectAll.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.ndImageMouseHover")));
            this.btnSelectAll.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.ndImageMouseLeave")));
            this.btnSelectAll.ndShowToolTipOnButton = false;
            this.btnSelectAll.ndSplit = "3,3,3,3";
            this.btnSelectAll.ndText = "#全选";
            this.btnSelectAll.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectAll.ndTextColor = System.Drawing.Color.Black;
            this.btnSelectAll.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.ndToolTip = "";
            this.btnSelectAll.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnSelectAll.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnSelectAll.Size = new System.Drawing.Size(57, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCustomer.Controls.Add(this.pnlActive);
            this.pnlCustomer.Controls.Add(this.lvwCustom);
            this.pnlCustomer.Location = new System.Drawing.Point(441, 31);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.ndBackgroundImage = null;
            this.pnlCustomer.ndSplit = "0,0,0,0";
            this.pnlCustomer.Size = new System.Drawing.Size(331, 380);
            this.pnlCustomer.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Schema3x3;
            this.pnlCustomer.TabIndex = 1;
            // 
            // pnlActive
            // 
            this.pnlActive.Controls.Add(this.btnDel);
            this.pnlActive.Controls.Add(this.btnAdd);
            this.pnlActive.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActive.Location = new System.Drawing.Point(0, 343);
            this.pnlActive.Name = "pnlActive";
            this.pnlActive.ndBackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlActive.ndBackgroundImage")));
            this.pnlActive.ndSplit = "5,10,5,5";
            this.pnlActive.Size = new System.Drawing.Size(329, 35);
            this.pnlActive.SizeMode = PriviZo.UILibPlus.ndPanel.ndSizeMode.Schema3x3;
            this.pnlActive.TabIndex = 0;
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Location = new System.Drawing.Point(263, 6);
            this.btnDel.Name = "btnDel";
            this.btnDel.ndAutoSize = false;
            this.btnDel.ndIconHoldPlace = true;
            this.btnDel.ndIconImage = null;
            this.btnDel.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.ndIconMore = false;
            this.btnDel.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnDel.ndImageMouseDown")));
            this.btnDel.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnDel.ndImageMouseHover")));
            this.btnDel.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnDel.ndImageMouseLeave")));
            this.btnDel.ndShowToolTipOnButton = false;
            this.btnDel.ndSplit = "3,3,3,3";
            this.btnDel.ndText = "#删除";
            this.btnDel.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.ndTextColor = System.Drawing.Color.Black;
            this.btnDel.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.ndToolTip = "";
            this.btnDel.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnDel.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnDel.Size = new System.Drawing.Size(57, 23);
            this.btnDel.TabIndex = 0;
            this.btnDel.TabStop = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(199, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ndAutoSize = false;
            this.btnAdd.ndIconHoldPlace = true;
            this.btnAdd.ndIconImage = null;
            this.btnAdd.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.ndIconMore = false;
            this.btnAdd.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnAdd.ndImageMouseDown")));
            this.btnAdd.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btnAdd.ndImageMouseHover")));
            this.btnAdd.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btnAdd.ndImageMouseLeave")));
            this.btnAdd.ndShowToolTipOnButton = false;
            this.btnAdd.ndSplit = "3,3,3,3";
            this.btnAdd.ndText = "#添加";
            this.btnAdd.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.ndTextColor = System.Drawing.Color.Black;
            this.btnAdd.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ndToolTip = "";
            this.btnAdd.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnAdd.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btnAdd.Size = new System.Drawing.Size(57, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.TabStop = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lvwCustom
            // 
            this.lvwCustom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwCustom.Location = new System.Drawing.Point(0, 0);
            this.lvwCustom.Name = "lvwCustom";
            this.lvwCustom.Size = new System.Drawing.Size(329, 378);
            this.lvwCustom.TabIndex = 1;
            this.lvwCustom.UseCompatibleStateImageBehavior = false;
            this.lvwCustom.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDefault_ItemChecked);
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(3, 422);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(35, 12);
            this.lblMemo.TabIndex = 0;
            this.lblMemo.Text = "#备注";
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Ok.BackColor = System.Drawing.Color.Transparent;
            this.btn_Ok.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.Location = new System.Drawing.Point(642, 566);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.ndAutoSize = false;
            this.btn_Ok.ndIconHoldPlace = true;
            this.btn_Ok.ndIconImage = null;
            this.btn_Ok.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Ok.ndIconMore = false;
            this.btn_Ok.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_Ok.ndImageMouseDown")));
            this.btn_Ok.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_Ok.ndImageMouseHover")));
            this.btn_Ok.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_Ok.ndImageMouseLeave")));
            this.btn_Ok.ndShowToolTipOnButton = false;
            this.btn_Ok.ndSplit = "3,3,3,3";
            this.btn_Ok.ndText = "#备份";
            this.btn_Ok.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Ok.ndTextColor = System.Drawing.SystemColors.WindowText;
            this.btn_Ok.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.ndToolTip = "";
            this.btn_Ok.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_Ok.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_Ok.Size = new System.Drawing.Size(69, 23);
            this.btn_Ok.TabIndex = 37;
            this.btn_Ok.TabStop = false;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.Location = new System.Drawing.Point(719, 566);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.ndAutoSize = false;
            this.btn_exit.ndIconHoldPlace = true;
            this.btn_exit.ndIconImage = null;
            this.btn_exit.ndIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_exit.ndIconMore = false;
            this.btn_exit.ndImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btn_exit.ndImageMouseDown")));
            this.btn_exit.ndImageMouseHover = ((System.Drawing.Image)(resources.GetObject("btn_exit.ndImageMouseHover")));
            this.btn_exit.ndImageMouseLeave = ((System.Drawing.Image)(resources.GetObject("btn_exit.ndImageMouseLeave")));
            this.btn_exit.ndShowToolTipOnButton = false;
            this.btn_exit.ndSplit = "3,3,3,3";
            this.btn_exit.ndText = "#关闭";
            this.btn_exit.ndTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_exit.ndTextColor = System.Drawing.SystemColors.WindowText;
            this.btn_exit.ndTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exit.ndToolTip = "";
            this.btn_exit.ndToolTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btn_exit.ndToolTipFont = new System.Drawing.Font("宋体", 9F);
            this.btn_exit.Size = new System.Drawing.Size(69, 23);
            this.btn_exit.TabIndex = 37;
            this.btn_exit.TabStop = false;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new System.Drawing.Point(743, 3);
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
            this.btn_close.TabIndex = 36;
            this.btn_close.TabStop = false;
            // 
            // btn_minimize
            // 
            this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minimize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.Location = new System.Drawing.Point(717, 3);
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
            this.btn_minimize.TabIndex = 35;
            this.btn_minimize.TabStop = false;
            // 
            // BackupForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_minimize);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "BackupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BackupForm";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlComm.ResumeLayout(false);
            this.pnlSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectInv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
            this.pnlCustomer.ResumeLayout(false);
            this.pnlActive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label lblCommBackup;
        private Label lblCustomBackup;
        private ndPanel pnlMain;
        private ndPanel pnlCustomer;
        private ndPanel pnlComm;
        private TextBox txtMemo;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.ListView lvwDefault;
        private ndPanel pnlSelect;
        private ndButton btnSelectInv;
        private ndButton btnSelectNo;
        private ndButton btnSelectAll;
        private System.Windows.Forms.ListView lvwCustom;
        private ndPanel pnlActive;
        private ndButton btnDel;
        private ndButton btnAdd;
        private ndButton btn_close;
        private ndButton btn_minimize;
        private ndButton btn_exit;
        private ndButton btn_Ok;
    }
}
