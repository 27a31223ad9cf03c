namespace Autodesk.Civil.CivilView
{
    partial class DevOptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevOptionsForm));
            this._btnOK = new System.Windows.Forms.Button();
            this._chkCommandLineOutput = new System.Windows.Forms.CheckBox();
            this._chkOfferCorridorRebuild = new System.Windows.Forms.CheckBox();
            this._chkDoublePrecision = new System.Windows.Forms.CheckBox();
            this._chkExportVesper = new System.Windows.Forms.CheckBox();
            this._chkPerformSceneShift = new System.Windows.Forms.CheckBox();
            this._chkSelectedCorridorCodeExtraction = new System.Windows.Forms.CheckBox();
            this._chkIncludeAppliedAssemblyPoints = new System.Windows.Forms.CheckBox();
            this._chkIncludeAppliedSubassemblyShapes = new System.Windows.Forms.CheckBox();
            this._chkIncludeAppliedSubassemblyPoints = new System.Windows.Forms.CheckBox();
            this._chkIncludeAlignmentSubEntityData = new System.Windows.Forms.CheckBox();
            this._chkIncludeProfileEntityData = new System.Windows.Forms.CheckBox();
            this._chkIncludeAlignmentEntityData = new System.Windows.Forms.CheckBox();
            this._chkIncludeProfilePVIData = new System.Windows.Forms.CheckBox();
            this._btnMinimal = new System.Windows.Forms.Button();
            this._btnFull = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnOK.Location = new System.Drawing.Point(346, 276);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 0;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _chkCommandLineOutput
            // 
            this._chkCommandLineOutput.AutoSize = true;
            this._chkCommandLineOutput.Location = new System.Drawing.Point(12, 12);
            this._chkCommandLineOutput.Name = "_chkCommandLineOutput";
            this._chkCommandLineOutput.Size = new System.Drawing.Size(125, 17);
            this._chkCommandLineOutput.TabIndex = 1;
            this._chkCommandLineOutput.Text = "CommandLineOutput";
            this._chkCommandLineOutput.UseVisualStyleBackColor = true;
            // 
            // _chkOfferCorridorRebuild
            // 
            this._chkOfferCorridorRebuild.AutoSize = true;
            this._chkOfferCorridorRebuild.Location = new System.Drawing.Point(12, 35);
            this._chkOfferCorridorRebuild.Name = "_chkOfferCorridorRebuild";
            this._chkOfferCorridorRebuild.Size = new System.Drawing.Size(121, 17);
            this._chkOfferCorridorRebuild.TabIndex = 2;
            this._chkOfferCorridorRebuild.Text = "OfferCorridorRebuild";
            this._chkOfferCorridorRebuild.UseVisualStyleBackColor = true;
            // 
            // _chkDoublePrecision
            // 
            this._chkDoublePrecision.AutoSize = true;
            this._chkDoublePrecision.Location = new System.Drawing.Point(235, 35);
            this._chkDoublePrecision.Name = "_chkDoublePrecision";
            this._chkDoublePrecision.Size = new System.Drawing.Size(103, 17);
            this._chkDoublePrecision.TabIndex = 3;
            this._chkDoublePrecision.Text = "DoublePrecision";
            this._chkDoublePrecision.UseVisualStyleBackColor = true;
            // 
            // _chkExportVesper
            // 
            this._chkExportVesper.AutoSize = true;
            this._chkExportVesper.Location = new System.Drawing.Point(235, 12);
            this._chkExportVesper.Name = "_chkExportVesper";
            this._chkExportVesper.Size = new System.Drawing.Size(89, 17);
            this._chkExportVesper.TabIndex = 4;
            this._chkExportVesper.Text = "ExportVesper";
            this._chkExportVesper.UseVisualStyleBackColor = true;
            // 
            // _chkPerformSceneShift
            // 
            this._chkPerformSceneShift.AutoSize = true;
            this._chkPerformSceneShift.Location = new System.Drawing.Point(235, 58);
            this._chkPerformSceneShift.Name = "_chkPerformSceneShift";
            this._chkPerformSceneShift.Size = new System.Drawing.Size(114, 17);
            this._chkPerformSceneShift.TabIndex = 5;
            this._chkPerformSceneShift.Text = "PerformSceneShift";
            this._chkPerformSceneShift.UseVisualStyleBackColor = true;
            // 
            // _chkSelectedCorridorCodeExtraction
            // 
            this._chkSelectedCorridorCodeExtraction.AutoSize = true;
            this._chkSelectedCorridorCodeExtraction.Location = new System.Drawing.Point(12, 81);
            this._chkSelectedCorridorCodeExtraction.Name = "_chkSelectedCorridorCodeExtraction";
            this._chkSelectedCorridorCodeExtraction.Size = new System.Drawing.Size(176, 17);
            this._chkSelectedCorridorCodeExtraction.TabIndex = 6;
            this._chkSelectedCorridorCodeExtraction.Text = "SelectedCorridorCodeExtraction";
            this._chkSelectedCorridorCodeExtraction.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeAppliedAssemblyPoints
            // 
            this._chkIncludeAppliedAssemblyPoints.AutoSize = true;
            this._chkIncludeAppliedAssemblyPoints.Location = new System.Drawing.Point(12, 122);
            this._chkIncludeAppliedAssemblyPoints.Name = "_chkIncludeAppliedAssemblyPoints";
            this._chkIncludeAppliedAssemblyPoints.Size = new System.Drawing.Size(169, 17);
            this._chkIncludeAppliedAssemblyPoints.TabIndex = 7;
            this._chkIncludeAppliedAssemblyPoints.Text = "IncludeAppliedAssemblyPoints";
            this._chkIncludeAppliedAssemblyPoints.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeAppliedSubassemblyShapes
            // 
            this._chkIncludeAppliedSubassemblyShapes.AutoSize = true;
            this._chkIncludeAppliedSubassemblyShapes.Location = new System.Drawing.Point(12, 145);
            this._chkIncludeAppliedSubassemblyShapes.Name = "_chkIncludeAppliedSubassemblyShapes";
            this._chkIncludeAppliedSubassemblyShapes.Size = new System.Drawing.Size(194, 17);
            this._chkIncludeAppliedSubassemblyShapes.TabIndex = 8;
            this._chkIncludeAppliedSubassemblyShapes.Text = "IncludeAppliedSubassemblyShapes";
            this._chkIncludeAppliedSubassemblyShapes.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeAppliedSubassemblyPoints
            // 
            this._chkIncludeAppliedSubassemblyPoints.AutoSize = true;
            this._chkIncludeAppliedSubassemblyPoints.Location = new System.Drawing.Point(12, 168);
            this._chkIncludeAppliedSubassemblyPoints.Name = "_chkIncludeAppliedSubassemblyPoints";
            this._chkIncludeAppliedSubassemblyPoints.Size = new System.Drawing.Size(187, 17);
            this._chkIncludeAppliedSubassemblyPoints.TabIndex = 9;
            this._chkIncludeAppliedSubassemblyPoints.Text = "IncludeAppliedSubassemblyPoints";
            this._chkIncludeAppliedSubassemblyPoints.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeAlignmentSubEntityData
            // 
            this._chkIncludeAlignmentSubEntityData.AutoSize = true;
            this._chkIncludeAlignmentSubEntityData.Location = new System.Drawing.Point(12, 234);
            this._chkIncludeAlignmentSubEntityData.Name = "_chkIncludeAlignmentSubEntityData";
            this._chkIncludeAlignmentSubEntityData.Size = new System.Drawing.Size(175, 17);
            this._chkIncludeAlignmentSubEntityData.TabIndex = 10;
            this._chkIncludeAlignmentSubEntityData.Text = "IncludeAlignmentSubEntityData";
            this._chkIncludeAlignmentSubEntityData.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeProfileEntityData
            // 
            this._chkIncludeProfileEntityData.AutoSize = true;
            this._chkIncludeProfileEntityData.Location = new System.Drawing.Point(12, 257);
            this._chkIncludeProfileEntityData.Name = "_chkIncludeProfileEntityData";
            this._chkIncludeProfileEntityData.Size = new System.Drawing.Size(139, 17);
            this._chkIncludeProfileEntityData.TabIndex = 11;
            this._chkIncludeProfileEntityData.Text = "IncludeProfileEntityData";
            this._chkIncludeProfileEntityData.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeAlignmentEntityData
            // 
            this._chkIncludeAlignmentEntityData.AutoSize = true;
            this._chkIncludeAlignmentEntityData.Location = new System.Drawing.Point(12, 211);
            this._chkIncludeAlignmentEntityData.Name = "_chkIncludeAlignmentEntityData";
            this._chkIncludeAlignmentEntityData.Size = new System.Drawing.Size(156, 17);
            this._chkIncludeAlignmentEntityData.TabIndex = 12;
            this._chkIncludeAlignmentEntityData.Text = "IncludeAlignmentEntityData";
            this._chkIncludeAlignmentEntityData.UseVisualStyleBackColor = true;
            // 
            // _chkIncludeProfilePVIData
            // 
            this._chkIncludeProfilePVIData.AutoSize = true;
            this._chkIncludeProfilePVIData.Location = new System.Drawing.Point(12, 280);
            this._chkIncludeProfilePVIData.Name = "_chkIncludeProfilePVIData";
            this._chkIncludeProfilePVIData.Size = new System.Drawing.Size(130, 17);
            this._chkIncludeProfilePVIData.TabIndex = 13;
            this._chkIncludeProfilePVIData.Text = "IncludeProfilePVIData";
            this._chkIncludeProfilePVIData.UseVisualStyleBackColor = true;
            // 
            // _btnMinimal
            // 
            this._btnMinimal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnMinimal.Location = new System.Drawing.Point(346, 247);
            this._btnMinimal.Name = "_btnMinimal";
            this._btnMinimal.Size = new System.Drawing.Size(75, 23);
            this._btnMinimal.TabIndex = 14;
            this._btnMinimal.Text = "Minimal";
            this._btnMinimal.UseVisualStyleBackColor = true;
            this._btnMinimal.Click += new System.EventHandler(this.MinimalClick);
            // 
            // _btnFull
            // 
            this._btnFull.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFull.Location = new System.Drawing.Point(346, 218);
            this._btnFull.Name = "_btnFull";
            this._btnFull.Size = new System.Drawing.Size(75, 23);
            this._btnFull.TabIndex = 15;
            this._btnFull.Text = "Full";
            this._btnFull.UseVisualStyleBackColor = true;
            this._btnFull.Click += new System.EventHandler(this.FullClick);
            // 
            // DevOptionsForm
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnOK;
            this.ClientSize = new System.Drawing.Size(433, 318);
            this.ControlBox = false;
            this.Controls.Add(this._btnFull);
            this.Controls.Add(this._btnMinimal);
            this.Controls.Add(this._chkIncludeProfilePVIData);
            this.Controls.Add(this._chkIncludeAlignmentEntityData);
            this.Controls.Add(this._chkIncludeProfileEntityData);
            this.Controls.Add(this._chkIncludeAlignmentSubEntityData);
            this.Controls.Add(this._chkIncludeAppliedSubassemblyPoints);
            this.Controls.Add(this._chkIncludeAppliedSubassemblyShapes);
            this.Controls.Add(this._chkIncludeAppliedAssemblyPoints);
            this.Controls.Add(this._chkSelectedCorridorCodeExtraction);
            this.Controls.Add(this._chkPerformSceneShift);
            this.Controls.Add(this._chkExportVesper);
            this.Controls.Add(this._chkDoublePrecision);
            this.Controls.Add(this._chkOfferCorridorRebuild);
            this.Controls.Add(this._chkCommandLineOutput);
            this.Controls.Add(this._btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DevOptionsForm";
            this.Text = "Developer Backdoor Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevOptionsFormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.CheckBox _chkCommandLineOutput;
        private System.Windows.Forms.CheckBox _chkOfferCorridorRebuild;
        private System.Windows.Forms.CheckBox _chkDoublePrecision;
        private System.Windows.Forms.CheckBox _chkExportVesper;
        private System.Windows.Forms.CheckBox _chkPerformSceneShift;
        private System.Windows.Forms.CheckBox _chkSelectedCorridorCodeExtraction;
        private System.Windows.Forms.CheckBox _chkIncludeAppliedAssemblyPoints;
        private System.Windows.Forms.CheckBox _chkIncludeAppliedSubassemblyShapes;
        private System.Windows.Forms.CheckBox _chkIncludeAppliedSubassemblyPoints;
        private System.Windows.Forms.CheckBox _chkIncludeAlignmentSubEntityData;
        private System.Windows.Forms.CheckBox _chkIncludeProfileEntityData;
        private System.Windows.Forms.CheckBox _chkIncludeAlignmentEntityData;
        private System.Windows.Forms.CheckBox _chkIncludeProfilePVIData;
        private System.Windows.Forms.Button _btnMinimal;
        private System.Windows.Forms.Button _btnFull;
    }
}
