/*
 * Shows the current name of SelectedInstance on load, and on OK saves the edited name unless
 * another instance already uses it. The caller sets SelectedInstance before showing the form and
 * reads DialogResult.OK to learn that the rename happened.
 */
using System;
using System.Windows.Forms;
using CSharpAPI5;

namespace LanneNex
{
    /// <summary>
    /// Renames the instance in use; the new name is saved in its profile. A name another instance
    /// has is refused.
    /// </summary>
    public partial class FormRenameInstance : XtraFormShadow
    {
        /// <summary>
        /// Must be set before the form loads. While it is null, the box stays empty and OK does
        /// nothing.
        /// </summary>
        public InstanceInfo SelectedInstance { get; set; }

        public FormRenameInstance()
        {
            InitializeComponent();
        }

        private void FormRenameInstance_Load(object sender, EventArgs e)
        {
            if (this.SelectedInstance != null)
                this.name_textbox.Text = this.SelectedInstance.Name;
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            string name = InstanceInfo.S(this.name_textbox.Text);
            // When there is no instance or the name is empty, the dialog stays open and no message
            // is shown.
            if (this.SelectedInstance == null || name == "")
                return;
            // Refreshes InstanceManager.Instances so the duplicate check runs against the saved
            // instances, not an older in-memory list.
            InstanceManager.LoadAllInstances();
            // The test is exact and case-sensitive. Keeping the current name passes, and "Main"
            // does not count as a duplicate of "main".
            if (name != this.SelectedInstance.Name && InstanceManager.Instances.Exists(i => i.Name == name))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("An instance with this name already exists.", "Rename Instance");
                return;
            }
            // The name is set before SaveInstance so that the saved profile carries it. Cancel
            // skips this and closes with DialogResult.Cancel through cancel_button.
            this.SelectedInstance.Name = name;
            this.SelectedInstance.SaveInstance();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private XLabel name_label;
        private XTextBox name_textbox;
        private XButton ok_button;
        private XButton cancel_button;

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
            this.name_label = new CSharpAPI5.XLabel();
            this.name_textbox = new CSharpAPI5.XTextBox();
            this.ok_button = new CSharpAPI5.XButton();
            this.cancel_button = new CSharpAPI5.XButton();
            this.SuspendLayout();
            // 
            // name_label
            // 
            this.name_label.Location = new System.Drawing.Point(12, 15);
            this.name_label.Name = "name_label";
            this.name_label.Size = new System.Drawing.Size(40, 13);
            this.name_label.TabIndex = 0;
            this.name_label.Text = "Name:";
            // 
            // name_textbox
            // 
            this.name_textbox.Location = new System.Drawing.Point(70, 12);
            this.name_textbox.Name = "name_textbox";
            this.name_textbox.Size = new System.Drawing.Size(242, 20);
            this.name_textbox.TabIndex = 1;
            // 
            // ok_button
            // 
            this.ok_button.Location = new System.Drawing.Point(156, 44);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 2;
            this.ok_button.Text = "OK";
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_button.Location = new System.Drawing.Point(237, 44);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 3;
            this.cancel_button.Text = "Cancel";
            // 
            // FormRenameInstance
            // 
            this.AcceptButton = this.ok_button;
            this.CancelButton = this.cancel_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 79);
            this.Controls.Add(this.cancel_button);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.name_textbox);
            this.Controls.Add(this.name_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormRenameInstance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rename Instance";
            this.Load += new System.EventHandler(this.FormRenameInstance_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
