/*
 * Shows thirteen boolean settings held in static AppGlobals properties and lets the user change
 * them. The constructor copies each setting into its checkbox, and the FormClosing handler copies
 * every checkbox back. Changes therefore take effect only when the dialog closes, and any close
 * saves them. The Full and Minimal buttons check or clear the seven extra-data boxes and then
 * close the dialog, which runs the same save.
 */
using System.Windows.Forms;

namespace Autodesk.Civil.CivilView
{
    public partial class DevOptionsForm : Form
    {
        public DevOptionsForm()
        {
            // InitializeComponent must run first because it creates the checkboxes that the lines
            // below set; before this call those fields are null.
            InitializeComponent();

            // Loading the current global values means reopening the dialog shows what was last
            // saved, not the designer defaults.
            this._chkCommandLineOutput.Checked = AppGlobals.CommandLineOutput;
            this._chkOfferCorridorRebuild.Checked = AppGlobals.OfferCorridorRebuild;
            this._chkDoublePrecision.Checked = AppGlobals.DoublePrecision;
            this._chkExportVesper.Checked = AppGlobals.ExportVesper;
            this._chkPerformSceneShift.Checked = AppGlobals.PerformSceneShift;
            this._chkSelectedCorridorCodeExtraction.Checked = AppGlobals.SelectedCorridorCodeExtraction;
            this._chkIncludeAppliedAssemblyPoints.Checked = AppGlobals.IncludeAppliedAssemblyPoints;
            this._chkIncludeAppliedSubassemblyShapes.Checked = AppGlobals.IncludeAppliedSubassemblyShapes;
            this._chkIncludeAppliedSubassemblyPoints.Checked = AppGlobals.IncludeAppliedSubassemblyPoints;
            this._chkIncludeAlignmentEntityData.Checked = AppGlobals.IncludeAlignmentEntityData;
            this._chkIncludeAlignmentSubEntityData.Checked = AppGlobals.IncludeAlignmentSubEntityData;
            this._chkIncludeProfileEntityData.Checked = AppGlobals.IncludeProfileEntityData;
            this._chkIncludeProfilePVIData.Checked = AppGlobals.IncludeProfilePVIData;
        }

        /// <summary>
        /// The handler ignores DialogResult and CloseReason and never sets e.Cancel, so every close
        /// saves. That covers the OK button (whose DialogResult is Cancel), Escape (CancelButton is
        /// also the OK button), Full and Minimal.
        /// </summary>
        private void DevOptionsFormClosing(object sender, FormClosingEventArgs e)
        {
            AppGlobals.CommandLineOutput = this._chkCommandLineOutput.Checked;
            AppGlobals.OfferCorridorRebuild = this._chkOfferCorridorRebuild.Checked;
            AppGlobals.DoublePrecision = this._chkDoublePrecision.Checked;
            AppGlobals.ExportVesper = this._chkExportVesper.Checked;
            AppGlobals.PerformSceneShift = this._chkPerformSceneShift.Checked;
            AppGlobals.SelectedCorridorCodeExtraction = this._chkSelectedCorridorCodeExtraction.Checked;
            AppGlobals.IncludeAppliedAssemblyPoints = this._chkIncludeAppliedAssemblyPoints.Checked;
            AppGlobals.IncludeAppliedSubassemblyShapes = this._chkIncludeAppliedSubassemblyShapes.Checked;
            AppGlobals.IncludeAppliedSubassemblyPoints = this._chkIncludeAppliedSubassemblyPoints.Checked;
            AppGlobals.IncludeAlignmentEntityData = this._chkIncludeAlignmentEntityData.Checked;
            AppGlobals.IncludeAlignmentSubEntityData = this._chkIncludeAlignmentSubEntityData.Checked;
            AppGlobals.IncludeProfileEntityData = this._chkIncludeProfileEntityData.Checked;
            AppGlobals.IncludeProfilePVIData = this._chkIncludeProfilePVIData.Checked;
        }

        /// <summary>
        /// Sets only the extra-data options, and the general options keep their state. The Cancel
        /// DialogResult is set last, so the dialog closes and saves the choice after the boxes are set.
        /// </summary>
        private void FullClick(object sender, System.EventArgs e)
        {
            this._chkIncludeAppliedAssemblyPoints.Checked = true;
            this._chkIncludeAppliedSubassemblyShapes.Checked = true;
            this._chkIncludeAppliedSubassemblyPoints.Checked = true;
            this._chkIncludeAlignmentEntityData.Checked = true;
            this._chkIncludeAlignmentSubEntityData.Checked = true;
            this._chkIncludeProfileEntityData.Checked = true;
            this._chkIncludeProfilePVIData.Checked = true;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Works like FullClick but clears the same seven extra-data boxes instead. The six general
        /// options keep their state.
        /// </summary>
        private void MinimalClick(object sender, System.EventArgs e)
        {
            this._chkIncludeAppliedAssemblyPoints.Checked = false;
            this._chkIncludeAppliedSubassemblyShapes.Checked = false;
            this._chkIncludeAppliedSubassemblyPoints.Checked = false;
            this._chkIncludeAlignmentEntityData.Checked = false;
            this._chkIncludeAlignmentSubEntityData.Checked = false;
            this._chkIncludeProfileEntityData.Checked = false;
            this._chkIncludeProfilePVIData.Checked = false;
            // When the form is shown with ShowDialog, setting DialogResult closes it, which raises
            // FormClosing and saves the cleared boxes.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
