/*
 * Drives the main window's PIN dialogs against a fresh copy of the GSM sample card. ResetGsm
 * starts the window and resets the card, then disposes every box that opened, so each test picks
 * the dialog it opens next. Verify, Request and Change fill a dialog's fields and press its
 * confirm button through LastBox. LastBox lets Window answer the modal message that follows and
 * returns that message's text for the assertions.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// The PIN menu's dialogs, typed into and confirmed through their own buttons.
    /// </summary>
    public class PinJobTests
    {
        static Window ResetGsm()
        {
            Window w = Window.Start("gsm-sim.card");
            w.Click("button_CM_CardReset");
            Window.CloseOpenBoxes();
            return w;
        }

        static string Verify(Window w, string pin)
        {
            // Box returns null unless a visible verify box is already open, so the caller must
            // open one first, from the PIN verify menu item or by a Card Reset.
            PinCodeVerifyAboutBox box = Window.Box<PinCodeVerifyAboutBox>();
            box.textBox_PinCodeString.Text = pin;
            return LastBox(w, () => box.button_RunPinCodeVerifyEvent.PerformClick());
        }

        static string Request(Window w, bool enable, string pin)
        {
            w.Click("pin_request_item");
            PinCodeRequestForm box = Window.Box<PinCodeRequestForm>();
            (enable ? box.radioButton_PinEnable : box.radioButton_PinDisable).Checked = true;
            box.textBox_PinCodeString.Text = pin;
            return LastBox(w, () => box.PINCodeRequestAction.PerformClick());
        }

        static string Change(Window w, string oldPin, string newPin, string repeat)
        {
            w.Click("change_code_item");
            PinCodeChangeForm change = Window.Box<PinCodeChangeForm>();
            change.old_PIN_Text.Text = oldPin;
            change.new_PIN_Text.Text = newPin;
            change.repeat_new_PIN_Text.Text = repeat;
            return LastBox(w, () => change.btnOK.PerformClick());
        }

        static string LastBox(Window w, System.Action action)
        {
            // Counting the kept texts first means only a box opened by this action is returned.
            // With two texts kept and one new box, Count goes from 2 to 3 and entry 2 comes back;
            // with no new box the result is the empty string. If the action opens several boxes,
            // only the last one's text is returned.
            int before = w.ClosedBoxes.Count;
            w.WhileClosingModals(action);
            return w.ClosedBoxes.Count > before ? w.ClosedBoxes[w.ClosedBoxes.Count - 1] : "";
        }

        [Fact]
        public void VerifyRightAndWrong()
        {
            using (Window w = ResetGsm())
            {
                w.Click("pin_verify_item");
                // One wrong try leaves two attempts; the verify box is opened again from the menu
                // before the next try.
                Assert.Contains("Wrong PIN. Attempts left: 2 Remaining", Verify(w, "1111"));
                w.Click("pin_verify_item");
                Assert.Contains("PIN verified.", Verify(w, "1234"));
            }
        }

        [Fact]
        public void DisableThenReadWithoutPinThenEnableAgain()
        {
            using (Window w = ResetGsm())
            {
                // Opened only to see that the request starts enabled, then disposed without
                // confirming.
                w.Click("pin_request_item");
                Assert.True(Window.Box<PinCodeRequestForm>().radioButton_PinEnable.Checked);
                Window.CloseOpenBoxes();

                Assert.Contains("PIN request disabled.", Request(w, false, "1234"));
                Assert.Contains("PIN request is already disabled.", Request(w, false, "1234"));
                w.Click("button_CM_CardReset");
                // With the request disabled, a reset opens no PIN box and the read that follows
                // still fills the grid.
                Assert.Null(Window.Box<PinCodeVerifyAboutBox>());
                w.Click("button_CM_CardRead");
                Assert.Equal("Alice", w.CardGrid.Rows[0].Cells[1].Value);

                Assert.Contains("Wrong PIN. 2 Remaining", Request(w, true, "0000"));
                Assert.Contains("PIN request enabled.", Request(w, true, "1234"));
                w.Click("button_CM_CardReset");
                Assert.NotNull(Window.Box<PinCodeVerifyAboutBox>());
            }
        }

        [Fact]
        public void ChangedPinIsTheOneThatVerifies()
        {
            using (Window w = ResetGsm())
            {
                Assert.Contains("PIN changed.", Change(w, "1234", "4321", "4321"));

                w.Click("button_CM_CardReset");
                // After the change the old PIN is refused, and the card image file holds the new
                // PIN in its CHV1 line.
                Assert.Contains("Wrong PIN", Verify(w, "1234"));
                w.Click("pin_verify_item");
                Assert.Contains("PIN verified.", Verify(w, "4321"));
                Assert.Contains("CHV1 4321 1 3", File.ReadAllText(w.Image));
            }
        }

        [Fact]
        public void MismatchedRepeatAndEmptyPinAreRefused()
        {
            using (Window w = ResetGsm())
            {
                Assert.Contains("The new PIN and its repeat differ.", Change(w, "1234", "4321", "4322"));
                Assert.Contains("CHV1 1234 1 3", File.ReadAllText(w.Image));

                // An empty PIN opens no modal box, so LastBox returns the empty string; the
                // refusal shows only in the status label, in red.
                Assert.Equal("", Request(w, false, ""));
                Assert.StartsWith("PIN input error.", w.Status);
                Assert.Equal(Color.Red, w.Get<Label>("label_AppState").ForeColor);
            }
        }
    }
}
