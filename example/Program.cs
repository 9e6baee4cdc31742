using System;
using System.Data;
using LicenseWizard;

namespace LicenseWizardExample
{
    // Plays the native wizard's part: hands the dialog a table of servers and prints what is left.
    static class Program
    {
        //---------------------------------------------------------------------------------
        static unsafe void Main(string[] args)
        {
            DataTable dtServers = new DataTable("Servers");
            dtServers.Columns.Add("Name", typeof(string));
            foreach (string hostName in args)
            {
                dtServers.Rows.Add(hostName);
            }

            // No licence server here: m_delegateProductTest stays unassigned, so Test Server fails.
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            using (ConfigureLicenseServersForm form = new ConfigureLicenseServersForm(null, helper, dtServers))
            {
                form.ShowDialog();
            }

            foreach (DataRow row in dtServers.Rows)
            {
                Console.WriteLine(row["Name"]);
            }
        }
    }
}
