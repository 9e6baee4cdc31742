/*
 * These tests drive the server dialog through its own controls, found by name, while the form is
 * shown modelessly on the test thread. Each test builds the caller's table with Servers, then
 * opens the form through Open, which can install a product-test callback that accepts a single
 * exact host name. The checks cover three things: the Test and Add buttons follow the host-name
 * text and the test result; the caller's table stays unchanged until Close is clicked; and on
 * Close the caller's table receives the additions and removals.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LicenseWizard.Tests
{
    public class ConfigureLicenseServersFormTests
    {
        static DataTable Servers(params string[] hostNames)
        {
            DataTable table = new DataTable("Servers");
            table.Columns.Add("Name", typeof(string));
            foreach (string hostName in hostNames)
            {
                table.Rows.Add(hostName);
            }
            // AcceptChanges marks every row Unchanged, the same as rows the caller loaded before
            // opening the dialog.
            table.AcceptChanges();
            return table;
        }

        static string[] Names(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => (string)row["Name"]).ToArray();
        }

        static unsafe ConfigureLicenseServersForm Open(DataTable table, string acceptedHost)
        {
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            if (acceptedHost != null)
            {
                // The callback turns the null-terminated host name into a string and compares it
                // exactly. A padded name such as " lic3.example.test " can pass only if the form
                // trims the text before the test.
                helper.m_delegateProductTest = item => new string(item->m_hostName) == acceptedHost;
            }
            ConfigureLicenseServersForm form = new ConfigureLicenseServersForm(null, helper, table);
            // Show returns at once, unlike ShowDialog, so the test can keep driving the form on
            // this thread.
            form.Show();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The lookup searches only the form's direct children by Name. The cast throws if the
            // control found is of another type.
            return (T)form.Controls[name];
        }

        [Fact]
        public void OpensListingTheCallersServersAtTheScaledSize()
        {
            using (ConfigureLicenseServersForm form = Open(Servers("lic1.example.test", "lic2.example.test"), null))
            {
                DataGridView grid = Find<DataGridView>(form, "dataGridViewServerList");
                Assert.Equal(new[] { "lic1.example.test", "lic2.example.test" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["Name"].Value).ToArray());
                // The expected size is 592 by 246 scaled to the screen DPI.
                Assert.Equal(LicenseWizardHelperManaged.DPIScaling(new System.Drawing.Size(592, 246)), form.Size);
                Assert.Equal(new[] { "lic1.example.test", "lic2.example.test" }, Names(form.GetDataTable()));
            }
        }

        [Fact]
        public void AddServerIsEnabledOnlyForTheHostThatPassedItsTest()
        {
            using (ConfigureLicenseServersForm form = Open(Servers(), "lic3.example.test"))
            {
                TextBox hostName = Find<TextBox>(form, "textBoxHostName");
                Button test = Find<Button>(form, "buttonTestServer");
                Button add = Find<Button>(form, "buttonAddServer");

                // Text made only of spaces counts as empty, so Test stays disabled.
                hostName.Text = "   ";
                Assert.False(test.Enabled);

                hostName.Text = "lic9.example.test";
                test.PerformClick();
                // A host the callback rejects leaves Add disabled.
                Assert.False(add.Enabled);

                hostName.Text = " lic3.example.test ";
                test.PerformClick();
                Assert.True(add.Enabled);

                // Any edit after a passing test disables Add again, although Test is re-enabled
                // for the new text.
                hostName.Text = "lic3.example.tes";
                Assert.True(test.Enabled);
                Assert.False(add.Enabled);
            }
        }

        [Fact]
        public void WithoutACallbackTheTestFailsAndAddServerStaysDisabled()
        {
            using (ConfigureLicenseServersForm form = Open(Servers(), null))
            {
                Find<TextBox>(form, "textBoxHostName").Text = "lic1.example.test";
                Find<Button>(form, "buttonTestServer").PerformClick();
                // With no callback, ProductTest returns false, so the form behaves as if the host
                // was rejected.
                Assert.False(Find<Button>(form, "buttonAddServer").Enabled);
            }
        }

        [Fact]
        public void AddServerThenCloseHandsTheNewServerToTheCaller()
        {
            DataTable table = Servers("lic1.example.test");
            using (ConfigureLicenseServersForm form = Open(table, "lic3.example.test"))
            {
                TextBox hostName = Find<TextBox>(form, "textBoxHostName");
                hostName.Text = "lic3.example.test";
                Find<Button>(form, "buttonTestServer").PerformClick();
                Find<Button>(form, "buttonAddServer").PerformClick();
                // A successful Add clears the text box and disables Add until another test passes.
                Assert.Equal("", hostName.Text);
                Assert.False(Find<Button>(form, "buttonAddServer").Enabled);
                // The new server is not in the caller's table yet; the caller's table only changes
                // on Close.
                Assert.Single(table.Rows);

                Find<Button>(form, "buttonClose").PerformClick();
            }
            Assert.Equal(new[] { "lic1.example.test", "lic3.example.test" }, Names(table));
        }

        [Fact]
        public void RemoveServerThenCloseTakesItFromTheCaller()
        {
            DataTable table = Servers("lic1.example.test", "lic2.example.test");
            using (ConfigureLicenseServersForm form = Open(table, null))
            {
                DataGridView grid = Find<DataGridView>(form, "dataGridViewServerList");
                Button remove = Find<Button>(form, "buttonRemoveServer");
                // Setting CurrentCell selects the first row, and that is the row Remove deletes.
                grid.CurrentCell = grid.Rows[0].Cells["Name"];

                remove.PerformClick();
                Assert.Equal(new[] { "lic2.example.test" }, Names(form.GetDataTable()));
                // The server left is selected in its place and can be removed in turn.
                Assert.True(remove.Enabled);
                remove.PerformClick();
                // Once the last row is gone, Remove is disabled.
                Assert.False(remove.Enabled);

                Find<Button>(form, "buttonClose").PerformClick();
            }
            // Clicking Close left no rows in the caller's table, not even rows marked Deleted.
            Assert.Empty(table.Rows);
        }
    }
}
