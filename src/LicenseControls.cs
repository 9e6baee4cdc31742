/*
 * Holds the wizard's named buttons, one rich text box, an error provider and a form reference
 * shared by all instances. Calls to these controls from other threads are posted to the UI thread
 * through BeginInvoke into Module1 helpers. ButtonDisplay records each button's BUTTON_TYPE in its
 * Tag, and DisableButtonsDuringDownload later reads that Tag to decide which buttons to hide. The
 * states it saves are replayed by PostRestoreButtonsAfterDownload. Buttons and the error provider
 * must be registered before the name-based and error calls can work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LicenseWizard
{
    public partial class LicenseControls
    {
        /// <summary>
        /// Each value is stored in a button's Tag as an int, so it survives a round trip through
        /// object.
        /// </summary>
        public enum BUTTON_TYPE
        {
            ACTIVATE,
            BACK,
            CANCEL,
            CLOSE,
            CONFIGURE,
            CONNECT,
            FILE,
            FINISH,
            HELP,
            INSTALL,
            NEW,
            NEXT,
            NOINTERNET,
            OK,
            REFRESH,
            SAVE,
            UPDATE,
            SAVEAS,
            HOME
        }

        /// <summary>
        /// Names map to one button each. RegisterButton throws on a duplicate name, and name
        /// lookups throw for an unknown name.
        /// </summary>
        readonly private Dictionary<string, Button> m_buttonDictionary = new Dictionary<string, Button>();
        /// <summary>
        /// Filled by DisableButtonsDuringDownload and replayed by PostRestoreButtonsAfterDownload.
        /// It is emptied only when the next disable starts, so restoring twice replays the same
        /// states.
        /// </summary>
        readonly private Stack<ButtonInfo> m_buttonInfo         = new Stack<ButtonInfo>();

        RichTextBox                 m_richTextBox        = null;
        
        /// <summary>
        /// Static, so it is shared by every instance and the last RegisterForm call from any of
        /// them wins.
        /// </summary>
        private static Form         s_form               = null;
        
        private ErrorProvider       m_errorProvider      = null;

        //--------------------------------------------------------------------------------
        public delegate void                    RichTextBoxDelegate  (RichTextBox richTextBox, string msgTxt);
        /// <summary>
        /// Off the box's thread, the append is queued and runs later, in the order in which calls
        /// were posted.
        /// </summary>
        public void PostRichTextBox(RichTextBox richTextBox, string msgTxt)
        {
            if (richTextBox.InvokeRequired)
            {
                richTextBox.BeginInvoke(new RichTextBoxDelegate(Module1.XRichTextBox), new object[] { richTextBox, msgTxt });
            }
            else
            {
                richTextBox.AppendText(msgTxt);
            }
        }

        //---------------------------------------------------------------------------------
        public void PostRichTextBox(string msgTxt)
        {
            // Uses the box from RegisterRichTextBox, so that must be called before this overload.
            PostRichTextBox(m_richTextBox, msgTxt);
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Bit flags: ON combines ENABLED and VISIBLE, and NONE both hides and disables.
        /// </summary>
        public enum DISPLAYMODE
        {
            NONE    = 0,
            ENABLED = (1 << 0),
            VISIBLE = (1 << 1),
            ON      = (ENABLED | VISIBLE)
        }

        public void PostButtonDisplay(Button button, BUTTON_TYPE type)
        {
            PostButtonDisplay(button, type, DISPLAYMODE.ON);
        }

        /// <summary>
        /// true maps to ON and false to NONE. States that are enabled but hidden, or visible but
        /// disabled, need the DISPLAYMODE overload.
        /// </summary>
        public void PostButtonDisplay(Button button, BUTTON_TYPE type, bool bOn)
        {
            DISPLAYMODE mode = DISPLAYMODE.NONE;
            if (bOn)
                mode = DISPLAYMODE.ON;
            PostButtonDisplay(button, type, mode);
        }

        public delegate void ButtonDisplayDelegate(LicenseControls licenseControls, Button button, BUTTON_TYPE type, DISPLAYMODE displayMode);

        /// <summary>
        /// Tests the button's own thread rather than the registered form's, so it works before
        /// RegisterForm.
        /// </summary>
        public void PostButtonDisplay(Button button, BUTTON_TYPE type, DISPLAYMODE displayMode)
        {
            if (button.InvokeRequired)
            {
                button.BeginInvoke(new ButtonDisplayDelegate(Module1.XButtonDisplay), new object[] { this, button, type, displayMode });
            }
            else
            {
                ButtonDisplay(button, type, displayMode);
            }
        }

        // Runs on the button's UI thread. The Tag keeps the type as a boxed int, the form in which
        // DisableButtonsDuringDownload reads it back.
        internal void ButtonDisplay(Button button, BUTTON_TYPE type, DISPLAYMODE displayMode)
        {
            button.Tag = (int)type;
            // Each flag is tested on its own; for example ENABLED alone gives an enabled but
            // hidden button.
            button.Enabled = (displayMode & DISPLAYMODE.ENABLED) == DISPLAYMODE.ENABLED;
            button.Visible = (displayMode & DISPLAYMODE.VISIBLE) == DISPLAYMODE.VISIBLE;
        }

        public void PostButtonDisplay(string buttonName, BUTTON_TYPE type, DISPLAYMODE displayMode)
        {
            // Throws KeyNotFoundException when the name was never registered.
            PostButtonDisplay(m_buttonDictionary[buttonName], type, displayMode);
        }

        public void PostButtonDisplay(string buttonName, BUTTON_TYPE type)
        {
            PostButtonDisplay(m_buttonDictionary[buttonName], type, DISPLAYMODE.ON);
        }

        public void RegisterButton(string buttonName, Button button)
        {
            m_buttonDictionary.Add(buttonName, button);
        }

        //--------------------------------------------------------------------------------
        public Button GetButton(string buttonName)
        {
            return m_buttonDictionary[buttonName];
        }
        //--------------------------------------------------------------------------------
        public void RegisterRichTextBox(RichTextBox	richTextBox)
        {
            m_richTextBox = richTextBox;
        }
        //--------------------------------------------------------------------------------
        public RichTextBox GetRichTextBox()
		{
			return m_richTextBox;
		}

        //--------------------------------------------------------------------------------
        public void RegisterForm(Form form)
        {
            s_form = form;
        }

        //--------------------------------------------------------------------------------------------
        public static void BeginInvoke(Delegate delegate1, object[] args)
        {
            // When no form is registered, the delegate is dropped without running.
            if (s_form != null)
            {
                s_form.BeginInvoke(delegate1, args);
            }
        }

        //---------------------------------------------------------------------------------
        public static bool InvokeRequired()
        {
            // Gives false when no form is registered, so callers then run their work directly on
            // the current thread.
            bool bInvoke = false;

            if (s_form != null)
            {
                bInvoke = s_form.InvokeRequired;
            }
            return bInvoke;
        }
        //--------------------------------------------------------------------------------
        public void DisableButtonsDuringDownload()
        {
            // First push all buttons with their enabled & Hide status

            m_buttonInfo.Clear();

            // Example: an enabled, visible Next button is saved as ON and hidden. A button that is
            // visible but disabled is also saved as ON, so restoring enables it. A button both
            // hidden and disabled is neither saved nor changed.
            foreach (var but in m_buttonDictionary)
            {
                ButtonInfo bi = new ButtonInfo();
                bi.name = but.Key;
                // Unboxing needs an int Tag, so every registered button must have gone through
                // ButtonDisplay first or this cast throws.
                bi.type = (BUTTON_TYPE)(int)but.Value.Tag;
                switch (bi.type)
                {
                    // Leave buttons with HELP or CANCEL tag as is
                    case BUTTON_TYPE.HELP:
                    case BUTTON_TYPE.CANCEL:
                        break;
                    default:
                        if (!but.Value.Enabled && !but.Value.Visible)
                            bi.mode = DISPLAYMODE.NONE;
                        else
                            bi.mode = DISPLAYMODE.ON;

                        if (bi.mode != DISPLAYMODE.NONE)
                        {
                            m_buttonInfo.Push(bi);
                            // Goes through PostButtonDisplay, so from a worker thread the hiding
                            // is only queued and takes effect later.
                            PostButtonDisplay(but.Value, bi.type, DISPLAYMODE.NONE);
                        }
                        break;
                }
            }
        }

        public void PostRestoreButtonsAfterDownload()
        {
            // The stack is read from the last pushed entry to the first. Buttons are looked up
            // again by name, so they must still be registered.
            foreach (ButtonInfo bi in m_buttonInfo)
            {
                PostButtonDisplay(bi.name, bi.type, bi.mode);
            }
        }
        //--------------------------------------------------------------------------------
        public void ClearText(RichTextBox richTextBox)
        {
            // Checks the registered form's thread, not the box's; with no form registered the box
            // is cleared directly.
            if (InvokeRequired())
            {
                richTextBox.BeginInvoke(new ClearTextDelegate(Module1.XClearText), new object[] { richTextBox });
            }
            else
            {
                richTextBox.Text = "";
                richTextBox.Update();
            }
        }

        //--------------------------------------------------------------------------------
        public void RegisterErrorProvider(System.ComponentModel.IContainer components)
        {
            // Each call replaces any earlier provider; the new one is added to the given
            // container, which disposes it with that container.
            m_errorProvider = new ErrorProvider(components);
        }

        //--------------------------------------------------------------------------------
        public delegate void SetErrorDelegate(ErrorProvider errorProvider, Control control, string value);
        public void SetError(Control control, string value)
        {
            // Does nothing until RegisterErrorProvider has been called.
            if (m_errorProvider != null)
            {
                if (InvokeRequired())
                {
                    control.BeginInvoke(new SetErrorDelegate(Module1.XSetError), new object[] { m_errorProvider, control, value });
                }
                else
                {
                    m_errorProvider.SetError(control, value);
                }
            }
        }
        //--------------------------------------------------------------------------------


        public class ButtonInfo
        {
            /// <summary>
            /// The registered name, used to find the button again when it is restored.
            /// </summary>
            public string name;
            public BUTTON_TYPE type;
            /// <summary>
            /// Either ON or NONE as set by DisableButtonsDuringDownload; only ON entries are
            /// pushed.
            /// </summary>
            public DISPLAYMODE mode;
        }

        //--------------------------------------------------------------------------------
        public delegate void AppendLineDelegate(RichTextBox richControl, bool bold, bool translate, string text, string arg1, string arg2);

        //--------------------------------------------------------------------------------
        public delegate void ClearTextDelegate(RichTextBox richTextBox);
    }
}
