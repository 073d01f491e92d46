namespace MyPublisher
{
    partial class Publisher
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProject = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.cboTarget = new System.Windows.Forms.ComboBox();
            this.lblBuild = new System.Windows.Forms.Label();
            this.cboBuild = new System.Windows.Forms.ComboBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnPublish = new System.Windows.Forms.Button();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.btnCreateSite = new System.Windows.Forms.Button();
            this.grpSourceControl = new System.Windows.Forms.GroupBox();
            this.btnCheckIn = new System.Windows.Forms.Button();
            this.lblLabel = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnLabel = new System.Windows.Forms.Button();
            this.cboLabels = new System.Windows.Forms.ComboBox();
            this.btnGetLabel = new System.Windows.Forms.Button();
            this.btnGetLatest = new System.Windows.Forms.Button();
            this.lstStatus = new System.Windows.Forms.ListBox();
            this.grpSourceControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProject
            // 
            this.lblProject.Location = new System.Drawing.Point(12, 12);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(528, 20);
            this.lblProject.TabIndex = 0;
            this.lblProject.Text = "No web deployment project";
            // 
            // lblTarget
            // 
            this.lblTarget.Location = new System.Drawing.Point(12, 43);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(70, 20);
            this.lblTarget.TabIndex = 1;
            this.lblTarget.Text = "Target:";
            // 
            // cboTarget
            // 
            this.cboTarget.Location = new System.Drawing.Point(90, 40);
            this.cboTarget.Name = "cboTarget";
            this.cboTarget.Size = new System.Drawing.Size(300, 21);
            this.cboTarget.TabIndex = 2;
            // 
            // lblBuild
            // 
            this.lblBuild.Location = new System.Drawing.Point(400, 43);
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.Size = new System.Drawing.Size(45, 20);
            this.lblBuild.TabIndex = 3;
            this.lblBuild.Text = "Build:";
            // 
            // cboBuild
            // 
            this.cboBuild.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuild.Items.AddRange(new object[] {
            "Debug",
            "Release"});
            this.cboBuild.Location = new System.Drawing.Point(450, 40);
            this.cboBuild.Name = "cboBuild";
            this.cboBuild.Size = new System.Drawing.Size(90, 21);
            this.cboBuild.TabIndex = 4;
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(12, 73);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(70, 20);
            this.lblUserName.TabIndex = 5;
            this.lblUserName.Text = "FTP user:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(90, 70);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(140, 20);
            this.txtUserName.TabIndex = 6;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(240, 73);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(70, 20);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(310, 70);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(130, 20);
            this.txtPassword.TabIndex = 8;
            // 
            // btnPublish
            // 
            this.btnPublish.Location = new System.Drawing.Point(450, 68);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(90, 23);
            this.btnPublish.TabIndex = 9;
            this.btnPublish.Text = "Publish";
            this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
            // 
            // lblSiteName
            // 
            this.lblSiteName.Location = new System.Drawing.Point(12, 103);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(70, 20);
            this.lblSiteName.TabIndex = 10;
            this.lblSiteName.Text = "Site name:";
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new System.Drawing.Point(90, 100);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(140, 20);
            this.txtSiteName.TabIndex = 11;
            // 
            // btnCreateSite
            // 
            this.btnCreateSite.Location = new System.Drawing.Point(240, 98);
            this.btnCreateSite.Name = "btnCreateSite";
            this.btnCreateSite.Size = new System.Drawing.Size(100, 23);
            this.btnCreateSite.TabIndex = 12;
            this.btnCreateSite.Text = "Create Site";
            this.btnCreateSite.Click += new System.EventHandler(this.btnCreateSite_Click);
            // 
            // grpSourceControl
            // 
            this.grpSourceControl.Controls.Add(this.btnCheckIn);
            this.grpSourceControl.Controls.Add(this.lblLabel);
            this.grpSourceControl.Controls.Add(this.txtLabel);
            this.grpSourceControl.Controls.Add(this.lblComment);
            this.grpSourceControl.Controls.Add(this.txtComment);
            this.grpSourceControl.Controls.Add(this.btnLabel);
            this.grpSourceControl.Controls.Add(this.cboLabels);
            this.grpSourceControl.Controls.Add(this.btnGetLabel);
            this.grpSourceControl.Controls.Add(this.btnGetLatest);
            this.grpSourceControl.Enabled = false;
            this.grpSourceControl.Location = new System.Drawing.Point(12, 130);
            this.grpSourceControl.Name = "grpSourceControl";
            this.grpSourceControl.Size = new System.Drawing.Size(528, 80);
            this.grpSourceControl.TabIndex = 13;
            this.grpSourceControl.Text = "Source control";
            // 
            // btnCheckIn
            // 
            this.btnCheckIn.Location = new System.Drawing.Point(8, 18);
            this.btnCheckIn.Name = "btnCheckIn";
            this.btnCheckIn.Size = new System.Drawing.Size(80, 23);
            this.btnCheckIn.TabIndex = 14;
            this.btnCheckIn.Text = "Check In";
            this.btnCheckIn.Click += new System.EventHandler(this.btnCheckIn_Click);
            // 
            // lblLabel
            // 
            this.lblLabel.Location = new System.Drawing.Point(96, 22);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(40, 20);
            this.lblLabel.TabIndex = 15;
            this.lblLabel.Text = "Label:";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(136, 19);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(110, 20);
            this.txtLabel.TabIndex = 16;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(254, 22);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(60, 20);
            this.lblComment.TabIndex = 17;
            this.lblComment.Text = "Comment:";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(314, 19);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(110, 20);
            this.txtComment.TabIndex = 18;
            // 
            // btnLabel
            // 
            this.btnLabel.Location = new System.Drawing.Point(432, 18);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(88, 23);
            this.btnLabel.TabIndex = 19;
            this.btnLabel.Text = "Label";
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // cboLabels
            // 
            this.cboLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLabels.Location = new System.Drawing.Point(8, 50);
            this.cboLabels.Name = "cboLabels";
            this.cboLabels.Size = new System.Drawing.Size(238, 21);
            this.cboLabels.TabIndex = 20;
            // 
            // btnGetLabel
            // 
            this.btnGetLabel.Location = new System.Drawing.Point(254, 48);
            this.btnGetLabel.Name = "btnGetLabel";
            this.btnGetLabel.Size = new System.Drawing.Size(120, 23);
            this.btnGetLabel.TabIndex = 21;
            this.btnGetLabel.Text = "Get Label";
            this.btnGetLabel.Click += new System.EventHandler(this.btnGetLabel_Click);
            // 
            // btnGetLatest
            // 
            this.btnGetLatest.Location = new System.Drawing.Point(382, 48);
            this.btnGetLatest.Name = "btnGetLatest";
            this.btnGetLatest.Size = new System.Drawing.Size(138, 23);
            this.btnGetLatest.TabIndex = 22;
            this.btnGetLatest.Text = "Get Latest";
            this.btnGetLatest.Click += new System.EventHandler(this.btnGetLatest_Click);
            // 
            // lstStatus
            // 
            this.lstStatus.Location = new System.Drawing.Point(12, 220);
            this.lstStatus.Name = "lstStatus";
            this.lstStatus.Size = new System.Drawing.Size(528, 238);
            this.lstStatus.TabIndex = 23;
            // 
            // Publisher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 470);
            this.Controls.Add(this.lblProject);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.cboTarget);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.cboBuild);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnPublish);
            this.Controls.Add(this.lblSiteName);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.btnCreateSite);
            this.Controls.Add(this.grpSourceControl);
            this.Controls.Add(this.lstStatus);
            this.Name = "Publisher";
            this.Text = "MyPublisher";
            this.grpSourceControl.ResumeLayout(false);
            this.grpSourceControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.ComboBox cboTarget;
        private System.Windows.Forms.Label lblBuild;
        private System.Windows.Forms.ComboBox cboBuild;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnPublish;
        private System.Windows.Forms.Label lblSiteName;
        private System.Windows.Forms.TextBox txtSiteName;
        private System.Windows.Forms.Button btnCreateSite;
        private System.Windows.Forms.GroupBox grpSourceControl;
        private System.Windows.Forms.Button btnCheckIn;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnLabel;
        private System.Windows.Forms.ComboBox cboLabels;
        private System.Windows.Forms.Button btnGetLabel;
        private System.Windows.Forms.Button btnGetLatest;
        private System.Windows.Forms.ListBox lstStatus;
    }
}
