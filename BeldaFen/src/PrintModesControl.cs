/*
 * Tracks which of three paper types (HPMatte200, HPCover200, HPGlossy220) has unsaved edits
 * whenever one of its five setting combo boxes changes selection: fusing, transfer, duplex
 * transfer, toner or discharge. The fifteen handlers share state only through three per-type
 * boolean flags and the Apply button's Enabled property. Sender and arguments are ignored, so the
 * flags record which paper type changed but not which setting or what value.
 */
using System;
using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using System.Drawing.Imaging;

namespace BeldaFen
{
    public partial class PrintModesControl : System.Windows.Forms.UserControl, IToolBarItems,
    IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
    {

        /// <summary>
        /// Each handler here follows one pattern. It sets the dirty flag of the paper type that
        /// owns the combo box, then enables buttonApply. The flags are never cleared in this file, so
        /// only code outside these handlers can reset them.
        /// </summary>
        private void comboBox_Fusing_HPMatte200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPMatte200Changed = true;
            // Nothing in these handlers disables the button again, so it stays enabled even after
            // a later change back to the earlier value.
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Transfer_HPMatte200_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting the flag when it is already true is harmless, so several edits before an
            // apply leave the same state as one.
            _HPMatte200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_DuplexTransfer_HPMatte200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPMatte200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Toner_HPMatte200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPMatte200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Discharge_HPMatte200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPMatte200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Fusing_HPCover200_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cover handlers set their own flag, so an edit here leaves _HPMatte200Changed as it
            // was.
            _HPCover200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Transfer_HPCover200_SelectedIndexChanged(object sender, EventArgs e)
        {
            // WinForms raises SelectedIndexChanged for SelectedIndex changes made from code as
            // well as by the user, so filling or resetting this box from code also marks
            // HPCover200 dirty.
            _HPCover200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_DuplexTransfer_HPCover200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPCover200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Toner_HPCover200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPCover200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Discharge_HPCover200_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPCover200Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Fusing_HPGlossy220_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A Glossy edit sets only _HPGlossy220Changed, so edits to two paper types leave both
            // of their flags true at once.
            _HPGlossy220Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Transfer_HPGlossy220_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPGlossy220Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_DuplexTransfer_HPGlossy220_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPGlossy220Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Toner_HPGlossy220_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HPGlossy220Changed = true;
            this.buttonApply.Enabled = true;
        }

        private void comboBox_Discharge_HPGlossy220_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the earlier value again still counts as a change, because no old value is
            // compared.
            _HPGlossy220Changed = true;
            this.buttonApply.Enabled = true;
        }
    }
}
