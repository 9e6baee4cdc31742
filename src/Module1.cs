/*
 * Each function makes exactly one call with the arguments it was given, so it can be queued
 * through BeginInvoke and replayed later on the UI thread. Three of them invoke one of the
 * helper's delegate fields. The others change a RichTextBox or an ErrorProvider directly, or pass
 * the call on to LicenseControls.ButtonDisplay. None of them checks its arguments, so a delegate
 * field that was never assigned throws NullReferenceException when the queued call finally runs.
 */
using System.Windows.Forms;

namespace LicenseWizard
{
    /// <summary>
    /// The functions queued with BeginInvoke when a call comes from another thread; each does on
    /// the UI thread what the direct branch beside its call does.
    /// </summary>
    static partial class Module1
    {
        //---------------------------------------------------------------------------------
        public static void SetPageEx(LicenseWizardHelperManaged licenseWizardHelperManaged, LicenseWizardHelperManaged.PAGES page)
        {
            // The delegate field is read when this runs, not when the call was queued, so a
            // reassignment in between takes effect.
            licenseWizardHelperManaged.m_delegateSetPage(page);
        }

        //---------------------------------------------------------------------------------
        public static void EnableButtonEx(LicenseWizardHelperManaged licenseWizardHelperManaged, LicenseWizardHelperManaged.BUTTONS button, bool enable)
        {
            licenseWizardHelperManaged.m_delegateEnableButton(button, enable);
        }

        //---------------------------------------------------------------------------------
        public static void DefaultButtonEx(LicenseWizardHelperManaged licenseWizardHelperManaged, LicenseWizardHelperManaged.BUTTONS button)
        {
            licenseWizardHelperManaged.m_delegateDefaultButton(button);
        }

        //---------------------------------------------------------------------------------
        public static void XRichTextBox(RichTextBox richTextBox, string msgTxt)
        {
            richTextBox.AppendText(msgTxt);
        }

        //---------------------------------------------------------------------------------
        public static void XClearText(RichTextBox richTextBox)
        {
            // Update repaints right away, so the cleared box is shown before any message queued
            // after it runs.
            richTextBox.Text = "";
            richTextBox.Update();
        }

        //---------------------------------------------------------------------------------
        public static void XSetError(ErrorProvider errorProvider, Control control, string value)
        {
            // Passing an empty string clears the error icon for the control.
            errorProvider.SetError(control, value);
        }

        //---------------------------------------------------------------------------------
        public static void XButtonDisplay(LicenseControls licenseControls, Button button, LicenseControls.BUTTON_TYPE type, LicenseControls.DISPLAYMODE displayMode)
        {
            // Any change to how ButtonDisplay treats its type or mode applies to both queued calls
            // and direct calls.
            licenseControls.ButtonDisplay(button, type, displayMode);
        }
    }
}
