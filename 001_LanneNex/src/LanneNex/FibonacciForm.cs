/*
 * Edits a copy of a list of multipliers in a grid bound to a BindingList. The caller's list
 * changes only when the dialog ends with OK and the button editor's EditValue is replaced by the
 * new list. T is used only to choose the window title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CSharpAPI5;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LanneNex.Stake_Plans;

namespace LanneNex
{
    /// <summary>
    /// Editor of a List&lt;MultiplierClass&gt; option of T (SP_CustomMultiplier's multipliers,
    /// SG_TrapSequence's traps), opened from the row's button in the options grid. The Fibonacci
    /// button fills the list with the Fibonacci numbers.
    /// </summary>
    public partial class FibonacciForm<T> : XtraFormShadow
    {
        private BindingList<MultiplierClass> items;

        /// <summary>
        /// Each read returns a new list, so the caller's value is not the grid's binding list.
        /// </summary>
        public List<MultiplierClass> Multipliers { get { return this.items.ToList(); } }

        public FibonacciForm(List<MultiplierClass> multipliers)
        {
            InitializeComponent();
            this.Text = typeof(T) == typeof(SG_TrapSequence) ? "Trap sequence" : "Multipliers";
            // A null list opens as an empty one. Each item is cloned, so edits made in the grid do
            // not reach the caller's objects if the dialog is cancelled.
            this.items = new BindingList<MultiplierClass>((multipliers ?? new List<MultiplierClass>()).Select(m => (MultiplierClass)m.Clone()).ToList());
            this.multipliers_grid.DataSource = this.items;
        }

        /// <summary>
        /// The row editor: shows the values ("1, 2, 3") and opens this form from its button.
        /// </summary>
        public static RepositoryItem SetRepositoryItem()
        {
            RepositoryItemButtonEdit but = new RepositoryItemButtonEdit();
            // Text editing is turned off, so the list can only change through this form.
            but.TextEditStyle = TextEditStyles.DisableTextEditor;
            but.CustomDisplayText += (o, e) =>
            {
                List<MultiplierClass> l = e.Value as List<MultiplierClass>;
                // Values that are not a List<MultiplierClass>, including null, keep the editor's
                // default display text.
                if (l != null) e.DisplayText = string.Join(", ", l.Select(m => m.Multiplier.ToString(Form1.culture_GB)));
            };
            but.ButtonClick += (o, e) =>
            {
                BaseEdit edit = o as BaseEdit;
                if (edit == null) return;
                // A null or non-list EditValue reaches the constructor as null and opens an empty
                // list.
                using (FibonacciForm<T> f = new FibonacciForm<T>(edit.EditValue as List<MultiplierClass>))
                    if (f.ShowDialog() == DialogResult.OK)
                        edit.EditValue = f.Multipliers;
            };
            return but;
        }

        private void fibonacci_button_Click(object sender, EventArgs e)
        {
            // At least 10 values are always written, or the current count if it is larger. With 3
            // rows, the list becomes 1, 1, 2, 3, 5, 8, 13, 21, 34, 55.
            int n = Math.Max(this.items.Count, 10);
            this.items.Clear();
            double a = 1, b = 1;
            for (int i = 0; i < n; i++)
            {
                this.items.Add(new MultiplierClass { Multiplier = a });
                double c = a + b;
                a = b;
                b = c;
            }
        }

        private void add_button_Click(object sender, EventArgs e)
        {
            // A new row starts at multiplier 1.
            this.items.Add(new MultiplierClass { Multiplier = 1 });
        }

        private void remove_button_Click(object sender, EventArgs e)
        {
            // On an empty list the button does nothing.
            if (this.items.Count > 0)
                this.items.RemoveAt(this.items.Count - 1);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl multipliers_grid;
        private DevExpress.XtraGrid.Views.Grid.GridView multipliers_gridview;
        private XButton fibonacci_button;
        private XButton add_button;
        private XButton remove_button;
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
            this.multipliers_grid = new DevExpress.XtraGrid.GridControl();
            this.multipliers_gridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fibonacci_button = new CSharpAPI5.XButton();
            this.add_button = new CSharpAPI5.XButton();
            this.remove_button = new CSharpAPI5.XButton();
            this.ok_button = new CSharpAPI5.XButton();
            this.cancel_button = new CSharpAPI5.XButton();
            ((System.ComponentModel.ISupportInitialize)(this.multipliers_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multipliers_gridview)).BeginInit();
            this.SuspendLayout();
            // 
            // multipliers_grid
            // 
            this.multipliers_grid.Location = new System.Drawing.Point(12, 12);
            this.multipliers_grid.MainView = this.multipliers_gridview;
            this.multipliers_grid.Name = "multipliers_grid";
            this.multipliers_grid.Size = new System.Drawing.Size(200, 220);
            this.multipliers_grid.TabIndex = 0;
            // 
            // multipliers_gridview
            // 
            this.multipliers_gridview.GridControl = this.multipliers_grid;
            this.multipliers_gridview.Name = "multipliers_gridview";
            this.multipliers_gridview.OptionsView.ShowGroupPanel = false;
            // 
            // fibonacci_button
            // 
            this.fibonacci_button.Location = new System.Drawing.Point(220, 12);
            this.fibonacci_button.Name = "fibonacci_button";
            this.fibonacci_button.Size = new System.Drawing.Size(80, 23);
            this.fibonacci_button.TabIndex = 1;
            this.fibonacci_button.Text = "Fibonacci";
            this.fibonacci_button.Click += new System.EventHandler(this.fibonacci_button_Click);
            // 
            // add_button
            // 
            this.add_button.Location = new System.Drawing.Point(220, 41);
            this.add_button.Name = "add_button";
            this.add_button.Size = new System.Drawing.Size(80, 23);
            this.add_button.TabIndex = 2;
            this.add_button.Text = "Add";
            this.add_button.Click += new System.EventHandler(this.add_button_Click);
            // 
            // remove_button
            // 
            this.remove_button.Location = new System.Drawing.Point(220, 70);
            this.remove_button.Name = "remove_button";
            this.remove_button.Size = new System.Drawing.Size(80, 23);
            this.remove_button.TabIndex = 3;
            this.remove_button.Text = "Remove last";
            this.remove_button.Click += new System.EventHandler(this.remove_button_Click);
            // 
            // ok_button
            // 
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Location = new System.Drawing.Point(144, 240);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 4;
            this.ok_button.Text = "OK";
            // 
            // cancel_button
            // 
            this.cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_button.Location = new System.Drawing.Point(225, 240);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 5;
            this.cancel_button.Text = "Cancel";
            // 
            // FibonacciForm
            // 
            this.AcceptButton = this.ok_button;
            this.CancelButton = this.cancel_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 275);
            this.Controls.Add(this.cancel_button);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.remove_button);
            this.Controls.Add(this.add_button);
            this.Controls.Add(this.fibonacci_button);
            this.Controls.Add(this.multipliers_grid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FibonacciForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.multipliers_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multipliers_gridview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
