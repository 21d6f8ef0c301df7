/*
 * Shows a borderless splash screen that runs five startup checks (CRM connection, CRM metadata,
 * SQL Server, license, plugins) concurrently on thread-pool threads and closes itself once all of
 * them pass. Each check calls one shared ConnectivityTester and marshals its result back through
 * Invoke to update its own list row. A pass increments CompletedCount and a failure sets
 * HasErrors. Reaching five passes closes the form with DialogResult.OK after two seconds. Any
 * failure reveals the Close button and the settings link, and a settings dialog that returns OK
 * reruns every check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Reflection;
using TaskScheduler;
using System.Web.Services.Protocols;
using GaldeNix.ImportManager.Studio.BusinessLogic;

namespace GaldeNix.ImportManager.Studio
{
	/// <summary>
	/// Summary description for Splash.
	/// </summary>
	public class Splash : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Set true by any failed check and cleared by StartTest; each change shows or hides the
        /// Close button and settings link through Splash_HasErrorsChanged.
        /// </summary>
        private bool _HasErrors;
        public event EventHandler HasErrorsChanged;
        protected virtual void OnHasErrorsChanged(EventArgs e)
        {
            if (null != this.HasErrorsChanged) this.HasErrorsChanged(this, e);
        }
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label ErrorMessageLabel;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Number of checks that passed in the current run; only success paths increment it, so a
        /// single failure keeps it below five and the form stays open.
        /// </summary>
        private int _CompletedCount;
        public event EventHandler CompletedCountChanged;
        protected virtual void OnCompletedCountChanged(EventArgs e)
        {
            if (null != this.CompletedCountChanged) this.CompletedCountChanged(this, e);
        }
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.LinkLabel OptionsLinkLabel;
		private System.ComponentModel.IContainer components = null;

		public Splash()
		{
			InitializeComponent();
		}

        public bool HasErrors
        {
            get { return this._HasErrors; }
            set 
            {
                if (this._HasErrors != value)
                {
                    this._HasErrors = value;
                    this.OnHasErrorsChanged(EventArgs.Empty);
                }
            }
        }

        public int CompletedCount
        {
            get { return this._CompletedCount; }
            set 
            {
                if (this._CompletedCount != value)
                {
                    this._CompletedCount = value;
                    this.OnCompletedCountChanged(EventArgs.Empty);
                }
            }
        }
       
        /// <summary>
        /// Version of the assembly that contains this form, shown in VersionLabel.
        /// </summary>
        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        private void Splash_Load(object sender, EventArgs e)
        {
            // Handlers are attached before StartTest so that its resets and the test results drive
            // the UI.
            this.HasErrorsChanged += new EventHandler(Splash_HasErrorsChanged);
            this.CompletedCountChanged += new EventHandler(Splash_CompletedCountChanged);

            this.VersionLabel.Text = this.AssemblyVersion;

            // If any of the three connection settings is empty, the settings dialog opens modally
            // before the checks start; its result is not checked, so the tests run either way.
            if (String.IsNullOrEmpty(Properties.Settings.Default.CrmUrl)
                || String.IsNullOrEmpty(Properties.Settings.Default.SqlCatalog)
                || String.IsNullOrEmpty(Properties.Settings.Default.SqlServer))
            {
                SettingsForm settingsForm = new SettingsForm();
                settingsForm.ShowDialog();
            }

            this.StartTest();
        }

        private void Splash_CompletedCountChanged(object sender, EventArgs e)
        {
            // Five is the number of checks StartTest queues, so this fires only when every check
            // passed in the current run.
            if (this.CompletedCount == 5)
            {
                // Wait for 2 seconds and close...
                ThreadPool.QueueUserWorkItem(delegate(object arg)
                {
                    // Waits on a pool thread so the UI thread stays responsive while the final
                    // results remain visible for two seconds.
                    Thread.Sleep(2000);

                    // Closing must happen on the UI thread, hence Invoke; setting DialogResult
                    // first lets a ShowDialog caller receive OK.
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.DialogResult = DialogResult.OK;

                        this.Close();
                    });						
                });
            }
        }

        private void Splash_HasErrorsChanged(object sender, EventArgs e)
        {
            this.OptionsLinkLabel.Visible = this.HasErrors;
            this.button1.Visible = this.HasErrors;
        }

        /// <summary>
        /// Resetting to false and zero before queueing the work items means later results count
        /// toward a fresh run, and the reset hides the Close button and link again.
        /// </summary>
        private void StartTest()
        {
            this.HasErrors = false;
            this.CompletedCount = 0;

            // Row order follows the designer items: 0 CRM connection, 1 metadata, 2 SQL Server, 3
            // license, 4 plugins; image 0 (16_activate.gif) marks a pending check.
            this.listView1.Items[0].ImageIndex = 0;
            this.listView1.Items[0].SubItems[1].Text = "Connecting...";

            this.listView1.Items[1].ImageIndex = 0;
            this.listView1.Items[1].SubItems[1].Text = "Connecting...";

            this.listView1.Items[2].ImageIndex = 0;
            this.listView1.Items[2].SubItems[1].Text = "Connecting...";

            this.listView1.Items[3].ImageIndex = 0;
            this.listView1.Items[3].SubItems[1].Text = "Validating...";

            this.listView1.Items[4].ImageIndex = 0;
            this.listView1.Items[4].SubItems[1].Text = "Loading...";

            this.ErrorMessageLabel.Text = "";

            // One tester is shared by all five work items, which may call it at the same time.
            ConnectivityTester tester = new ConnectivityTester();

            ThreadPool.QueueUserWorkItem(new WaitCallback(TestCrm), tester);
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestMeta), tester);
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestSql), tester);
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestLicense), tester);
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestPlugins), tester);
        }

        /// <summary>
        /// Runs on a pool thread; only the tester call happens off the UI thread, while every
        /// control update and counter change goes through Invoke, so the counters are touched only
        /// on the UI thread.
        /// </summary>
        private void TestCrm(object o)
        {
            ConnectivityTester tester = (ConnectivityTester)o;
            string message;

            if (tester.TestCrm(out message))
            {
                // Image 1 (16_L_check.gif) marks a pass and image 2 (16_L_remove.gif) a failure;
                // the tester's message replaces the status text either way.
                this.Invoke((MethodInvoker)delegate 
                {
                    this.listView1.Items[0].ImageIndex = 1;
                    this.listView1.Items[0].SubItems[1].Text = message;
                    this.CompletedCount += 1;
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[0].ImageIndex = 2;
                    this.listView1.Items[0].SubItems[1].Text = message;
                    this.HasErrors = true;
                });
            }
        }

        private void TestMeta(object o)
        {
            ConnectivityTester tester = (ConnectivityTester)o;
            string message;

            if (tester.TestMetadata(out message))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[1].ImageIndex = 1;
                    this.listView1.Items[1].SubItems[1].Text = message;
                    this.CompletedCount += 1;
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[1].ImageIndex = 2;
                    this.listView1.Items[1].SubItems[1].Text = message;
                    this.HasErrors = true;
                });
            }
        }

        private void TestSql(object o)
        {
            ConnectivityTester tester = (ConnectivityTester)o;
            string message;

            if (tester.TestSql(out message))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[2].ImageIndex = 1;
                    this.listView1.Items[2].SubItems[1].Text = message;
                    this.CompletedCount += 1;
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[2].ImageIndex = 2;
                    this.listView1.Items[2].SubItems[1].Text = message;
                    this.HasErrors = true;
                });
            }
        }

        private void TestLicense(object o)
        {
            ConnectivityTester tester = (ConnectivityTester)o;
            string message;

            if (tester.TestLicense(out message))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // A valid trial license counts as a pass but shows image 3 (16_alert.gif)
                    // instead of the usual pass image.
                    if (ImportExecutionManager.Instance.IsTrial) this.listView1.Items[3].ImageIndex = 3; else this.listView1.Items[3].ImageIndex = 1;
                    this.listView1.Items[3].SubItems[1].Text = message;
                    this.CompletedCount += 1;
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[3].ImageIndex = 2;
                    this.listView1.Items[3].SubItems[1].Text = message;
                    this.HasErrors = true;
                });
            }
        }

        private void TestPlugins(object o)
        {
            ConnectivityTester tester = (ConnectivityTester)o;
            string message;

            if (tester.TestPlugins(out message))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[4].ImageIndex = 1;
                    this.listView1.Items[4].SubItems[1].Text = message;
                    this.CompletedCount += 1;
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.listView1.Items[4].ImageIndex = 2;
                    this.listView1.Items[4].SubItems[1].Text = message;
                    this.HasErrors = true;
                });
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Exits the whole application, not only this form.
            Application.Exit();
        }

        private void OptionsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm();

            // Only an OK from the settings dialog reruns the checks; cancelling leaves the failed
            // results on screen.
            if (settingsForm.ShowDialog() == DialogResult.OK)
            {
                this.StartTest();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components such as the image list are disposed only on explicit disposal, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.OptionsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.ErrorMessageLabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16_activate.gif");
            this.imageList1.Images.SetKeyName(1, "16_L_check.gif");
            this.imageList1.Images.SetKeyName(2, "16_L_remove.gif");
            this.imageList1.Images.SetKeyName(3, "16_alert.gif");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::GaldeNix.ImportManager.Studio.Properties.Resources.SplashScreenFENMETEC;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.OptionsLinkLabel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.VersionLabel);
            this.panel1.Controls.Add(this.ErrorMessageLabel);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 292);
            this.panel1.TabIndex = 0;
            // 
            // OptionsLinkLabel
            // 
            this.OptionsLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.OptionsLinkLabel.AutoSize = true;
            this.OptionsLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.OptionsLinkLabel.DisabledLinkColor = System.Drawing.Color.Black;
            this.OptionsLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.OptionsLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.OptionsLinkLabel.Location = new System.Drawing.Point(287, 261);
            this.OptionsLinkLabel.Name = "OptionsLinkLabel";
            this.OptionsLinkLabel.Size = new System.Drawing.Size(107, 13);
            this.OptionsLinkLabel.TabIndex = 6;
            this.OptionsLinkLabel.TabStop = true;
            this.OptionsLinkLabel.Text = "Configure settings...";
            this.OptionsLinkLabel.Visible = false;
            this.OptionsLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.OptionsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OptionsLinkLabel_LinkClicked);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(432, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Final";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label1.Visible = false;
            // 
            // VersionLabel
            // 
            this.VersionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.VersionLabel.ForeColor = System.Drawing.Color.White;
            this.VersionLabel.Location = new System.Drawing.Point(432, 41);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(50, 13);
            this.VersionLabel.TabIndex = 5;
            this.VersionLabel.Text = "[version]";
            this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ErrorMessageLabel
            // 
            this.ErrorMessageLabel.BackColor = System.Drawing.Color.Transparent;
            this.ErrorMessageLabel.Location = new System.Drawing.Point(3, 141);
            this.ErrorMessageLabel.Name = "ErrorMessageLabel";
            this.ErrorMessageLabel.Size = new System.Drawing.Size(391, 47);
            this.ErrorMessageLabel.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(404, 256);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listView1
            // 
            this.listView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listView1.BackgroundImage")));
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                            "CRM Connection",
                            ""}, 0),
            new System.Windows.Forms.ListViewItem(new string[] {
                            "CRM Metadata",
                            ""}, "16_activate.gif"),
            new System.Windows.Forms.ListViewItem(new string[] {
                            "SQL Server",
                            ""}, 0),
            new System.Windows.Forms.ListViewItem(new string[] {
                            "License",
                            ""}, "16_activate.gif"),
            new System.Windows.Forms.ListViewItem(new string[] {
                            "Plugins",
                            ""}, 0)});
            this.listView1.Location = new System.Drawing.Point(3, 191);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(476, 88);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 113;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 325;
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 292);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splash";
            this.Load += new System.EventHandler(this.Splash_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
