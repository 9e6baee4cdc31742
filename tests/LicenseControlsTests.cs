/*
 * These tests check that every LicenseControls call gives the same result on the UI thread and on
 * another thread. RegisterForm ties LicenseControls' static InvokeRequired and BeginInvoke to that
 * form, so a call from another thread is queued and then run when Ui.FromOtherThread pumps
 * messages. Buttons are registered by name and then given a BUTTON_TYPE, stored in Tag as an int,
 * and a display mode. The download tests check which buttons are switched off and how their
 * earlier state comes back.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using BUTTON_TYPE = LicenseWizard.LicenseControls.BUTTON_TYPE;
using DISPLAYMODE = LicenseWizard.LicenseControls.DISPLAYMODE;

namespace LicenseWizard.Tests
{
    public class LicenseControlsTests
    {
        /// <summary>
        /// The button is placed on the form before it is registered, so showing the form creates
        /// its handle and Visible reports the real state.
        /// </summary>
        static Button AddButton(Form form, LicenseControls controls, string name)
        {
            Button button = new Button();
            form.Controls.Add(button);
            controls.RegisterButton(name, button);
            return button;
        }

        [Fact]
        public void PostRichTextBoxAndClearTextFromTheUiThreadAndFromAnother()
        {
            LicenseControls controls = new LicenseControls();
            using (Form form = new Form())
            {
                RichTextBox registered = new RichTextBox();
                RichTextBox given = new RichTextBox();
                form.Controls.Add(registered);
                form.Controls.Add(given);
                form.Show();
                controls.RegisterForm(form);
                controls.RegisterRichTextBox(registered);

                // Called on the UI thread, the text is appended at once, so each assertion can
                // follow its call directly.
                controls.PostRichTextBox("one ");
                controls.PostRichTextBox(given, "given");
                Assert.Equal("one ", registered.Text);
                Assert.Equal("given", given.Text);

                // From another thread the append is queued; registered.Text only reads "one two"
                // after the message pump has run it.
                Ui.FromOtherThread(() => controls.PostRichTextBox("two"), () => registered.Text == "one two");
                // ClearText on the UI thread takes effect at once, with no pumping.
                controls.ClearText(given);
                Assert.Equal("", given.Text);
                Ui.FromOtherThread(() => controls.ClearText(registered), () => registered.Text == "");
            }
        }

        [Fact]
        public void InvokeRequiredAndBeginInvokeFollowTheRegisteredForm()
        {
            LicenseControls controls = new LicenseControls();
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            int ranOn = 0;
            bool requiredElsewhere = false;
            using (Form form = new Form())
            {
                form.Show();
                controls.RegisterForm(form);
                // After RegisterForm, the thread that created the form needs no invoke.
                Assert.False(LicenseControls.InvokeRequired());
                Ui.FromOtherThread(() =>
                {
                    requiredElsewhere = LicenseControls.InvokeRequired();
                    // BeginInvoke takes the delegate and its argument array; null means the
                    // delegate takes no arguments.
                    LicenseControls.BeginInvoke(new Action(() => ranOn = Thread.CurrentThread.ManagedThreadId), null);
                }, () => ranOn != 0);
                Assert.True(requiredElsewhere);
                // The queued action ran on the form's thread, not on the worker that queued it.
                Assert.Equal(uiThread, ranOn);
            }
        }

        [Fact]
        public void PostButtonDisplayInItsFiveForms()
        {
            LicenseControls controls = new LicenseControls();
            using (Form form = new Form())
            {
                Button next = AddButton(form, controls, "next");
                form.Show();
                Assert.Same(next, controls.GetButton("next"));

                controls.PostButtonDisplay(next, BUTTON_TYPE.NEXT, DISPLAYMODE.VISIBLE);
                // Tag stores the button type as a boxed int, so it is compared with an int cast
                // and not with the enum.
                Assert.Equal((int)BUTTON_TYPE.NEXT, next.Tag);
                Assert.True(next.Visible);
                // VISIBLE shows the button but leaves it disabled.
                Assert.False(next.Enabled);

                // With no mode given, the button is both shown and enabled.
                controls.PostButtonDisplay(next, BUTTON_TYPE.BACK);
                Assert.Equal((int)BUTTON_TYPE.BACK, next.Tag);
                Assert.True(next.Visible && next.Enabled);

                // The bool overload sets visibility and enablement together: false hides the
                // button and disables it.
                controls.PostButtonDisplay(next, BUTTON_TYPE.BACK, false);
                Assert.False(next.Visible || next.Enabled);
                controls.PostButtonDisplay(next, BUTTON_TYPE.BACK, true);
                Assert.True(next.Visible && next.Enabled);

                // The string overload finds the button by its registered name. ENABLED enables the
                // button but leaves it hidden.
                controls.PostButtonDisplay("next", BUTTON_TYPE.FINISH, DISPLAYMODE.ENABLED);
                Assert.False(next.Visible);
                Assert.True(next.Enabled);
                controls.PostButtonDisplay("next", BUTTON_TYPE.FINISH);
                Assert.True(next.Visible && next.Enabled);

                // NONE hides and disables the button; here it is queued from another thread, and
                // the assertions run once the button is hidden.
                Ui.FromOtherThread(() => controls.PostButtonDisplay(next, BUTTON_TYPE.OK, DISPLAYMODE.NONE), () => !next.Visible);
                Assert.Equal((int)BUTTON_TYPE.OK, next.Tag);
                Assert.False(next.Enabled);
            }
        }

        [Fact]
        public void ButtonsAreSwitchedOffDuringADownloadAndBackOnAfterItButHelpCancelAndOffButtons()
        {
            LicenseControls controls = new LicenseControls();
            using (Form form = new Form())
            {
                Button next = AddButton(form, controls, "next");
                Button greyed = AddButton(form, controls, "greyed");
                Button off = AddButton(form, controls, "off");
                Button help = AddButton(form, controls, "help");
                Button cancel = AddButton(form, controls, "cancel");
                form.Show();
                controls.PostButtonDisplay(next, BUTTON_TYPE.NEXT);
                controls.PostButtonDisplay(greyed, BUTTON_TYPE.BACK, DISPLAYMODE.VISIBLE);
                controls.PostButtonDisplay(off, BUTTON_TYPE.FINISH, DISPLAYMODE.NONE);
                controls.PostButtonDisplay(help, BUTTON_TYPE.HELP);
                controls.PostButtonDisplay(cancel, BUTTON_TYPE.CANCEL);

                // The buttons switched off here are next, greyed and off, including off, which was
                // already off; the help and cancel buttons are left as they were.
                controls.DisableButtonsDuringDownload();
                foreach (Button button in new[] { next, greyed, off })
                {
                    Assert.False(button.Visible || button.Enabled);
                }
                Assert.True(help.Visible && help.Enabled && cancel.Visible && cancel.Enabled);

                controls.PostRestoreButtonsAfterDownload();
                // A visible but greyed button was saved as on, so it comes back enabled.
                Assert.True(next.Visible && next.Enabled && greyed.Visible && greyed.Enabled);
                // A button that was hidden and disabled before the download stays that way after
                // it.
                Assert.False(off.Visible || off.Enabled);
                // Restoring the buttons leaves each Tag as it was.
                Assert.Equal((int)BUTTON_TYPE.BACK, greyed.Tag);
            }
        }

        [Fact]
        public void SetErrorDoesNothingBeforeRegisterErrorProviderAndShowsTheTextAfter()
        {
            LicenseControls controls = new LicenseControls();
            Container components = new Container();
            using (Form form = new Form())
            {
                TextBox hostName = new TextBox();
                form.Controls.Add(hostName);
                form.Show();
                controls.RegisterForm(form);

                // Before RegisterErrorProvider there is no provider, so this call has no visible
                // effect and throws nothing.
                controls.SetError(hostName, "unused");
                controls.RegisterErrorProvider(components);
                // RegisterErrorProvider adds its ErrorProvider to the given container, which is
                // why it is found at index 0 there.
                ErrorProvider provider = (ErrorProvider)components.Components[0];
                // GetError returns an empty string for a control with no error set.
                Assert.Equal("", provider.GetError(hostName));

                controls.SetError(hostName, "No such server");
                Assert.Equal("No such server", provider.GetError(hostName));
                Ui.FromOtherThread(() => controls.SetError(hostName, "Try again"), () => provider.GetError(hostName) == "Try again");
            }
            // The container outlives the form, and disposing it disposes the provider it holds.
            components.Dispose();
        }
    }
}
