/*
 * Links the wizard's managed pages to a native helper through public delegate fields that the host
 * assigns. Page and button calls run the delegate directly on the registered form's thread, or
 * post a Module1 *Ex method through that form when called from another thread. A call whose
 * delegate is unset does nothing or returns a default. Static DPIScaling helpers scale design
 * sizes by the screen's pixels per inch, and the remaining methods format a rich text box.
 */
using System.Windows.Forms;
using System.Data;

namespace LicenseWizard
{
    public class LicenseWizardHelperManaged
    {
        public enum PAGES
        {
            BACK,
            CONNECT_OPTION,
            CONNECT_TO_STANDALONE,
            CONNECT_TO_SERVER,
            ACTIVATE,
            ACTIVATE_FAIL,
            MANUAL_INSTALL_OPTIONS,
            INSTALL_STANDALONE_LIC,
            LIC_EXPIRE_WARNING,
            MAINT_EXPIRED,
            FINISH,
            FIX,
            UPDATE,
            SWITCH_STANDALONE_KEY,
            SELECT_PROFILE,
            CONFIGURE_PROFILE
        }

        public enum BUTTONS
        {
            BUTTON2,
            BUTTON3,
            BUTTON4,
            BUTTON5
        }

        /// <summary>
        /// The delegate fields below start as null. Each wrapper method checks its field, so unset
        /// fields make the calls no-ops or return defaults.
        /// </summary>
        public unsafe delegate void Del(RETURN_TYPE type, ATL.MessageHandle* message);
        public delegate PAGES DelGetPage();
        public delegate void DelSetPage(PAGES page);
        public delegate void DelSetPageEx(LicenseWizardHelperManaged licenseWizardHelperManaged, PAGES page);
        public delegate void DelEnableButton(BUTTONS button, bool enable);
        public delegate void DelEnableButtonEx(LicenseWizardHelperManaged licenseWizardHelperManaged, BUTTONS button, bool enable);
        public delegate void DelDefaultButton(BUTTONS button);
        public delegate void DelDefaultButtonEx(LicenseWizardHelperManaged licenseWizardHelperManaged, BUTTONS button);
        /// <summary>
        /// Through ProductTest, this is used by the server dialog to test a host name; it receives
        /// a pointer to a ServerItem.
        /// </summary>
        public unsafe delegate bool DelProductTest(ServerItem* serverItem);

        public Del m_delegate;
        public DelGetPage m_delegateGetPage;
        public DelSetPage m_delegateSetPage;
        public DelEnableButton m_delegateEnableButton;
        public DelDefaultButton m_delegateDefaultButton;
        public DelProductTest m_delegateProductTest;

        private unsafe LicenseWizardHelper* m_pHelper;
        /// <summary>
        /// Must be registered before SetPage, EnableButton or DefaultButton are called with their
        /// delegate set, because they read its InvokeRequired without a null check.
        /// </summary>
        private static Form s_form;

        /// <summary>
        /// The Windows GetDeviceCaps indexes for logical pixels per inch across and down.
        /// </summary>
        private const int LOGPIXELSX = 88;
        private const int LOGPIXELSY = 90;

        public unsafe LicenseWizardHelperManaged()
        {
            m_pHelper = null;
        }

        public unsafe void Init(LicenseWizardHelper* helper)
        {
            m_pHelper = helper;
        }

        public void SetDataSource(System.Windows.Forms.Control control, System.Data.DataTable dt)
        {
            // The type must match exactly, so subclasses of either control are ignored, as is any
            // other control type. A combo box needs "ID" and "Name" columns in the table.
            if (control.GetType() == typeof(ComboBox))
            {
                ComboBox comboBox = (ComboBox)control;
                comboBox.DataSource = dt;
                comboBox.ValueMember = "ID";
                comboBox.DisplayMember = "Name";
            }
            else if (control.GetType() == typeof(DataGridView))
            {
                DataGridView dgv = (DataGridView)control;
                dgv.DataSource = dt;
            }
        }

        public PAGES GetPage()
        {
            // The page reported when no GetPage delegate is set.
            PAGES page = PAGES.CONNECT_OPTION;
            if (m_delegateGetPage != null)
            {
                page = m_delegateGetPage();
            }
            return page;
        }

        public void SetPage(PAGES page)
        {
            if (m_delegateSetPage != null)
            {
                // Off the UI thread the change is only queued, so the page is not yet switched
                // when this method returns.
                if (s_form.InvokeRequired)
                {
                    s_form.BeginInvoke(new DelSetPageEx(Module1.SetPageEx), new object[] { this, page });
                }
                else
                {
                    m_delegateSetPage(page);
                }
            }
        }

        public void EnableButton(BUTTONS button, bool enable)
        {
            if (m_delegateEnableButton != null)
            {
                if (s_form.InvokeRequired)
                {
                    s_form.BeginInvoke(new DelEnableButtonEx(Module1.EnableButtonEx), new object[] { this, button, enable });
                }
                else
                {
                    m_delegateEnableButton(button, enable);
                }
            }
        }

        public void DefaultButton(BUTTONS button)
        {
            if (m_delegateDefaultButton != null)
            {
                if (s_form.InvokeRequired)
                {
                    s_form.BeginInvoke(new DelDefaultButtonEx(Module1.DefaultButtonEx), new object[] { this, button });
                }
                else
                {
                    m_delegateDefaultButton(button);
                }
            }
        }

        /// <summary>
        /// Runs on the calling thread, with no marshalling, and returns false when no delegate is
        /// set.
        /// </summary>
        public unsafe bool ProductTest(ServerItem* serverItem)
        {
            if (m_delegateProductTest != null)
                return m_delegateProductTest(serverItem);
            else
                return false;
        }

        // This routine takes normal resolution coords XY and returns DPI adjusted coords xy
        public static unsafe void DPIScaling(float x1, float y1, float* xOut, float* yOut)
        {
            *xOut = x1;
            *yOut = y1;

            // Asks for the screen's device context; if none is returned, the outputs keep the
            // unscaled input.
            DeviceContext* hdc = Module1.GetDC(null);

            if (hdc != null)
            {
                // Example: at 144 pixels per inch the factor is 144 / 96 = 1.5, so 592x246 becomes
                // 888x369.
                float DPI = 96.0f;
                float deviceDPIX = Module1.GetDeviceCaps(hdc, LOGPIXELSX) / DPI;
                float deviceDPIY = Module1.GetDeviceCaps(hdc, LOGPIXELSY) / DPI;

                *xOut = *xOut * deviceDPIX;
                *yOut = *yOut * deviceDPIY;

                // Released here so that each successful GetDC is paired with a release.
                Module1.ReleaseDC(null, hdc);
            }
        }

        public static unsafe System.Drawing.Size DPIScaling(System.Drawing.Size size)
        {
            float width;
            float height;
            DPIScaling(size.Width, size.Height, &width, &height);
            // The cast truncates: at 1.25, a height of 246 gives 307.5, which becomes 307.
            return new System.Drawing.Size((int)width, (int)height);
        }

        public void ClearText(System.Windows.Forms.RichTextBox richControl)
        {
            richControl.Text = "";
            richControl.Update();
        }

        public void CenterText(System.Windows.Forms.RichTextBox richControl, bool bCentered)
        {
            // SelectionAlignment applies to the current selection or insertion point, so text
            // appended after this call takes the alignment.
            if (bCentered)
                richControl.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            else
                richControl.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
        }

        public void LineColour(System.Windows.Forms.RichTextBox richControl, System.Drawing.Color colour)
        {
            // Like the alignment, the colour applies to the selection or to text inserted after
            // this call.
            richControl.SelectionColor = colour;
        }

        public void RegisterForm(System.Windows.Forms.Form form)
        {
            s_form = form;
        }
    }
}
