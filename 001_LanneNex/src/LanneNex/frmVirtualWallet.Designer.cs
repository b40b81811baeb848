namespace LanneNex
{
    partial class frmVirtualWallet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVirtualWallet));
            this.label1 = new CSharpAPI5.XLabel();
            this.virtual_wallet_uk = new CSharpAPI5.XNumericUpDown();
            this.apply_virtual_wallet = new CSharpAPI5.XButton();
            ((System.ComponentModel.ISupportInitialize)(this.virtual_wallet_uk)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Virtual Wallet";
            // 
            // virtual_wallet_uk
            // 
            this.virtual_wallet_uk.DecimalPlaces = 2;
            this.virtual_wallet_uk.Location = new System.Drawing.Point(156, 22);
            this.virtual_wallet_uk.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.virtual_wallet_uk.Name = "virtual_wallet_uk";
            this.virtual_wallet_uk.Size = new System.Drawing.Size(120, 21);
            this.virtual_wallet_uk.TabIndex = 1;
            this.virtual_wallet_uk.ValueChanged += new System.EventHandler(this.virtual_wallet_uk_ValueChanged);
            this.virtual_wallet_uk.Click += new System.EventHandler(this.virtual_wallet_uk_ValueChanged);
            this.virtual_wallet_uk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.virtual_wallet_uk_ValueChanged);
            // 
            // apply_virtual_wallet
            // 
            this.apply_virtual_wallet.Location = new System.Drawing.Point(129, 62);
            this.apply_virtual_wallet.Name = "apply_virtual_wallet";
            this.apply_virtual_wallet.Size = new System.Drawing.Size(75, 23);
            this.apply_virtual_wallet.TabIndex = 4;
            this.apply_virtual_wallet.Text = "Apply";
            this.apply_virtual_wallet.UseVisualStyleBackColor = true;
            this.apply_virtual_wallet.Click += new System.EventHandler(this.apply_virtual_wallet_Click);
            // 
            // frmVirtualWallet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(335, 112);
            this.Controls.Add(this.apply_virtual_wallet);
            this.Controls.Add(this.virtual_wallet_uk);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font(CSharpAPI5.Form1.DefaultFont, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVirtualWallet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Virtual Wallet";
            this.Load += new System.EventHandler(this.frmVirtualWallet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.virtual_wallet_uk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CSharpAPI5.XLabel label1;
        private CSharpAPI5.XNumericUpDown virtual_wallet_uk;
        private CSharpAPI5.XButton apply_virtual_wallet;
    }
}
