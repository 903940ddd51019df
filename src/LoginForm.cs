using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public class LoginForm : Form
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Label labelUsernameLabel;
        private TextBox textBoxUserName;
        private Label labelPasswordLabel;
        private Button buttonOK;
        private Button buttonCancel;
        private TextBox textBoxPassword;
        private Label labelTitle;
        private PictureBox pictureLanguage8189;
        private PictureBox pictureLanguage8199;
        private PictureBox pictureLanguage8194;
        private PictureBox pictureExit;

        #endregion Windows Form Designer generated code

        public LoginForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Must run after InitializeComponent, which creates the controls and gives them the
            // fixed designer texts that this replaces.
            ApplyLanguage();
            this.Icon = Images.elbera;
        }

        private void ApplyLanguage()
        {
            labelUsernameLabel.Text = SessionData.LanguageTexts[86];
            labelPasswordLabel.Text = SessionData.LanguageTexts[87];
            buttonOK.Text = SessionData.LanguageTexts[446];
            buttonCancel.Text = SessionData.LanguageTexts[447];
            this.Text = SessionData.LanguageTexts[601] + StringResolver.GetString(8182) + SessionData.LanguageTexts[446];
            labelTitle.Text = SessionData.LanguageTexts[488];
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.labelUsernameLabel = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelPasswordLabel = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureExit = new System.Windows.Forms.PictureBox();
            this.pictureLanguage8199 = new System.Windows.Forms.PictureBox();
            this.pictureLanguage8194 = new System.Windows.Forms.PictureBox();
            this.pictureLanguage8189 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanguage8199)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanguage8194)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanguage8189)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUsernameLabel
            // 
            this.labelUsernameLabel.AutoSize = true;
            this.labelUsernameLabel.Location = new System.Drawing.Point(14, 121);
            this.labelUsernameLabel.Name = "labelUsernameLabel";
            this.labelUsernameLabel.Size = new System.Drawing.Size(65, 15);
            this.labelUsernameLabel.TabIndex = 0;
            this.labelUsernameLabel.Text = "Username:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(17, 139);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(242, 21);
            this.textBoxUserName.TabIndex = 0;
            // 
            // labelPasswordLabel
            // 
            this.labelPasswordLabel.AutoSize = true;
            this.labelPasswordLabel.Location = new System.Drawing.Point(14, 179);
            this.labelPasswordLabel.Name = "labelPasswordLabel";
            this.labelPasswordLabel.Size = new System.Drawing.Size(61, 15);
            this.labelPasswordLabel.TabIndex = 2;
            this.labelPasswordLabel.Text = "Password:";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(173, 247);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 31);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(17, 247);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 31);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Exit";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(16, 198);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(242, 21);
            this.textBoxPassword.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(17, 69);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(241, 44);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "Enter credentials.";
            // 
            // pictureExit
            // 
            this.pictureExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_de_accept")));
            this.pictureExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureExit.Location = new System.Drawing.Point(144, 12);
            this.pictureExit.Name = "pictureExit";
            this.pictureExit.Size = new System.Drawing.Size(24, 24);
            this.pictureExit.TabIndex = 23;
            this.pictureExit.TabStop = false;
            this.pictureExit.Visible = false;
            // 
            // pictureLanguage8199
            // 
            this.pictureLanguage8199.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_nor_set")));
            this.pictureLanguage8199.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureLanguage8199.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureLanguage8199.Location = new System.Drawing.Point(234, 12);
            this.pictureLanguage8199.Name = "pictureLanguage8199";
            this.pictureLanguage8199.Size = new System.Drawing.Size(24, 24);
            this.pictureLanguage8199.TabIndex = 22;
            this.pictureLanguage8199.TabStop = false;
            this.pictureLanguage8199.Click += new System.EventHandler(this.pictureLanguage8199_Click);
            // 
            // pictureLanguage8194
            // 
            this.pictureLanguage8194.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_nor_small")));
            this.pictureLanguage8194.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureLanguage8194.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureLanguage8194.Location = new System.Drawing.Point(174, 12);
            this.pictureLanguage8194.Name = "pictureLanguage8194";
            this.pictureLanguage8194.Size = new System.Drawing.Size(24, 24);
            this.pictureLanguage8194.TabIndex = 21;
            this.pictureLanguage8194.TabStop = false;
            this.pictureLanguage8194.Click += new System.EventHandler(this.pictureLanguage8194_Click);
            // 
            // pictureLanguage8189
            // 
            this.pictureLanguage8189.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_nor_close")));
            this.pictureLanguage8189.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureLanguage8189.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureLanguage8189.InitialImage = null;
            this.pictureLanguage8189.Location = new System.Drawing.Point(204, 12);
            this.pictureLanguage8189.Name = "pictureLanguage8189";
            this.pictureLanguage8189.Size = new System.Drawing.Size(24, 24);
            this.pictureLanguage8189.TabIndex = 20;
            this.pictureLanguage8189.TabStop = false;
            this.pictureLanguage8189.Click += new System.EventHandler(this.pictureLanguage8189_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(279, 300);
            this.ControlBox = false;
            this.Controls.Add(this.pictureExit);
            this.Controls.Add(this.pictureLanguage8199);
            this.Controls.Add(this.pictureLanguage8194);
            this.Controls.Add(this.pictureLanguage8189);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelPasswordLabel);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelUsernameLabel);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ok";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanguage8199)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanguage8194)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanguage8189)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Form Event Handlers

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The trimmed values are written back, so whitespace-only input counts as empty and
            // the user name is saved without padding.
            textBoxUserName.Text = textBoxUserName.Text.Trim();
            textBoxPassword.Text = textBoxPassword.Text.Trim();
            // The user name is checked first, so only one missing field is reported and focused at
            // a time.
            if (textBoxUserName.Text.Length == 0)
            {
                MessageBox.Show(SessionData.LanguageTexts[571].Replace(@"\n", Environment.NewLine), SessionData.LanguageTexts[86], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxUserName.Focus();
                return;
            }
            else if (textBoxPassword.Text.Length == 0)
            {
                MessageBox.Show(SessionData.LanguageTexts[572].Replace(@"\n", Environment.NewLine), SessionData.LanguageTexts[87], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxPassword.Focus();
                return;
            }
            string passwordHash = AppHelpers.ComputeSha(textBoxPassword.Text, true);

            // Only a successful check closes the dialog; otherwise it stays open for another try.
            if (ServerRequests.CheckLogin(textBoxUserName.Text, passwordHash, true))
            {
                AppHelpers.WriteRegistryValue(StringResolver.GetString(3263) + SessionData.BaseUrl, StringResolver.GetString(2682), textBoxUserName.Text, false);
                SessionData.PasswordHash = passwordHash;
                Close();
            }

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {

            // Ends the whole process, not just this dialog. Esc reaches this too, because this
            // button is the form's CancelButton.
            Environment.Exit(0);
        }


        private void LoginForm_Load(object sender, EventArgs e)
        {

            string savedUserName = AppHelpers.ReadRegistryValue(StringResolver.GetString(3263) + SessionData.BaseUrl, StringResolver.GetString(2682));
            // An empty result leaves the field as the designer made it, so no name is prefilled.
            if (savedUserName != "")
            {
                textBoxUserName.Text = savedUserName;
            }
        }

        #endregion Form Event Handlers

        private void pictureLanguage8189_Click(object sender, EventArgs e)
        {
            AppHelpers.LoadLanguage(StringResolver.GetString(8189));
            // Relabels the open form at once. The choice is then written under the same key path
            // as the remembered user name.
            ApplyLanguage();
            SessionData.Language = StringResolver.GetString(8189);
            AppHelpers.WriteRegistryValue(StringResolver.GetString(3263) + SessionData.BaseUrl, StringResolver.GetString(3338), SessionData.Language, false);
        }
        private void pictureLanguage8194_Click(object sender, EventArgs e)
        {
            AppHelpers.LoadLanguage(StringResolver.GetString(8194));
            ApplyLanguage();
            SessionData.Language = StringResolver.GetString(8194);
            AppHelpers.WriteRegistryValue(StringResolver.GetString(3263) + SessionData.BaseUrl, StringResolver.GetString(3338), SessionData.Language, false);
        }

        private void pictureLanguage8199_Click(object sender, EventArgs e)
        {
            AppHelpers.LoadLanguage(StringResolver.GetString(8199));
            ApplyLanguage();
            SessionData.Language = StringResolver.GetString(8199);
            AppHelpers.WriteRegistryValue(StringResolver.GetString(3263) + SessionData.BaseUrl, StringResolver.GetString(3338), SessionData.Language, false);
        }

        private void LoginForm_Shown(object sender, EventArgs e)
        {

            if (textBoxUserName.Text != "")
            {

                // Focus is set in Shown rather than Load because a control cannot take focus
                // before the form is visible. When a user name was remembered, the cursor starts
                // in the password box.
                textBoxPassword.Focus();
            }

        }



    }
}
