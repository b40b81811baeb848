/*
 * Dialog for proxy settings: host, port, and a choice between default credentials and manual ones
 * with a username and password. The constructor registers default property values through
 * Utilities.AddNewProperty. Every edit handler enables the Apply button; Apply disables it again
 * and passes the input controls to Utilities.SaveControlProperty. Choosing default credentials
 * disables the username and password boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CSharpAPI5.Utils;

namespace CSharpAPI5
{
    public class frmProxySettings : LanneNex.XtraFormShadow
    {
        private XTextBox proxy_password;
        private XTextBox proxy_username;
        private XLabel label4;
        private XLabel label1;
        private XLabel label3;
        private XRadioButton proxy_manual;
        private XRadioButton proxy_default;
        private XGroupBox groupBox1;
        private XLabel label2;
        private XTextBox proxy_host;
        private XButton save_proxy;
        private XButton cancel_proxy;
        private XNumericUpDown proxy_port;
        private System.ComponentModel.IContainer components = null;

        public frmProxySettings()
        {
            InitializeComponent();

            // Keys match the Name values given to controls in InitializeComponent, apart from
            // proxy_support.
            Utilities.AddNewProperty(this, new Dictionary<string, string>() {
                {"proxy_support", "0"},
                {"proxy_host", "127.0.0.1"},
                {"proxy_port", "8080"},
                {"proxy_default", "1"},
                {"proxy_username",""},
                {"proxy_password", ""}
            }, new Dictionary<string, string>());
        }

        private void frmProxySettings_Load(object sender, EventArgs e)
        {
            // Both radio buttons share RadioGroupIndex 29, so checking manual here leaves exactly
            // one option selected. Apply is disabled after this step because setting Checked fires
            // CheckedChanged handlers that enable it.
            if (!proxy_default.Checked)
                proxy_manual.Checked = true;
            save_proxy.Enabled = false;
        }

        private void save_proxy_Click(object sender, EventArgs e)
        {
		    save_proxy.Enabled = false;
            List<Control> controls = new List<Control>();
            controls.Add(proxy_host);
            controls.Add(proxy_password);
            controls.Add(proxy_port);
            controls.Add(proxy_username);
            // proxy_manual is not in the list; with the shared radio group, its state follows from
            // proxy_default being unchecked.
            controls.Add(proxy_default);
            Utilities.SaveControlProperty(controls, new Dictionary<string, string>());
        }

        private void proxy_host_TextChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
        }

        private void proxy_port_TextChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
        }

        private void proxy_default_CheckedChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
            if (proxy_default.Checked)
	        {
                proxy_password.Enabled = false;
                proxy_username.Enabled = false;
	        }
            else
            {
                proxy_password.Enabled = true;
                proxy_username.Enabled = true;
            }
        }

        private void proxy_manual_CheckedChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
        }

        private void proxy_username_TextChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
        }

        private void proxy_passord_TextChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
        }

        private void proxy_port_ValueChanged(object sender, EventArgs e)
        {
            save_proxy.Enabled = true;
        }

        private void cancel_proxy_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Creates the controls and sets their positions, sizes and tab order. It wires each change
        /// event to the handlers above and limits the port to 1 through 999999, with a starting
        /// value of 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProxySettings));
            proxy_password = new XTextBox();
            proxy_username = new XTextBox();
            label4 = new XLabel();
            label1 = new XLabel();
            label3 = new XLabel();
            proxy_manual = new XRadioButton();
            proxy_default = new XRadioButton();
            groupBox1 = new XGroupBox();
            label2 = new XLabel();
            proxy_host = new XTextBox();
            save_proxy = new XButton();
            cancel_proxy = new XButton();
            proxy_port = new XNumericUpDown();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxy_port)).BeginInit();
            SuspendLayout();
            // 
            // proxy_password
            // 
            proxy_password.Location = new Point(192, 99);
            proxy_password.Name = "proxy_password";
            proxy_password.PasswordChar = '*';
            proxy_password.Size = new Size(124, 21);
            proxy_password.TabIndex = 9;
            proxy_password.TextChanged += new EventHandler(this.proxy_passord_TextChanged);
            // 
            // proxy_username
            // 
            proxy_username.Location = new Point(192, 74);
            proxy_username.Name = "proxy_username";
            proxy_username.Size = new Size(124, 21);
            proxy_username.TabIndex = 7;
            proxy_username.TextChanged += new EventHandler(this.proxy_username_TextChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(27, 102);
            label4.Name = "label4";
            label4.Size = new Size(98, 13);
            label4.TabIndex = 8;
            label4.Text = "Proxy Password";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(41, 25);
            label1.Name = "label1";
            label1.Size = new Size(90, 13);
            label1.TabIndex = 7;
            label1.Text = "Proxy Address";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location =  new Point(27, 77);
            label3.Name = "label3";
            label3.Size = new Size(102, 13);
            label3.TabIndex = 7;
            label3.Text = "Proxy Username";
            // 
            // proxy_manual
            // 
            proxy_manual.AutoSize = true;
            proxy_manual.Location = new Point(8, 53);
            proxy_manual.Name = "proxy_manual";
            proxy_manual.Size = new Size(158, 17);
            proxy_manual.TabIndex = 1;
            proxy_manual.TabStop = true;
            proxy_manual.Text = "Use manual credentials";
            proxy_manual.UseVisualStyleBackColor = true;
            proxy_manual.Properties.RadioGroupIndex = 29;
            proxy_manual.CheckedChanged += new EventHandler(this.proxy_manual_CheckedChanged);
            // 
            // proxy_default
            // 
            proxy_default.AutoSize = true;
            proxy_default.Location = new Point(8, 20);
            proxy_default.Name = "proxy_default";
            proxy_default.Size = new Size(155, 17);
            proxy_default.TabIndex = 0;
            proxy_default.TabStop = true;
            proxy_default.Text = "Use default credentials";
            proxy_default.UseVisualStyleBackColor = true;
            proxy_default.Properties.RadioGroupIndex = 29;
            proxy_default.CheckedChanged += new EventHandler(this.proxy_default_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(proxy_password);
            groupBox1.Controls.Add(proxy_username);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(proxy_manual);
            groupBox1.Controls.Add(proxy_default);
            groupBox1.Location = new Point(44, 57);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(397, 129);
            groupBox1.TabIndex = 11;
            groupBox1.TabStop = false;
            groupBox1.Text = "Proxy Authentication";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(350, 25);
            label2.Name = "label2";
            label2.Size = new Size(12, 13);
            label2.TabIndex = 9;
            label2.Text = ":";
            // 
            // proxy_host
            // 
            proxy_host.Location = new Point(148, 22);
            proxy_host.Name = "proxy_host";
            proxy_host.Size = new Size(194, 21);
            proxy_host.TabIndex = 8;
            proxy_host.TextChanged += new EventHandler(this.proxy_host_TextChanged);
            // 
            // save_proxy
            // 
            save_proxy.Location = new Point(120, 212);
            save_proxy.Name = "save_proxy";
            save_proxy.Size = new Size(87, 23);
            save_proxy.TabIndex = 12;
            save_proxy.Text = "Apply";
            save_proxy.UseVisualStyleBackColor = true;
            save_proxy.Click += new EventHandler(this.save_proxy_Click);
            // 
            // cancel_proxy
            // 
            cancel_proxy.Location = new Point(274, 212);
            cancel_proxy.Name = "cancel_proxy";
            cancel_proxy.Size = new Size(87, 23);
            cancel_proxy.TabIndex = 13;
            cancel_proxy.Text = "Cancel";
            cancel_proxy.UseVisualStyleBackColor = true;
            cancel_proxy.Click += new EventHandler(this.cancel_proxy_Click);
            // 
            // proxy_port
            // 
            this.proxy_port.Location = new Point(369, 22);
            this.proxy_port.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.proxy_port.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.proxy_port.Name = "proxy_port";
            this.proxy_port.Size = new Size(86, 21);
            this.proxy_port.TabIndex = 14;
            this.proxy_port.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.proxy_port.ValueChanged += new EventHandler(this.proxy_port_ValueChanged);
            // 
            // frmProxySettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ActiveBorder;
            ClientSize = new Size(492, 247);
            Controls.Add(proxy_port);
            Controls.Add(cancel_proxy);
            Controls.Add(save_proxy);
            Controls.Add(label1);
            Controls.Add(groupBox1);
            Controls.Add(label2);
            Controls.Add(proxy_host);
            Font = new System.Drawing.Font(Form1.DefaultFont, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmProxySettings";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Proxy Settings";
            Load += new EventHandler(this.frmProxySettings_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxy_port)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
