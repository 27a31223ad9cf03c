/*
 * A modal dialog that edits one material mask rule. The constructor copies the given mask's fields
 * into the controls. OK refuses to close while the mask text is empty or contains a semicolon, and
 * Cancel sets GotCanceled before closing. The FormClosing handler then builds a fresh MaterialMask
 * from the controls unless GotCanceled is set. Callers should read GotCanceled and Mask only after
 * the form has closed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.CVE.Data.Civil;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Form used for editing of MaterialMasks
    /// </summary>
    public class MaterialRuleEditorForm : Form
    {
        private IContainer components = null;

        #region windows forms designer variables

        private GroupBox _gbRule;
        private Label _labelRuleType;
        private ComboBox _cbTypes;
        private Label _labelMask;
        private TextBox _tbMask;
        private GroupBox _gbSettings;
        private GroupBox _gbComment;
        private Label _labelVTile;
        private NumericUpDown _nudMaterialId;
        private Label _labelUTile;
        private Label _labelMaterialId;
        private NumericUpDown _nudVTile;
        private NumericUpDown _nudUTile;
        private TextBox _tbComment;
        private Button _btnOK;
        private Button _btnCancel;

        #endregion windows forms designer variables

        #region properties

        /// <summary>
        /// Gets or sets the user defined MaterialMask
        /// </summary>
        public MaterialMask Mask { get; set; }

        /// <summary>
        /// Determines whether the User canceled or accepted  the form
        /// </summary>
        public bool GotCanceled { get; set; }

        #endregion properties

        /// <summary>
        /// Constructor for the winforms editor
        /// </summary>
        /// <param name="mask">MaterialMask to edit. Replaced by a new MaterialMask when the form closes without being canceled.</param>
        public MaterialRuleEditorForm(MaterialMask mask)
        {
            // InitializeComponent creates every control, so it must run before localization and
            // before the mask values are copied in; otherwise those assignments would hit null
            // fields.
            InitializeComponent();
            InitializeLocalization();

            Mask = mask;

            // populate the dropdown with the rule types
            _cbTypes.Items.Add(MaterialMatcher.MatchTypeMaterial);
            _cbTypes.Items.Add(MaterialMatcher.MatchTypeSurface);
            _cbTypes.Items.Add(MaterialMatcher.MatchTypeLayer);
            _cbTypes.Items.Add(MaterialMatcher.MatchTypeStyle);
            _cbTypes.Items.Add(MaterialMatcher.MatchTypeLink);
            _cbTypes.Items.Add(MaterialMatcher.MatchTypeSubAssembly);

            // The match type is upper-cased here, as it is when the closing handler writes it
            // back, so the text and the stored value agree in case.
            _cbTypes.Text = mask.MatchType.ToUpperInvariant();
            _tbMask.Text = mask.Mask;
            _tbComment.Text = mask.Comment;

            // NumericUpDown rejects values outside its Minimum and Maximum with
            // ArgumentOutOfRangeException. That allows 0 to 65535 for the material id and -999999
            // to 999999 for the tiles. Casting a NaN or infinite repeat value to decimal throws
            // OverflowException.
            _nudMaterialId.Value = mask.Properties.MaterialId;
            _nudUTile.Value = (decimal)mask.Properties.UMapRepeat;
            _nudVTile.Value = (decimal)mask.Properties.VMapRepeat;
        }

        private void InitializeLocalization()
        {
            Text = Localizer.Get("UIMaterialRuleEditCaption");

            _btnOK.Text = Localizer.Get("UIMaterialRuleEditButtonOK");
            _btnCancel.Text = Localizer.Get("UIMaterialRuleEditButtonCancel");

            _gbComment.Text = Localizer.Get("UIMaterialRuleEditGroupComment");
            _gbRule.Text = Localizer.Get("UIMaterialRuleEditGroupRule");
            _gbSettings.Text = Localizer.Get("UIMaterialRuleEditGroupSettings");

            _labelMask.Text = Localizer.Get("UIMaterialRuleEditLabelMask");
            _labelMaterialId.Text = Localizer.Get("UIMaterialRuleEditLabelMaterialID");
            _labelRuleType.Text = Localizer.Get("UIMaterialRuleEditLabelRuleType");
            _labelUTile.Text = Localizer.Get("UIMaterialRuleEditLabelUTile");
            _labelVTile.Text = Localizer.Get("UIMaterialRuleEditLabelVTile");
        }

        /// <summary>
        /// Runs on every close. Unless canceled, it replaces Mask with a new object rather than
        /// changing the one passed in, so a canceled edit leaves the caller's mask untouched. The
        /// material id is truncated to int and the tile values are converted back to double.
        /// </summary>
        private void MaterialRuleEditorFormClosing(object sender, FormClosingEventArgs e)
        {
            if (GotCanceled)
                return;

            Mask = new MaterialMask(_tbMask.Text,
                _cbTypes.Text.ToUpperInvariant(),
                (int)_nudMaterialId.Value,
                (double)_nudUTile.Value,
                (double)_nudVTile.Value,
                _tbComment.Text);
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            GotCanceled = true;
            Close();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Returning without calling Close keeps the dialog open, so the user can correct the
            // mask after the error message.
            if (string.IsNullOrEmpty(_tbMask.Text))
            {
                MessageBox.Show(Localizer.Get("MsgRuleMissingMask"), Localizer.Get("UIMaterialRuleEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (_tbMask.Text.Contains(';'))
            {
                MessageBox.Show(Localizer.Get("MsgRuleContainsInvalidCharacters"), Localizer.Get("UIMaterialRuleEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Clearing the flag makes the closing handler build the new mask.
            GotCanceled = false;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// The int arrays here are decimal bit layouts. In the tile increments, scale 1 (65536)
        /// turns 5 into 0.5. In the tile minimums, the sign bit turns 999999 into -999999.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialRuleEditorForm));
            this._gbRule = new System.Windows.Forms.GroupBox();
            this._labelRuleType = new System.Windows.Forms.Label();
            this._cbTypes = new System.Windows.Forms.ComboBox();
            this._labelMask = new System.Windows.Forms.Label();
            this._tbMask = new System.Windows.Forms.TextBox();
            this._gbSettings = new System.Windows.Forms.GroupBox();
            this._labelVTile = new System.Windows.Forms.Label();
            this._nudMaterialId = new System.Windows.Forms.NumericUpDown();
            this._labelUTile = new System.Windows.Forms.Label();
            this._labelMaterialId = new System.Windows.Forms.Label();
            this._nudVTile = new System.Windows.Forms.NumericUpDown();
            this._nudUTile = new System.Windows.Forms.NumericUpDown();
            this._gbComment = new System.Windows.Forms.GroupBox();
            this._tbComment = new System.Windows.Forms.TextBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._gbRule.SuspendLayout();
            this._gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudMaterialId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVTile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudUTile)).BeginInit();
            this._gbComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbRule
            // 
            this._gbRule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gbRule.Controls.Add(this._labelRuleType);
            this._gbRule.Controls.Add(this._cbTypes);
            this._gbRule.Controls.Add(this._labelMask);
            this._gbRule.Controls.Add(this._tbMask);
            this._gbRule.Location = new System.Drawing.Point(12, 12);
            this._gbRule.Name = "_gbRule";
            this._gbRule.Size = new System.Drawing.Size(217, 98);
            this._gbRule.TabIndex = 0;
            this._gbRule.TabStop = false;
            this._gbRule.Text = "rule";
            // 
            // _labelRuleType
            // 
            this._labelRuleType.Location = new System.Drawing.Point(6, 41);
            this._labelRuleType.Name = "_labelRuleType";
            this._labelRuleType.Size = new System.Drawing.Size(206, 20);
            this._labelRuleType.TabIndex = 3;
            this._labelRuleType.Text = "rule type :";
            this._labelRuleType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbTypes
            // 
            this._cbTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbTypes.FormattingEnabled = true;
            this._cbTypes.Location = new System.Drawing.Point(9, 64);
            this._cbTypes.Name = "_cbTypes";
            this._cbTypes.Size = new System.Drawing.Size(202, 21);
            this._cbTypes.Sorted = true;
            this._cbTypes.TabIndex = 2;
            // 
            // _labelMask
            // 
            this._labelMask.Location = new System.Drawing.Point(6, 18);
            this._labelMask.Name = "_labelMask";
            this._labelMask.Size = new System.Drawing.Size(57, 20);
            this._labelMask.TabIndex = 1;
            this._labelMask.Text = "mask :";
            this._labelMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tbMask
            // 
            this._tbMask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbMask.Location = new System.Drawing.Point(69, 18);
            this._tbMask.Name = "_tbMask";
            this._tbMask.Size = new System.Drawing.Size(142, 20);
            this._tbMask.TabIndex = 0;
            // 
            // _gbSettings
            // 
            this._gbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._gbSettings.Controls.Add(this._labelVTile);
            this._gbSettings.Controls.Add(this._nudMaterialId);
            this._gbSettings.Controls.Add(this._labelUTile);
            this._gbSettings.Controls.Add(this._labelMaterialId);
            this._gbSettings.Controls.Add(this._nudVTile);
            this._gbSettings.Controls.Add(this._nudUTile);
            this._gbSettings.Location = new System.Drawing.Point(235, 12);
            this._gbSettings.Name = "_gbSettings";
            this._gbSettings.Size = new System.Drawing.Size(213, 98);
            this._gbSettings.TabIndex = 1;
            this._gbSettings.TabStop = false;
            this._gbSettings.Text = "material settings";
            // 
            // _labelVTile
            // 
            this._labelVTile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelVTile.Location = new System.Drawing.Point(6, 68);
            this._labelVTile.Name = "_labelVTile";
            this._labelVTile.Size = new System.Drawing.Size(109, 20);
            this._labelVTile.TabIndex = 20;
            this._labelVTile.Text = "v-tile :";
            this._labelVTile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _nudMaterialId
            // 
            this._nudMaterialId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._nudMaterialId.Location = new System.Drawing.Point(121, 16);
            this._nudMaterialId.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._nudMaterialId.Name = "_nudMaterialId";
            this._nudMaterialId.Size = new System.Drawing.Size(86, 20);
            this._nudMaterialId.TabIndex = 15;
            this._nudMaterialId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _labelUTile
            // 
            this._labelUTile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelUTile.Location = new System.Drawing.Point(6, 42);
            this._labelUTile.Name = "_labelUTile";
            this._labelUTile.Size = new System.Drawing.Size(109, 20);
            this._labelUTile.TabIndex = 19;
            this._labelUTile.Text = "u-tile :";
            this._labelUTile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelMaterialId
            // 
            this._labelMaterialId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelMaterialId.Location = new System.Drawing.Point(6, 16);
            this._labelMaterialId.Name = "_labelMaterialId";
            this._labelMaterialId.Size = new System.Drawing.Size(109, 20);
            this._labelMaterialId.TabIndex = 16;
            this._labelMaterialId.Text = "material id :";
            this._labelMaterialId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _nudVTile
            // 
            this._nudVTile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._nudVTile.DecimalPlaces = 2;
            this._nudVTile.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this._nudVTile.Location = new System.Drawing.Point(121, 68);
            this._nudVTile.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this._nudVTile.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this._nudVTile.Name = "_nudVTile";
            this._nudVTile.Size = new System.Drawing.Size(86, 20);
            this._nudVTile.TabIndex = 18;
            this._nudVTile.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _nudUTile
            // 
            this._nudUTile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._nudUTile.DecimalPlaces = 2;
            this._nudUTile.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this._nudUTile.Location = new System.Drawing.Point(121, 42);
            this._nudUTile.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this._nudUTile.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this._nudUTile.Name = "_nudUTile";
            this._nudUTile.Size = new System.Drawing.Size(86, 20);
            this._nudUTile.TabIndex = 17;
            this._nudUTile.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _gbComment
            // 
            this._gbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gbComment.Controls.Add(this._tbComment);
            this._gbComment.Location = new System.Drawing.Point(12, 116);
            this._gbComment.Name = "_gbComment";
            this._gbComment.Size = new System.Drawing.Size(436, 47);
            this._gbComment.TabIndex = 1;
            this._gbComment.TabStop = false;
            this._gbComment.Text = "comment";
            // 
            // _tbComment
            // 
            this._tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbComment.Location = new System.Drawing.Point(9, 19);
            this._tbComment.Name = "_tbComment";
            this._tbComment.Size = new System.Drawing.Size(421, 20);
            this._tbComment.TabIndex = 4;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnOK.Location = new System.Drawing.Point(292, 169);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 2;
            this._btnOK.Text = "ok";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.Location = new System.Drawing.Point(373, 169);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // MaterialRuleEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 208);
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._gbComment);
            this.Controls.Add(this._gbSettings);
            this.Controls.Add(this._gbRule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MaterialRuleEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[Localize Me]";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaterialRuleEditorFormClosing);
            this._gbRule.ResumeLayout(false);
            this._gbRule.PerformLayout();
            this._gbSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._nudMaterialId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVTile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudUTile)).EndInit();
            this._gbComment.ResumeLayout(false);
            this._gbComment.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Forms Designer generated code
    }
}
