/*
 * The window lists the instances known to InstanceManager and lets the user create, rename and
 * delete them. It returns the chosen one through SelectedInstance. FillList reloads the instances
 * and rebuilds the list box in the same order, so list-box index i is Instances[i], which is what
 * Current relies on. Every change is followed by FillList, and a double-click on the list runs the
 * same handler as the Select button.
 */
using System;
using System.Windows.Forms;
using CSharpAPI5;

namespace LanneNex
{
    /// <summary>
    /// Instance Manager of the login window: lists the instances, makes, renames and deletes
    /// them, and returns the chosen one (SelectedInstance) with OK.
    /// </summary>
    public partial class FormInstances : XtraFormShadow
    {
        /// <summary>
        /// The instance is used only to create and delete instances. Loading and listing go through
        /// InstanceManager's static members.
        /// </summary>
        private InstanceManager manager;

        public InstanceInfo SelectedInstance { get; private set; }

        internal FormInstances(InstanceManager manager)
        {
            this.manager = manager;
            InitializeComponent();
            this.FillList();
        }

        private void FillList()
        {
            // Instances are reloaded before every fill, so the "(in use)" marks reflect the
            // current state rather than the state when the form opened.
            InstanceManager.LoadAllInstances();
            this.instances_listbox.Items.Clear();
            foreach (InstanceInfo inst in InstanceManager.Instances)
                this.instances_listbox.Items.Add(inst.Name + (inst.IsAvailable ? "" : "  (in use)"));
        }

        private InstanceInfo Current
        {
            get
            {
                int i = this.instances_listbox.SelectedIndex;
                // With no selection, the index is -1 and the result is null. The buttons treat
                // null as nothing to act on.
                return i >= 0 && i < InstanceManager.Instances.Count ? InstanceManager.Instances[i] : null;
            }
        }

        private void new_button_Click(object sender, EventArgs e)
        {
            // The list is refreshed only when CreateInstance returns an instance.
            if (this.manager.CreateInstance(this.name_textbox.Text, true) != null)
                this.FillList();
        }

        private void rename_button_Click(object sender, EventArgs e)
        {
            if (this.Current == null) return;
            // The rename dialog edits the current instance. The list is refreshed only when it
            // closes with OK.
            using (FormRenameInstance f = new FormRenameInstance() { SelectedInstance = this.Current })
                if (f.ShowDialog(this) == DialogResult.OK)
                    this.FillList();
        }

        private void delete_button_Click(object sender, EventArgs e)
        {
            if (this.Current == null) return;
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Delete instance \"" + this.Current.Name + "\" and all its files?", "Instance Manager", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // The list is refreshed whether or not the delete worked.
            if (!this.manager.DeleteInstance(this.Current))
                DevExpress.XtraEditors.XtraMessageBox.Show("The instance is in use and cannot be deleted.", "Instance Manager");
            this.FillList();
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            // Selecting an instance marked "(in use)" does nothing and leaves the dialog open, so
            // SelectedInstance is never an unavailable instance.
            if (this.Current == null || !this.Current.IsAvailable) return;
            this.SelectedInstance = this.Current;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox instances_listbox;
        private XTextBox name_textbox;
        private XButton new_button;
        private XButton rename_button;
        private XButton delete_button;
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
            this.instances_listbox = new System.Windows.Forms.ListBox();
            this.name_textbox = new CSharpAPI5.XTextBox();
            this.new_button = new CSharpAPI5.XButton();
            this.rename_button = new CSharpAPI5.XButton();
            this.delete_button = new CSharpAPI5.XButton();
            this.ok_button = new CSharpAPI5.XButton();
            this.cancel_button = new CSharpAPI5.XButton();
            this.SuspendLayout();
            // 
            // instances_listbox
            // 
            this.instances_listbox.Location = new System.Drawing.Point(12, 12);
            this.instances_listbox.Name = "instances_listbox";
            this.instances_listbox.Size = new System.Drawing.Size(220, 160);
            this.instances_listbox.TabIndex = 0;
            this.instances_listbox.DoubleClick += new System.EventHandler(this.ok_button_Click);
            // 
            // name_textbox
            // 
            this.name_textbox.Location = new System.Drawing.Point(12, 180);
            this.name_textbox.Name = "name_textbox";
            this.name_textbox.Size = new System.Drawing.Size(220, 20);
            this.name_textbox.TabIndex = 1;
            // 
            // new_button
            // 
            this.new_button.Location = new System.Drawing.Point(240, 178);
            this.new_button.Name = "new_button";
            this.new_button.Size = new System.Drawing.Size(80, 23);
            this.new_button.TabIndex = 2;
            this.new_button.Text = "Create New";
            this.new_button.Click += new System.EventHandler(this.new_button_Click);
            // 
            // rename_button
            // 
            this.rename_button.Location = new System.Drawing.Point(240, 12);
            this.rename_button.Name = "rename_button";
            this.rename_button.Size = new System.Drawing.Size(80, 23);
            this.rename_button.TabIndex = 3;
            this.rename_button.Text = "Rename";
            this.rename_button.Click += new System.EventHandler(this.rename_button_Click);
            // 
            // delete_button
            // 
            this.delete_button.Location = new System.Drawing.Point(240, 41);
            this.delete_button.Name = "delete_button";
            this.delete_button.Size = new System.Drawing.Size(80, 23);
            this.delete_button.TabIndex = 4;
            this.delete_button.Text = "Delete";
            this.delete_button.Click += new System.EventHandler(this.delete_button_Click);
            // 
            // ok_button
            // 
            this.ok_button.Location = new System.Drawing.Point(159, 212);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 5;
            this.ok_button.Text = "Select";
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_button.Location = new System.Drawing.Point(245, 212);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 6;
            this.cancel_button.Text = "Cancel";
            // 
            // FormInstances
            // 
            this.CancelButton = this.cancel_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 247);
            this.Controls.Add(this.cancel_button);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.delete_button);
            this.Controls.Add(this.rename_button);
            this.Controls.Add(this.new_button);
            this.Controls.Add(this.name_textbox);
            this.Controls.Add(this.instances_listbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormInstances";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Instance Manager";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
