using CSharpAPI5;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanneNex
{
    public class ScheduleForm : DevExpress.XtraEditors.XtraUserControl
    {
        private ScheduleOptions ScheduleOptions = null;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ScheduleForm()
        {
            InitializeComponent();

            List<ScheduleOptions.ApplicationActions> items = new List<ScheduleOptions.ApplicationActions>
            {
                ScheduleOptions.ApplicationActions.Close_Application,
                ScheduleOptions.ApplicationActions.Shutdown_Computer
            };

            TZ_label.Text = Form1.TMZLabel;

            var descriptions = items;
            action_after_loss.Properties.DataSource = action_after_profit.Properties.DataSource = action_after_last.Properties.DataSource =
            action_after_winners.Properties.DataSource = action_after_losers.Properties.DataSource = descriptions;

            ScheduleOptions = (ScheduleOptions)PropertiesClass.FromString(
                Form1.InO.ScheduleOptions.ToString(),
                typeof(ScheduleOptions));

            schedule_apply.Enabled = false;


            ///
            /// BINDINGS
            /// 

            autoselectall_reload.DataBindings.Add("EditValue", ScheduleOptions, "AUTOSELECTALL_RELOAD", false, DataSourceUpdateMode.OnPropertyChanged);
            schedule_reload_at_profit.DataBindings.Add("EditValue", ScheduleOptions, "SCHEDULE_RELOAD_AT_PROFIT", false, DataSourceUpdateMode.OnPropertyChanged);
            schedule_reload_at_loss.DataBindings.Add("EditValue", ScheduleOptions, "SCHEDULE_RELOAD_AT_LOSS", false, DataSourceUpdateMode.OnPropertyChanged);
            
            reloadattime.Enabled = ScheduleOptions.SCHEDULE_RELOAD;
            schedule_reload.EditValueChanged += schedule_reload_EditValueChanged;
            schedule_reload.DataBindings.Add("EditValue", ScheduleOptions, "SCHEDULE_RELOAD", false, DataSourceUpdateMode.OnPropertyChanged);
            reloadattime.DataBindings.Add("EditValue", ScheduleOptions, "RELOADATTIME", false, DataSourceUpdateMode.OnPropertyChanged);
            check_after_profit.DataBindings.Add("EditValue", ScheduleOptions, "CHECK_AFTER_PROFIT", false, DataSourceUpdateMode.OnPropertyChanged);
            check_after_loss.DataBindings.Add("EditValue", ScheduleOptions, "CHECK_AFTER_LOSS", false, DataSourceUpdateMode.OnPropertyChanged);
            check_after_losers.DataBindings.Add("EditValue", ScheduleOptions, "CHECK_AFTER_LOSERS", false, DataSourceUpdateMode.OnPropertyChanged);
            check_after_winners.DataBindings.Add("EditValue", ScheduleOptions, "CHECK_AFTER_WINNERS", false, DataSourceUpdateMode.OnPropertyChanged);
            action_after_losers.DataBindings.Add("EditValue", ScheduleOptions, "ACTION_AFTER_LOSERS", false, DataSourceUpdateMode.OnPropertyChanged);
            action_after_winners.DataBindings.Add("EditValue", ScheduleOptions, "ACTION_AFTER_WINNERS", false, DataSourceUpdateMode.OnPropertyChanged);
            start_bot_after_reload.DataBindings.Add("EditValue", ScheduleOptions, "START_BOT_AFTER_RELOAD", false, DataSourceUpdateMode.OnPropertyChanged);
            check_after_last.DataBindings.Add("EditValue", ScheduleOptions, "CHECK_AFTER_LAST", false, DataSourceUpdateMode.OnPropertyChanged);
            action_after_profit.DataBindings.Add("EditValue", ScheduleOptions, "ACTION_AFTER_PROFIT", false, DataSourceUpdateMode.OnPropertyChanged);
            action_after_loss.DataBindings.Add("EditValue", ScheduleOptions, "ACTION_AFTER_LOSS", false, DataSourceUpdateMode.OnPropertyChanged);
            action_after_last.DataBindings.Add("EditValue", ScheduleOptions, "ACTION_AFTER_LAST", false, DataSourceUpdateMode.OnPropertyChanged);
            numeric_minutes_after_last.DataBindings.Add("EditValue", ScheduleOptions, "NUMERIC_MINUTES_AFTER_LAST", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void ScheduleForm_EditValueChanged(object sender, EventArgs e)
        {
            schedule_apply.Enabled = true;
        }

        void schedule_reload_EditValueChanged(object sender, EventArgs e)
        {
            schedule_apply.Enabled = ScheduleOptions.SCHEDULE_RELOAD;
        }

        private void schedule_reload_CheckedChanged(object sender, EventArgs e)
        {
            if (schedule_reload.Checked) reloadattime.Enabled = true; else reloadattime.Enabled = false;
            schedule_apply.Enabled = true;
        }

        private void schedule_apply_Click(object sender, EventArgs e)
        {
            schedule_apply.Enabled = false;
            Form1.InO.ScheduleOptions = ScheduleOptions as ScheduleOptions;
            Form1.SaveOptions();
            Form1.GetThisForm().SetScheduleTask();
        }

        private void scedule_cancel_Click(object sender, EventArgs e)
        {
            ScheduleOptions = (ScheduleOptions)LanneNex.PropertiesClass.FromString(
                Form1.InO.ScheduleOptions.ToString(),
                typeof(ScheduleOptions));

            schedule_apply.Enabled = false;
        }


        private void ScheduleForm_Load(object sender, EventArgs e)
        {
            base.Controls.Cast<Control>().ToList().ForEach(p =>
            {
                if (p is DevExpress.XtraEditors.CheckEdit) (p as DevExpress.XtraEditors.CheckEdit).EditValueChanged += ScheduleForm_EditValueChanged;
                else if (p is DevExpress.XtraEditors.TimeEdit) (p as DevExpress.XtraEditors.TimeEdit).EditValueChanged += ScheduleForm_EditValueChanged;
                else if (p is DevExpress.XtraEditors.ComboBoxEdit) (p as DevExpress.XtraEditors.ComboBoxEdit).EditValueChanged += ScheduleForm_EditValueChanged;
                else if (p is DevExpress.XtraEditors.BaseEdit) (p as DevExpress.XtraEditors.BaseEdit).EditValueChanged += ScheduleForm_EditValueChanged;

            });
            schedule_apply.Enabled = false;
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.action_after_profit = new DevExpress.XtraEditors.LookUpEdit();
            this.action_after_loss = new DevExpress.XtraEditors.LookUpEdit();
            this.action_after_last = new DevExpress.XtraEditors.LookUpEdit();
            this.action_after_winners = new DevExpress.XtraEditors.LookUpEdit();
            this.action_after_losers = new DevExpress.XtraEditors.LookUpEdit();
            this.reloadattime = new DevExpress.XtraEditors.TimeEdit();
            this.scedule_cancel = new CSharpAPI5.XButton();
            this.label4 = new CSharpAPI5.XLabel();
            this.label5 = new CSharpAPI5.XLabel();
            this.check_after_losers = new CSharpAPI5.XCheckBox();
            this.check_after_winners = new CSharpAPI5.XCheckBox();
            this.label3 = new CSharpAPI5.XLabel();
            this.label2 = new CSharpAPI5.XLabel();
            this.label1 = new CSharpAPI5.XLabel();
            this.schedule_reload_at_loss = new CSharpAPI5.XCheckBox();
            this.schedule_reload_at_profit = new CSharpAPI5.XCheckBox();
            this.TZ_label = new CSharpAPI5.XLabel();
            this.check_after_last = new CSharpAPI5.XCheckBox();
            this.start_bot_after_reload = new CSharpAPI5.XCheckBox();
            this.check_after_loss = new CSharpAPI5.XCheckBox();
            this.check_after_profit = new CSharpAPI5.XCheckBox();
            this.autoselectall_reload = new CSharpAPI5.XCheckBox();
            this.schedule_apply = new CSharpAPI5.XButton();
            this.schedule_reload = new CSharpAPI5.XCheckBox();
            this.numeric_minutes_after_last = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_profit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_loss.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_last.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_winners.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_losers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reloadattime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_losers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_winners.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedule_reload_at_loss.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedule_reload_at_profit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_last.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_bot_after_reload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_loss.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_profit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoselectall_reload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedule_reload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_minutes_after_last.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // action_after_profit
            // 
            this.action_after_profit.Location = new System.Drawing.Point(33, 133);
            this.action_after_profit.Name = "action_after_profit";
            this.action_after_profit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.action_after_profit.Size = new System.Drawing.Size(121, 20);
            this.action_after_profit.TabIndex = 15;
            // 
            // action_after_loss
            // 
            this.action_after_loss.Location = new System.Drawing.Point(33, 164);
            this.action_after_loss.Name = "action_after_loss";
            this.action_after_loss.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.action_after_loss.Size = new System.Drawing.Size(121, 20);
            this.action_after_loss.TabIndex = 16;
            // 
            // action_after_last
            // 
            this.action_after_last.Location = new System.Drawing.Point(33, 260);
            this.action_after_last.Name = "action_after_last";
            this.action_after_last.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.action_after_last.Size = new System.Drawing.Size(121, 20);
            this.action_after_last.TabIndex = 17;
            // 
            // action_after_winners
            // 
            this.action_after_winners.Location = new System.Drawing.Point(33, 195);
            this.action_after_winners.Name = "action_after_winners";
            this.action_after_winners.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.action_after_winners.Size = new System.Drawing.Size(121, 20);
            this.action_after_winners.TabIndex = 22;
            // 
            // action_after_losers
            // 
            this.action_after_losers.Location = new System.Drawing.Point(33, 228);
            this.action_after_losers.Name = "action_after_losers";
            this.action_after_losers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.action_after_losers.Size = new System.Drawing.Size(121, 20);
            this.action_after_losers.TabIndex = 23;
            // 
            // reloadattime
            // 
            this.reloadattime.EditValue = new System.DateTime(2012, 7, 9, 0, 0, 0, 0);
            this.reloadattime.Location = new System.Drawing.Point(117, 12);
            this.reloadattime.Name = "reloadattime";
            this.reloadattime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reloadattime.Size = new System.Drawing.Size(100, 20);
            this.reloadattime.TabIndex = 24;
            // 
            // scedule_cancel
            // 
            this.scedule_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.scedule_cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.scedule_cancel.Location = new System.Drawing.Point(188, 317);
            this.scedule_cancel.Name = "scedule_cancel";
            this.scedule_cancel.Size = new System.Drawing.Size(75, 23);
            this.scedule_cancel.TabIndex = 26;
            this.scedule_cancel.Text = "Cancel";
            this.scedule_cancel.UseSkins = false;
            this.scedule_cancel.UseVisualStyleBackColor = true;
            this.scedule_cancel.Visible = false;
            this.scedule_cancel.Click += new System.EventHandler(this.scedule_cancel_Click);
            // 
            // label4
            // 
            this.label4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label4.Location = new System.Drawing.Point(160, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "when number of losers hit";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label5.Location = new System.Drawing.Point(160, 198);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "when number of winners hit";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // check_after_losers
            // 
            this.check_after_losers.Location = new System.Drawing.Point(12, 231);
            this.check_after_losers.Name = "check_after_losers";
            this.check_after_losers.Properties.Caption = "";
            this.check_after_losers.Size = new System.Drawing.Size(20, 19);
            this.check_after_losers.TabIndex = 19;
            this.check_after_losers.UseVisualStyleBackColor = true;
            // 
            // check_after_winners
            // 
            this.check_after_winners.Location = new System.Drawing.Point(12, 198);
            this.check_after_winners.Name = "check_after_winners";
            this.check_after_winners.Properties.Caption = "";
            this.check_after_winners.Size = new System.Drawing.Size(20, 19);
            this.check_after_winners.TabIndex = 18;
            this.check_after_winners.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label3.Location = new System.Drawing.Point(163, 278);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "at x min. after last race";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label2.Location = new System.Drawing.Point(160, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "when loss target hit";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label1.Location = new System.Drawing.Point(160, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "when profit target hit";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedule_reload_at_loss
            // 
            this.schedule_reload_at_loss.Location = new System.Drawing.Point(12, 58);
            this.schedule_reload_at_loss.Name = "schedule_reload_at_loss";
            this.schedule_reload_at_loss.Properties.Caption = "Reload races after stop loss hit";
            this.schedule_reload_at_loss.Size = new System.Drawing.Size(171, 19);
            this.schedule_reload_at_loss.TabIndex = 11;
            this.schedule_reload_at_loss.UseVisualStyleBackColor = true;
            // 
            // schedule_reload_at_profit
            // 
            this.schedule_reload_at_profit.Location = new System.Drawing.Point(12, 35);
            this.schedule_reload_at_profit.Name = "schedule_reload_at_profit";
            this.schedule_reload_at_profit.Properties.Caption = "Reload races after profit target hit";
            this.schedule_reload_at_profit.Size = new System.Drawing.Size(205, 19);
            this.schedule_reload_at_profit.TabIndex = 10;
            this.schedule_reload_at_profit.UseVisualStyleBackColor = true;
            // 
            // TZ_label
            // 
            this.TZ_label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.TZ_label.Location = new System.Drawing.Point(225, 15);
            this.TZ_label.Name = "TZ_label";
            this.TZ_label.Size = new System.Drawing.Size(20, 13);
            this.TZ_label.TabIndex = 9;
            this.TZ_label.Text = "UTC";
            this.TZ_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // check_after_last
            // 
            this.check_after_last.Location = new System.Drawing.Point(12, 263);
            this.check_after_last.Name = "check_after_last";
            this.check_after_last.Properties.Caption = "";
            this.check_after_last.Size = new System.Drawing.Size(20, 19);
            this.check_after_last.TabIndex = 7;
            this.check_after_last.UseVisualStyleBackColor = true;
            // 
            // start_bot_after_reload
            // 
            this.start_bot_after_reload.Location = new System.Drawing.Point(12, 108);
            this.start_bot_after_reload.Name = "start_bot_after_reload";
            this.start_bot_after_reload.Properties.Caption = "Start Bot after reload";
            this.start_bot_after_reload.Size = new System.Drawing.Size(160, 19);
            this.start_bot_after_reload.TabIndex = 6;
            this.start_bot_after_reload.UseVisualStyleBackColor = true;
            // 
            // check_after_loss
            // 
            this.check_after_loss.Location = new System.Drawing.Point(12, 167);
            this.check_after_loss.Name = "check_after_loss";
            this.check_after_loss.Properties.Caption = "";
            this.check_after_loss.Size = new System.Drawing.Size(20, 19);
            this.check_after_loss.TabIndex = 5;
            this.check_after_loss.UseVisualStyleBackColor = true;
            // 
            // check_after_profit
            // 
            this.check_after_profit.Location = new System.Drawing.Point(12, 136);
            this.check_after_profit.Name = "check_after_profit";
            this.check_after_profit.Properties.Caption = "";
            this.check_after_profit.Size = new System.Drawing.Size(20, 19);
            this.check_after_profit.TabIndex = 4;
            this.check_after_profit.UseVisualStyleBackColor = true;
            // 
            // autoselectall_reload
            // 
            this.autoselectall_reload.Location = new System.Drawing.Point(12, 83);
            this.autoselectall_reload.Name = "autoselectall_reload";
            this.autoselectall_reload.Properties.Caption = "Select All Races after reload";
            this.autoselectall_reload.Size = new System.Drawing.Size(160, 19);
            this.autoselectall_reload.TabIndex = 3;
            this.autoselectall_reload.UseVisualStyleBackColor = true;
            // 
            // schedule_apply
            // 
            this.schedule_apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.schedule_apply.Enabled = false;
            this.schedule_apply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.schedule_apply.Location = new System.Drawing.Point(108, 317);
            this.schedule_apply.Name = "schedule_apply";
            this.schedule_apply.Size = new System.Drawing.Size(75, 23);
            this.schedule_apply.TabIndex = 2;
            this.schedule_apply.Text = "Apply";
            this.schedule_apply.UseSkins = false;
            this.schedule_apply.UseVisualStyleBackColor = true;
            this.schedule_apply.Click += new System.EventHandler(this.schedule_apply_Click);
            // 
            // schedule_reload
            // 
            this.schedule_reload.Location = new System.Drawing.Point(12, 12);
            this.schedule_reload.Name = "schedule_reload";
            this.schedule_reload.Properties.Caption = "Reload races at";
            this.schedule_reload.Size = new System.Drawing.Size(101, 19);
            this.schedule_reload.TabIndex = 0;
            this.schedule_reload.UseVisualStyleBackColor = true;
            this.schedule_reload.CheckedChanged += new System.EventHandler(this.schedule_reload_CheckedChanged);
            // 
            // numeric_minutes_after_last
            // 
            this.numeric_minutes_after_last.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numeric_minutes_after_last.Location = new System.Drawing.Point(33, 286);
            this.numeric_minutes_after_last.Name = "numeric_minutes_after_last";
            this.numeric_minutes_after_last.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numeric_minutes_after_last.Properties.Mask.EditMask = "n0";
            this.numeric_minutes_after_last.Size = new System.Drawing.Size(121, 20);
            this.numeric_minutes_after_last.TabIndex = 27;
            // 
            // ScheduleForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numeric_minutes_after_last);
            this.Controls.Add(this.scedule_cancel);
            this.Controls.Add(this.reloadattime);
            this.Controls.Add(this.action_after_losers);
            this.Controls.Add(this.action_after_winners);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.check_after_losers);
            this.Controls.Add(this.check_after_winners);
            this.Controls.Add(this.action_after_last);
            this.Controls.Add(this.action_after_loss);
            this.Controls.Add(this.action_after_profit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.schedule_reload_at_loss);
            this.Controls.Add(this.schedule_reload_at_profit);
            this.Controls.Add(this.TZ_label);
            this.Controls.Add(this.check_after_last);
            this.Controls.Add(this.start_bot_after_reload);
            this.Controls.Add(this.check_after_loss);
            this.Controls.Add(this.check_after_profit);
            this.Controls.Add(this.autoselectall_reload);
            this.Controls.Add(this.schedule_apply);
            this.Controls.Add(this.schedule_reload);
            this.Name = "ScheduleForm";
            this.Size = new System.Drawing.Size(331, 356);
            this.Load += new System.EventHandler(this.ScheduleForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.action_after_profit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_loss.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_last.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_winners.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.action_after_losers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reloadattime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_losers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_winners.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedule_reload_at_loss.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedule_reload_at_profit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_last.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_bot_after_reload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_loss.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_after_profit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoselectall_reload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedule_reload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_minutes_after_last.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CSharpAPI5.XButton schedule_apply;
        private CSharpAPI5.XCheckBox schedule_reload;
        private CSharpAPI5.XCheckBox autoselectall_reload;
        private CSharpAPI5.XCheckBox check_after_profit;
        private CSharpAPI5.XCheckBox check_after_loss;
        private CSharpAPI5.XCheckBox start_bot_after_reload;
        private CSharpAPI5.XCheckBox check_after_last;
        private CSharpAPI5.XLabel TZ_label;
        private CSharpAPI5.XCheckBox schedule_reload_at_profit;
        private CSharpAPI5.XCheckBox schedule_reload_at_loss;
        private CSharpAPI5.XLabel label1;
        private CSharpAPI5.XLabel label2;
        private CSharpAPI5.XLabel label3;
        private DevExpress.XtraEditors.LookUpEdit action_after_profit;
        private DevExpress.XtraEditors.LookUpEdit action_after_loss;
        private DevExpress.XtraEditors.LookUpEdit action_after_last;
        private CSharpAPI5.XCheckBox check_after_winners;
        private CSharpAPI5.XCheckBox check_after_losers;
        private CSharpAPI5.XLabel label5;
        private CSharpAPI5.XLabel label4;
        private DevExpress.XtraEditors.LookUpEdit action_after_winners;
        private DevExpress.XtraEditors.LookUpEdit action_after_losers;
        private DevExpress.XtraEditors.TimeEdit reloadattime;
        private CSharpAPI5.XButton scedule_cancel;
        private DevExpress.XtraEditors.SpinEdit numeric_minutes_after_last;
    }
}
