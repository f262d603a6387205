/*
 * Collects a connection string, namespace and table choice, and on Generate asks for an output
 * folder and runs GenerateTemplate. Every input change routes to ValidateEntries, which enables
 * the button only when the fields the chosen mode needs are non-blank.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Sharpener
{
    public partial class SharpenerForm : Form
    {
        public SharpenerForm()
        {
            InitializeComponent();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Cancelling the folder dialog does nothing and leaves the form open.
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var target = folderBrowserDialog1.SelectedPath;
                // Empty pieces and spaces survive the split, e.g. "Users; Orders" gives "Users"
                // and " Orders".
                var tables = this.txtTables.Text.Split(new char[] { ',', ';' });

                // Only the connection string and namespace are trimmed.
                var generateTemplate = new GenerateTemplate(this.txtDatabaseConnectionString.Text.Trim(), this.txtProjectNamespace.Text.Trim(), target);

                if (this.rdoSelect.Checked)
                {
                    generateTemplate.Start(tables, this.chkGenerateSiteMap.Checked);
                }
                else
                {
                    generateTemplate.Start(this.chkGenerateSiteMap.Checked);
                }

                // Generation runs synchronously on the UI thread, so this appears after all files
                // are written; the app then closes.
                MessageBox.Show("Finished Generating your Codes!");
                Application.Exit();
            }

        }

        private void txtDatabaseConnectionString_TextChanged(object sender, EventArgs e)
        {
            this.ValidateEntries();
        }

        private void txtProjectNamespace_TextChanged(object sender, EventArgs e)
        {
            this.ValidateEntries();
        }

        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the list means switching back to selected mode leaves the button disabled
            // until names are typed again.
            this.txtTables.Text = string.Empty;
            this.ValidateEntries();
        }

        private void rdoSelect_CheckedChanged(object sender, EventArgs e)
        {
            this.ValidateEntries();
        }

        private void txtTables_TextChanged(object sender, EventArgs e)
        {
            this.ValidateEntries();
        }

        private void SharpenerForm_Load(object sender, EventArgs e)
        {
            // Also fires rdoSelect_CheckedChanged; the empty table box leaves the button disabled
            // at start.
            this.rdoSelect.Checked = true;
            this.ValidateEntries();
        }

        private void ValidateEntries()
        {
            // Radio buttons in one group box are exclusive, so at most one block applies; with
            // neither checked the button is unchanged.
            if (this.rdoSelect.Checked)
            {
                if (this.txtDatabaseConnectionString.Text.Trim() != string.Empty && this.txtProjectNamespace.Text.Trim() != string.Empty && this.txtTables.Text.Trim() != string.Empty)
                {
                    this.btnGenerate.Enabled = true;
                }
                else
                {
                    this.btnGenerate.Enabled = false;
                }
            }

            if (this.rdoAll.Checked)
            {
                if (this.txtDatabaseConnectionString.Text.Trim() != string.Empty && this.txtProjectNamespace.Text.Trim() != string.Empty)
                {
                    this.btnGenerate.Enabled = true;
                }
                else
                {
                    this.btnGenerate.Enabled = false;
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://projects.example/sharpener");
        }

    }
}
