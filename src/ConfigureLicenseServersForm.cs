/*
 * A dialog for editing a list of license server host names on a working copy of the caller's
 * table. A name can be added only after the Test Server button has checked it through the helper's
 * ProductTest delegate. Typing a different name clears that test result. UpdateButtons recomputes
 * the three button states from the host name text, the test flag and the grid selection. The
 * caller's table is replaced with the working copy only when Close is clicked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
namespace LicenseWizard
{
    public partial class ConfigureLicenseServersForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stored here but not read anywhere in this class.
        /// </summary>
        unsafe LicenseWizardHelper*       m_pHelper;
        LicenseWizardHelperManaged m_pHelperManaged;

        /// <summary>
        /// The working copy that the grid is bound to; created in Init from m_dtParentServers.
        /// </summary>
        DataTable m_dtServers;

        /// <summary>
        /// The caller's table. It is left untouched until buttonClose_Click clears it and merges
        /// m_dtServers into it.
        /// </summary>
        DataTable m_dtParentServers;

        // The currently highlighted server in the server list
        string m_selectedServer;

        /// <summary>
        /// Set by the Load handler. Until then textBoxHostName_TextChanged does nothing, so text
        /// changes during construction neither reset the test flag nor touch the buttons.
        /// </summary>
        bool m_formLoaded;

        // Flags to determine the following:
        // The user pressed the Test Server button and it passed
        bool m_testPassed;

        //---------------------------------------------------------------------------------
        public unsafe ConfigureLicenseServersForm(LicenseWizardHelper* helper, LicenseWizardHelperManaged helperManaged, DataTable dtServers)
        {
            // Only the references are kept here; the copy of the table is made in Init.
            m_pHelper = helper;
            m_pHelperManaged = helperManaged;
            m_dtParentServers = dtServers;
            m_selectedServer = "";
            m_formLoaded = false;
            m_testPassed = false;

            // If any step fails, the partly built form is disposed and the exception is rethrown
            // to the caller.
            try
            {
                InitializeComponent();

                // The design size is scaled by the screen DPI; at 120 DPI the factor is 1.25, so
                // 592x246 becomes 740x307 (307.5 truncated).
                Size = LicenseWizardHelperManaged.DPIScaling(new Size(592, 246));

                Init();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        //---------------------------------------------------------------------------------

        private void Init()
        {
            // A working copy: buttonClose_Click clears the caller's table and merges this one
            // back into it.
            m_dtServers = m_dtParentServers.Copy();
            // Binds the grid to the copy, so adding and removing rows in m_dtServers shows up in
            // the grid directly.
            m_pHelperManaged.SetDataSource(dataGridViewServerList, m_dtServers);
            UpdateButtons();
        }

        //---------------------------------------------------------------------------------

        private void UpdateButtons()
        {
            // A name made only of spaces counts as no name, so neither Test nor Add can be used
            // with it.
            bool hostNameGiven = !String.IsNullOrEmpty(textBoxHostName.Text.Trim());
            buttonTestServer.Enabled = hostNameGiven;
            // Add needs a passed test as well as a name. The test flag belongs to the last tested
            // text, because any change to a non-empty name clears it.
            buttonAddServer.Enabled = hostNameGiven && m_testPassed;
            buttonRemoveServer.Enabled = !String.IsNullOrEmpty(m_selectedServer);
        }

        //---------------------------------------------------------------------------------

        private unsafe void buttonTestServer_Click(object sender, EventArgs e)
        {
            // The name is pinned only for the call, as ServerItem requires.
            fixed (char* hostName = textBoxHostName.Text.Trim())
            {
                // ServerItem holds a raw pointer, so it must not be kept after the fixed block
                // ends.
                ServerItem item;
                item.m_hostName = hostName;
                // Returns false when no ProductTest delegate is set, which leaves Add disabled.
                m_testPassed = m_pHelperManaged.ProductTest(&item);
            }
            UpdateButtons();
        }

        //---------------------------------------------------------------------------------

        private void buttonAddServer_Click(object sender, EventArgs e)
        {
            // Duplicates are not checked, so adding a name already in the list adds a second row
            // with that name.
            string serverName = textBoxHostName.Text.Trim();
            DataRow row = m_dtServers.NewRow();
            row["Name"] = serverName;
            // Adding the row to the bound table makes the grid show it before SelectServerOnGrid
            // searches the grid rows.
            m_dtServers.Rows.Add(row);
            SelectServerOnGrid(serverName);
            // Clearing the text raises TextChanged with an empty name. That leaves m_testPassed as
            // it is, but it disables Add because no name is given.
            textBoxHostName.Text = "";
            UpdateButtons();
        }

        //---------------------------------------------------------------------------------

        private void buttonRemoveServer_Click(object sender, EventArgs e)
        {
            // The loop stops right after Remove, because changing the Rows collection while
            // enumerating it would throw on the next step.
            foreach (DataRow row in m_dtServers.Rows)
            {
                // The comparison is culture-sensitive and case-sensitive, and only the first
                // matching row is removed.
                if (string.Compare(m_selectedServer, row["Name"].ToString()) == 0)
                {
                    // Remove, not Delete: a deleted row would be merged back into the caller's table.
                    m_dtServers.Rows.Remove(row);
                    break;
                }
            }
            // The grid moves its selection while the row is still being removed, so the new
            // selection is read again once the removal is done.
            dataGridViewServerList_SelectionChanged(sender, e);
        }

        //---------------------------------------------------------------------------------

        private void dataGridViewServerList_SelectionChanged(object sender, EventArgs e)
        {
            // Reset first, so that with no selected row the Remove button ends up disabled.
            m_selectedServer = "";
            if (dataGridViewServerList.SelectedRows.Count > 0)
            {
                // Convert.ToString turns a null cell value into an empty string, which also counts
                // as no selection.
                m_selectedServer = Convert.ToString(dataGridViewServerList.SelectedRows[0].Cells["Name"].Value);
            }
            UpdateButtons();
        }

        //---------------------------------------------------------------------------------

        private void dataGridViewServerList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click selects the row; SelectionChanged does the work.
        }

        //---------------------------------------------------------------------------------

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Clearing first makes the caller's table end up with the working copy's rows, so
            // removals carry over as well as additions.
            m_dtParentServers.Clear();
            m_dtParentServers.Merge(m_dtServers, preserveChanges:true);
            Close();
        }

        //---------------------------------------------------------------------------------

        private void ConfigureLicenseServersForm_Load(object sender, EventArgs e)
        {
            // From this point textBoxHostName_TextChanged starts acting on edits.
            m_formLoaded = true;
        }

        //---------------------------------------------------------------------------------

        private void textBoxHostName_TextChanged(object sender, EventArgs e)
        {
            if (m_formLoaded)
            {
                // Clearing the box keeps the flag, but Add stays disabled until text is typed
                // again, and that typed text clears the flag.
                if (!String.IsNullOrEmpty(textBoxHostName.Text.Trim()) )
                {
                    m_testPassed = false;
                }
                UpdateButtons();
            }
        }

        //---------------------------------------------------------------------------------
        private void SelectServerOnGrid(string currentServerName)
        {
            for (int i=0; i < dataGridViewServerList.Rows.Count; i++)
            {
                // Reads each grid row's Name cell and compares it in the same way as
                // buttonRemoveServer_Click.
                string serverName = dataGridViewServerList.Rows[i].Cells["Name"].Value.ToString();
                if (string.Compare(currentServerName, serverName) == 0)
                {
                    // Setting CurrentCell moves the grid's current row, and Selected highlights
                    // the row. Either can raise SelectionChanged, which stores the name in
                    // m_selectedServer.
                    dataGridViewServerList.CurrentCell = dataGridViewServerList.Rows[i].Cells["Name"];
                    dataGridViewServerList.Rows[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the working copy. If the form closes without Close being clicked, this table
        /// holds edits that the caller's table does not.
        /// </summary>
        public DataTable GetDataTable()
        {
            return m_dtServers;
        }
    }
}
