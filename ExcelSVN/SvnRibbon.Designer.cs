namespace ExcelSVN
{
    public partial class SvnRibbon : Microsoft.Office.Tools.Ribbon.OfficeRibbon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SvnRibbon()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.officeSvnTab = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.lockGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.getLockButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.releaseLockButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.commitGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.addButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.revertButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.commentEditBox = new Microsoft.Office.Tools.Ribbon.RibbonEditBox();
            this.commitButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.updateButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.svnInfoGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.repositoryPathInfoLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.revisionInfoLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.statusInfoLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.separator1 = new Microsoft.Office.Tools.Ribbon.RibbonSeparator();
            this.repositoryPathLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.revisionLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.statusLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.officeSvnTab.SuspendLayout();
            this.lockGroup.SuspendLayout();
            this.commitGroup.SuspendLayout();
            this.svnInfoGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // officeSvnTab
            // 
            this.officeSvnTab.Groups.Add(this.lockGroup);
            this.officeSvnTab.Groups.Add(this.commitGroup);
            this.officeSvnTab.Groups.Add(this.svnInfoGroup);
            this.officeSvnTab.Label = "OfficeSVN";
            this.officeSvnTab.Name = "officeSvnTab";
            // 
            // lockGroup
            // 
            this.lockGroup.Items.Add(this.getLockButton);
            this.lockGroup.Items.Add(this.releaseLockButton);
            this.lockGroup.Label = "Lock";
            this.lockGroup.Name = "lockGroup";
            // 
            // getLockButton
            // 
            this.getLockButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
            this.getLockButton.Image = global::ExcelSVN.Properties.Resources._lock1;
            this.getLockButton.Label = "Get lock";
            this.getLockButton.Name = "getLockButton";
            this.getLockButton.ScreenTip = "Get lock";
            this.getLockButton.ShowImage = true;
            this.getLockButton.SuperTip = "Get the exclusive lock for the current document.";
            this.getLockButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.getLockButton_Click);
            // 
            // releaseLockButton
            // 
            this.releaseLockButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
            this.releaseLockButton.Image = global::ExcelSVN.Properties.Resources.lock_open1;
            this.releaseLockButton.Label = "Release lock";
            this.releaseLockButton.Name = "releaseLockButton";
            this.releaseLockButton.ScreenTip = "Release lock";
            this.releaseLockButton.ShowImage = true;
            this.releaseLockButton.SuperTip = "Release the lock of the current document.";
            this.releaseLockButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.releaseLockButton_Click);
            // 
            // commitGroup
            // 
            this.commitGroup.Items.Add(this.addButton);
            this.commitGroup.Items.Add(this.revertButton);
            this.commitGroup.Items.Add(this.commentEditBox);
            this.commitGroup.Items.Add(this.commitButton);
            this.commitGroup.Items.Add(this.updateButton);
            this.commitGroup.Label = "Update & Commit";
            this.commitGroup.Name = "commitGroup";
            // 
            // addButton
            // 
            this.addButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
            this.addButton.Image = global::ExcelSVN.Properties.Resources.add2;
            this.addButton.Label = "Add";
            this.addButton.Name = "addButton";
            this.addButton.ShowImage = true;
            this.addButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.addButton_Click);
            // 
            // revertButton
            // 
            this.revertButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
            this.revertButton.Image = global::ExcelSVN.Properties.Resources.green_undo;
            this.revertButton.Label = "Revert";
            this.revertButton.Name = "revertButton";
            this.revertButton.ScreenTip = "Revert changes";
            this.revertButton.ShowImage = true;
            this.revertButton.SuperTip = "This will revert the changes that you have made to your working copy.";
            this.revertButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.revertButton_Click);
            // 
            // commentEditBox
            // 
            this.commentEditBox.Label = "Comment:";
            this.commentEditBox.Name = "commentEditBox";
            this.commentEditBox.SizeString = "MMMMMMMMMMMMMMMMM";
            this.commentEditBox.Text = null;
            // 
            // commitButton
            // 
            this.commitButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
            this.commitButton.Image = global::ExcelSVN.Properties.Resources.redo11;
            this.commitButton.Label = "Commit";
            this.commitButton.Name = "commitButton";
            this.commitButton.ShowImage = true;
            this.commitButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.commitButton_Click);
            // 
            // updateButton
            // 
            this.updateButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
            this.updateButton.Image = global::ExcelSVN.Properties.Resources.update_blue;
            this.updateButton.Label = "Update";
            this.updateButton.Name = "updateButton";
            this.updateButton.ShowImage = true;
            this.updateButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.updateButton_Click);
            // 
            // svnInfoGroup
            // 
            this.svnInfoGroup.Items.Add(this.repositoryPathInfoLabel);
            this.svnInfoGroup.Items.Add(this.revisionInfoLabel);
            this.svnInfoGroup.Items.Add(this.statusInfoLabel);
            this.svnInfoGroup.Items.Add(this.separator1);
            this.svnInfoGroup.Items.Add(this.repositoryPathLabel);
            this.svnInfoGroup.Items.Add(this.revisionLabel);
            this.svnInfoGroup.Items.Add(this.statusLabel);
            this.svnInfoGroup.Label = "Subversion information";
            this.svnInfoGroup.Name = "svnInfoGroup";
            // 
            // repositoryPathInfoLabel
            // 
            this.repositoryPathInfoLabel.Label = "Repository path:";
            this.repositoryPathInfoLabel.Name = "repositoryPathInfoLabel";
            // 
            // revisionInfoLabel
            // 
            this.revisionInfoLabel.Label = "Revision:";
            this.revisionInfoLabel.Name = "revisionInfoLabel";
            // 
            // statusInfoLabel
            // 
            this.statusInfoLabel.Label = "Status:";
            this.statusInfoLabel.Name = "statusInfoLabel";
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // repositoryPathLabel
            // 
            this.repositoryPathLabel.Label = "$";
            this.repositoryPathLabel.Name = "repositoryPathLabel";
            // 
            // revisionLabel
            // 
            this.revisionLabel.Label = "0";
            this.revisionLabel.Name = "revisionLabel";
            // 
            // statusLabel
            // 
            this.statusLabel.Label = "Unknown";
            this.statusLabel.Name = "statusLabel";
            // 
            // SvnRibbon
            // 
            this.Name = "SvnRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.officeSvnTab);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.SvnRibbon_Load);
            this.officeSvnTab.ResumeLayout(false);
            this.officeSvnTab.PerformLayout();
            this.lockGroup.ResumeLayout(false);
            this.lockGroup.PerformLayout();
            this.commitGroup.ResumeLayout(false);
            this.commitGroup.PerformLayout();
            this.svnInfoGroup.ResumeLayout(false);
            this.svnInfoGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab officeSvnTab;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup lockGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton updateButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup commitGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton commitButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox commentEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton getLockButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton releaseLockButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton revertButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton addButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup svnInfoGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel repositoryPathInfoLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel revisionInfoLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel statusInfoLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel repositoryPathLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel revisionLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel statusLabel;
    }

    #region ThisRibbonCollection Class

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
    {
        internal SvnRibbon SvnRibbon
        {
            get { return this.GetRibbon<SvnRibbon>(); }
        }
    }
    #endregion
}
