/*
 * These tests call LicenseWizardHelperManaged with and without its delegate fields set. They check
 * that page and button calls reach those delegates on the registered form's thread. They also
 * check that ProductTest passes the ServerItem on to its callback, that sizes are scaled by the
 * screen DPI, and that data binding and rich-text formatting land on the given controls. Calls
 * from another thread rely on Ui.FromOtherThread to pump the queued work.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using PAGES = LicenseWizard.LicenseWizardHelperManaged.PAGES;
using BUTTONS = LicenseWizard.LicenseWizardHelperManaged.BUTTONS;

namespace LicenseWizard.Tests
{
    public class LicenseWizardHelperManagedTests
    {
        [Fact]
        public void GetPageAnswersConnectOptionWithoutCallbackElseTheCallbacksPage()
        {
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            // With no GetPage callback, GetPage falls back to CONNECT_OPTION.
            Assert.Equal(PAGES.CONNECT_OPTION, helper.GetPage());
            helper.m_delegateGetPage = () => PAGES.FINISH;
            Assert.Equal(PAGES.FINISH, helper.GetPage());
        }

        [Fact]
        public void SetPageEnableAndDefaultButtonReachTheCallbacksOnTheFormsThread()
        {
            List<string> calls = new List<string>();
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            // The recorded entry adds whether the callback ran on the UI thread; "True" is
            // expected on both paths.
            helper.m_delegateSetPage = page => calls.Add(page + " " + (Thread.CurrentThread.ManagedThreadId == uiThread));
            helper.m_delegateEnableButton = (button, enable) => calls.Add(button + " " + enable);
            helper.m_delegateDefaultButton = button => calls.Add("default " + button);
            using (Form form = new Form())
            {
                form.Show();
                helper.RegisterForm(form);

                helper.SetPage(PAGES.ACTIVATE);
                helper.EnableButton(BUTTONS.BUTTON2, true);
                helper.DefaultButton(BUTTONS.BUTTON3);
                // On the UI thread the callbacks run at once, in call order.
                Assert.Equal(new[] { "ACTIVATE True", "BUTTON2 True", "default BUTTON3" }, calls);

                calls.Clear();
                // From another thread, each call is queued with BeginInvoke and runs later on the
                // form's thread, still in call order.
                Ui.FromOtherThread(() =>
                {
                    helper.SetPage(PAGES.FIX);
                    helper.EnableButton(BUTTONS.BUTTON4, false);
                    helper.DefaultButton(BUTTONS.BUTTON5);
                }, () => calls.Count == 3);
                Assert.Equal(new[] { "FIX True", "BUTTON4 False", "default BUTTON5" }, calls);
            }
        }

        [Fact]
        public unsafe void ProductTestHandsTheServerToTheCallbackAndFailsWithoutOne()
        {
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            // Pinning the string gives a stable, null-terminated pointer, which new string(char*)
            // reads up to the terminator.
            fixed (char* hostName = "lic1.example.test")
            {
                ServerItem item;
                item.m_hostName = hostName;
                // With no ProductTest callback set, ProductTest returns false.
                Assert.False(helper.ProductTest(&item));

                string seen = null;
                helper.m_delegateProductTest = server => { seen = new string(server->m_hostName); return true; };
                Assert.True(helper.ProductTest(&item));
                Assert.Equal("lic1.example.test", seen);
            }
        }

        [Fact]
        public unsafe void DPIScalingFollowsTheScreensDpi()
        {
            float scaleX;
            float scaleY;
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                // The DPI is truncated to an int before dividing by 96, as GetDC does. At 144 DPI
                // the scale is 1.5, so 100 by 40 becomes 150 by 60, and 592 by 246 becomes 888 by
                // 369.
                scaleX = (int)graphics.DpiX / 96.0f;
                scaleY = (int)graphics.DpiY / 96.0f;
            }
            float x;
            float y;
            LicenseWizardHelperManaged.DPIScaling(100, 40, &x, &y);
            Assert.Equal(100 * scaleX, x);
            Assert.Equal(40 * scaleY, y);
            // The Size overload scales each side and truncates it back to an int.
            Assert.Equal(new Size((int)(592 * scaleX), (int)(246 * scaleY)), LicenseWizardHelperManaged.DPIScaling(new Size(592, 246)));
        }

        [Fact]
        public void SetDataSourceBindsAComboBoxByIdAndNameAndAGridToTheTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(7, "lic1.example.test");
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            ComboBox comboBox = new ComboBox();
            DataGridView grid = new DataGridView();

            helper.SetDataSource(comboBox, table);
            helper.SetDataSource(grid, table);

            Assert.Same(table, comboBox.DataSource);
            // A combo box is bound with ID as its value and Name as the text it shows; the grid is
            // only given the table.
            Assert.Equal("ID", comboBox.ValueMember);
            Assert.Equal("Name", comboBox.DisplayMember);
            Assert.Same(table, grid.DataSource);
        }

        [Fact]
        public void ClearCenterAndColourTheRichText()
        {
            LicenseWizardHelperManaged helper = new LicenseWizardHelperManaged();
            using (Form form = new Form())
            {
                RichTextBox box = new RichTextBox();
                form.Controls.Add(box);
                form.Show();
                box.Text = "old";

                helper.ClearText(box);
                helper.CenterText(box, true);
                helper.LineColour(box, Color.Red);
                Assert.Equal("", box.Text);
                Assert.Equal(HorizontalAlignment.Center, box.SelectionAlignment);
                // The colours are compared through ToArgb, because Color equality also compares
                // the colour's name, and a colour read back from the box may not be the named
                // Color.Red.
                Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());

                helper.CenterText(box, false);
                // Passing false sets the selection's alignment back to Left.
                Assert.Equal(HorizontalAlignment.Left, box.SelectionAlignment);
            }
        }
    }
}
