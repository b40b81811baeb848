namespace LanneNex
{
	partial class OptionsGrid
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.EventTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.OptionsPropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			((System.ComponentModel.ISupportInitialize)(this.EventTypeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OptionsPropertyGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// EventTypeLookUpEdit
			// 
			this.EventTypeLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.EventTypeLookUpEdit.Location = new System.Drawing.Point(0, 0);
			this.EventTypeLookUpEdit.Name = "EventTypeLookUpEdit";
			this.EventTypeLookUpEdit.Properties.DisplayMember = "Value";
			this.EventTypeLookUpEdit.Properties.ValueMember = "Key";
			this.EventTypeLookUpEdit.Size = new System.Drawing.Size(272, 20);
			this.EventTypeLookUpEdit.TabIndex = 0;
			// 
			// OptionsPropertyGrid
			// 
			this.OptionsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OptionsPropertyGrid.Location = new System.Drawing.Point(0, 20);
			this.OptionsPropertyGrid.Name = "OptionsPropertyGrid";
			this.OptionsPropertyGrid.Size = new System.Drawing.Size(272, 277);
			this.OptionsPropertyGrid.TabIndex = 1;
			// 
			// OptionsGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.OptionsPropertyGrid);
			this.Controls.Add(this.EventTypeLookUpEdit);
			this.Name = "OptionsGrid";
			this.Size = new System.Drawing.Size(272, 297);
			((System.ComponentModel.ISupportInitialize)(this.EventTypeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OptionsPropertyGrid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.LookUpEdit EventTypeLookUpEdit;
		private DevExpress.XtraVerticalGrid.PropertyGridControl OptionsPropertyGrid;
	}
}
