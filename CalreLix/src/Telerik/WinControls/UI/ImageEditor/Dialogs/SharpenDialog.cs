/*
 * Sharpen settings dialog for a RadImageEditorElement, where a track bar and a spin editor both
 * hold the amount. Every spin-editor change copies the value onto the track bar and immediately
 * calls Sharpen on the element. A private result field records OK after an applied change and
 * Cancel after Reset. OnClosing copies that field into DialogResult.
 */
namespace Telerik.WinControls.UI.ImageEditor.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Telerik.WinControls.Localization;
    using Telerik.WinControls.UI.Localization;

    public partial class SharpenDialog : ImageEditorBaseDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private RadLabel radLabelAmount;
        private RadTrackBar radTrackBarValue;
        private RadSpinEditor radSpinEditorValue;
        private RadButton radButtonReset;
        /// <summary>
        /// Starts as Cancel, so a dialog closed with no change reports Cancel; ApplySettings
        /// switches it to OK and Reset switches it back.
        /// </summary>
        private DialogResult result = DialogResult.Cancel;

        public SharpenDialog(RadImageEditorElement imageEditorElement)
            : base(imageEditorElement)
        {
            this.InitializeComponent();
            this.radTrackBarValue.TickFormatting += new TickFormattingEventHandler(this.RadTrackBar_TickFormatting);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The Material theme needs a larger client area, 438x135 instead of 292x90, both
            // scaled by the DPI factor; the early return stops the default size from overwriting
            // it.
            if (TelerikHelper.IsMaterialTheme(this.ThemeName))
            {
                this.ClientSize = TelerikDpiHelper.ScaleSize(new System.Drawing.Size(438, 135), this.RootElement.DpiScaleFactor);
                return;
            }
            this.ClientSize = TelerikDpiHelper.ScaleSize(new System.Drawing.Size(292, 90), this.RootElement.DpiScaleFactor); 
        }

        protected override void WireEvents()
        {
            this.radSpinEditorValue.ValueChanged += new EventHandler(this.RadSpinEditorValue_ValueChanged);
            this.radTrackBarValue.Scroll += new ScrollEventHandler(this.RadTrackBarValue_Scroll);
            this.radButtonReset.Click += new EventHandler(this.RadButtonReset_Click);
        }

        protected override void UnwireEvents()
        {
            this.radSpinEditorValue.ValueChanged -= new EventHandler(this.RadSpinEditorValue_ValueChanged);
            this.radTrackBarValue.Scroll -= new ScrollEventHandler(this.RadTrackBarValue_Scroll);
            this.radButtonReset.Click -= new EventHandler(this.RadButtonReset_Click);
        }

        protected override void ApplySettings()
        {
            // The decimal-to-int cast truncates toward zero, so a spin value of 12.7 sharpens by
            // 12.
            this.ImageEditorElement.Sharpen((int)this.radSpinEditorValue.Value);
            this.result = DialogResult.OK;
        }

        protected override void LocalizeStrings()
        {
            this.Text = ImageEditorLocalizationProvider.CurrentProvider.GetLocalizedString("SharpenDialogTitle");
            this.radLabelAmount.Text = ImageEditorLocalizationProvider.CurrentProvider.GetLocalizedString("SharpenDialogAmount");
            this.radButtonReset.Text = ImageEditorLocalizationProvider.CurrentProvider.GetLocalizedString("SharpenDialogReset");
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Runs after the base logic and overwrites DialogResult with the recorded result,
            // however the window was closed.
            this.DialogResult = this.result;
        }

        private void RadTrackBarValue_Scroll(object sender, ScrollEventArgs e)
        {
            // Track-bar moves reach the element only through the spin editor, whose ValueChanged
            // handler applies the sharpen.
            this.radSpinEditorValue.Value = (decimal)this.radTrackBarValue.Value;
        }

        private void RadButtonReset_Click(object sender, EventArgs e)
        {
            // Setting 0 can raise ValueChanged, whose ApplySettings sets result to OK, so the
            // Cancel assignment must follow this line to win.
            this.radSpinEditorValue.Value = 0;
            this.result = System.Windows.Forms.DialogResult.Cancel;
        }

        private void RadSpinEditorValue_ValueChanged(object sender, EventArgs e)
        {
            // Handlers are detached while the track bar is set, so any event it raises cannot
            // re-enter this sync; they are reattached before applying.
            this.UnwireEvents();
            this.radTrackBarValue.Value = (Single)this.radSpinEditorValue.Value;
            this.WireEvents();
            this.ApplySettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Two 50% columns and three rows: label, then track bar (maximum 100) beside spin editor,
        /// then Reset in the right column.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radLabelAmount = new Telerik.WinControls.UI.RadLabel();
            this.radTrackBarValue = new Telerik.WinControls.UI.RadTrackBar();
            this.radSpinEditorValue = new Telerik.WinControls.UI.RadSpinEditor();
            this.radButtonReset = new Telerik.WinControls.UI.RadButton();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.radLabelAmount)).BeginInit();
            ((ISupportInitialize)(this.radTrackBarValue)).BeginInit();
            ((ISupportInitialize)(this.radSpinEditorValue)).BeginInit();
            ((ISupportInitialize)(this.radButtonReset)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.radLabelAmount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radTrackBarValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radSpinEditorValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.radButtonReset, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(292, 110);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // radLabelAmount
            // 
            this.radLabelAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radLabelAmount.Location = new System.Drawing.Point(3, 9);
            this.radLabelAmount.Name = "radLabelAmount";
            this.radLabelAmount.Size = new System.Drawing.Size(47, 18);
            this.radLabelAmount.TabIndex = 0;
            this.radLabelAmount.Text = "Amount";
            // 
            // radTrackBarValue
            // 
            this.radTrackBarValue.BackColor = System.Drawing.Color.Transparent;
            this.radTrackBarValue.LargeTickFrequency = 100;
            this.radTrackBarValue.Location = new System.Drawing.Point(3, 37);
            this.radTrackBarValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radTrackBarValue.Maximum = 100F;
            this.radTrackBarValue.Name = "radTrackBarValue";
            this.radTrackBarValue.Size = new System.Drawing.Size(140, 34);
            this.radTrackBarValue.SmallTickFrequency = 0;
            this.radTrackBarValue.TabIndex = 1;
            // 
            // radSpinEditorValue
            // 
            this.radSpinEditorValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radSpinEditorValue.Location = new System.Drawing.Point(149, 44);
            this.radSpinEditorValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radSpinEditorValue.Name = "radSpinEditorValue";
            this.radSpinEditorValue.Size = new System.Drawing.Size(140, 20);
            this.radSpinEditorValue.TabIndex = 2;
            this.radSpinEditorValue.TabStop = false;
            // 
            // radButtonReset
            // 
            this.radButtonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radButtonReset.Location = new System.Drawing.Point(179, 84);
            this.radButtonReset.Name = "radButtonReset";
            this.radButtonReset.Size = new System.Drawing.Size(110, 23);
            this.radButtonReset.TabIndex = 3;
            this.radButtonReset.Text = "Reset";
            // 
            // SharpenDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 90);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SharpenDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Sharpen";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.radLabelAmount)).EndInit();
            ((ISupportInitialize)(this.radTrackBarValue)).EndInit();
            ((ISupportInitialize)(this.radSpinEditorValue)).EndInit();
            ((ISupportInitialize)(this.radButtonReset)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
