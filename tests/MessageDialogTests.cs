using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The message dialog: simpleMessageDialog shows its text and its type's buttons and returns the button pressed.
public unsafe class MessageDialogTests
{
  // Shows the dialog and, once it is up, reads what it shows and answers it.
  private static DWModalResult Show(string message, DWMessageDialogType type, Action<Form> answer, out string shown)
  {
    string seen = null;
    // simpleMessageDialog blocks in a modal loop, and a Windows Forms timer ticks on that loop, so
    // it can find the dialog and answer it.
    Timer timer = new Timer { Interval = 50 };
    timer.Tick += (sender, e) =>
    {
      // Polls every 50 ms and simply tries again on the next tick while no form is visible.
      Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible);
      if (dialog == null)
        return;
      // Stopped before answering, so a dialog already closed is never answered twice.
      timer.Stop();
      // Control texts in control order: the message first, then the buttons left to right, e.g.
      // "Delete?|Yes|No".
      seen = string.Join("|", dialog.Controls.Cast<Control>().Select(control => control.Text));
      answer(dialog);
    };
    timer.Start();
    WideString text = default(WideString);
    Module1.SetStringText(&text, message);
    DWModalResult result = Module1.simpleMessageDialog(&text, 200, type);
    timer.Dispose();
    shown = seen;
    return result;
  }

  private static void Press(Form dialog, string button)
  {
    dialog.Controls.OfType<Button>().First(control => control.Text == button).PerformClick();
  }

  [Fact]
  public void ShowsTheTextAndButtonsAndReturnsTheButtonPressed()
  {
    Assert.Equal(DWModalResult.DWMR_No, Show("Save changes?", DWMessageDialogType.DWMDT_YesNoCancel, dialog => Press(dialog, "No"), out string shown));
    Assert.Equal("Save changes?|Yes|No|Cancel", shown);
    Assert.Equal(DWModalResult.DWMR_OK, Show("Go on?", DWMessageDialogType.DWMDT_OKCancel, dialog => Press(dialog, "OK"), out shown));
    Assert.Equal("Go on?|OK|Cancel", shown);
  }

  [Fact]
  public void TheCloseBoxReturnsTheCancelResult()
  {
    // The close box on a Yes/No dialog gives Cancel, which is not one of its buttons.
    Assert.Equal(DWModalResult.DWMR_Cancel, Show("Delete?", DWMessageDialogType.DWMDT_YesNo, dialog => dialog.Close(), out string shown));
    Assert.Equal("Delete?|Yes|No", shown);
    // The only button's result where there is one.
    Assert.Equal(DWModalResult.DWMR_OK, Show("", DWMessageDialogType.DWMDT_OK, dialog => dialog.Close(), out shown));
    Assert.Equal("|OK", shown);
  }
}
