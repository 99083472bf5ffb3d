/*
 * Builds a dynamic window for a listener and checks that each kind of control the window adds
 * reports its events to that listener. NewListener fills a vtable of function pointers with
 * recorders that append text to the shared Events list. Each test then compares the joined string
 * from Take against the expected order of calls. Raise calls a control's protected On method by
 * reflection to fire events that have no public trigger. The last test switches off the window's
 * own event object through disableEvents and wires a clsWinEvents to the same controls, so both
 * paths are shown reaching one listener.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// A dynamic window made for a listener, its controls' events reaching the listener
// through DWWinEvents and through clsWinEvents.
public unsafe class DynamicWindowTests
{
  /// <summary>
  /// Every recorder and every test share this list. It is static because the recorders are static
  /// functions reached through raw function pointers, and NewListener clears it so each test starts
  /// empty.
  /// </summary>
  private static readonly List<string> Events = new List<string>();
  /// <summary>
  /// OnClose writes this value back through its pointer, so a test can make the listener refuse to
  /// close.
  /// </summary>
  private static bool AllowClose = true;
  /// <summary>
  /// Resizes are counted apart from Events so the layout pass can be asserted as a number and stays
  /// out of the joined event string.
  /// </summary>
  private static int Resizes;

  private static void OnShown(DWEvents* self) => Events.Add("shown");
  private static void OnClose(DWEvents* self, bool* allowClose) { Events.Add("close"); *allowClose = AllowClose; }
  private static void OnMenu(DWEvents* self, int objectID, WideString* menu, WideString* item) => Events.Add($"menu {objectID} {Module1.GetStringText(menu)} {Module1.GetStringText(item)}");
  private static void OnInt(DWEvents* self, int objectID) => Events.Add("int " + objectID);
  private static void OnIntBool(DWEvents* self, int objectID, bool* value) => Events.Add($"bool {objectID} {*value}");
  private static void OnText(DWEvents* self, int objectID, WideString* text) => Events.Add($"text {objectID} {Module1.GetStringText(text)}");
  private static void OnLabel(DWEvents* self, int objectID) => Events.Add("label " + objectID);
  private static void OnRaise(DWEvents* self, int objectID) => Events.Add("raise " + objectID);
  private static void OnResize(DWEvents* self, int objectID) => Resizes++;
  private static void OnSelect(DWEvents* self, int objectID, int value, bool flag) => Events.Add($"select {objectID} {value} {flag}");
  private static void OnDouble(DWEvents* self, int objectID, int value, bool flag) => Events.Add($"double {objectID} {value} {flag}");

  // A listener that records the events it replaces the default handlers for.
  private static DWEvents* NewListener()
  {
    // Slots not overwritten below keep whatever NewDWEventsVTable put in them.
    void** vtable = Module1.NewDWEventsVTable();
    // Each slot index must match the order in which the window calls the listener, and each cast
    // must match that slot's signature, because a call through a mismatched function pointer is
    // not checked at run time.
    vtable[0] = (delegate*<DWEvents*, void>) &OnShown;
    vtable[1] = (delegate*<DWEvents*, bool*, void>) &OnClose;
    vtable[2] = (delegate*<DWEvents*, int, WideString*, WideString*, void>) &OnMenu;
    vtable[3] = (delegate*<DWEvents*, int, void>) &OnInt;
    vtable[4] = (delegate*<DWEvents*, int, bool*, void>) &OnIntBool;
    vtable[5] = (delegate*<DWEvents*, int, WideString*, void>) &OnText;
    vtable[6] = (delegate*<DWEvents*, int, void>) &OnLabel;
    vtable[8] = (delegate*<DWEvents*, int, void>) &OnRaise;
    vtable[10] = (delegate*<DWEvents*, int, void>) &OnResize;
    vtable[12] = (delegate*<DWEvents*, int, int, bool, void>) &OnSelect;
    vtable[13] = (delegate*<DWEvents*, int, int, bool, void>) &OnDouble;
    // The listener lives in unmanaged memory so the window can hold a plain pointer to it, and
    // only its vtable field is set.
    DWEvents* listener = (DWEvents*) System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(DWEvents));
    listener->vtable = vtable;
    // Clearing here ties the recorded state to the listener just made, and AllowClose goes back to
    // true in case an earlier test left it false.
    Events.Clear();
    AllowClose = true;
    return listener;
  }

  private static void Raise(Control control, string method, EventArgs args)
  {
    // Looks up the non-public instance method by name and by the argument's type, then invokes it,
    // which fires the control's event as if the user had acted.
    control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
  }

  private static string Take()
  {
    // Joins the entries with "; " and then clears the list, so each assertion sees only the events
    // since the last Take.
    string events = string.Join("; ", Events);
    Events.Clear();
    return events;
  }

  [Fact]
  public void EachControlsEventReachesTheListener()
  {
    DynamicWindow* window = Module1.CreateDynamicWindow(NewListener());
    Form form = Module1.GetFormFromHandle(&window->form);
    // The object IDs given here are the numbers the recorders print, so the expected string below
    // can be read against them.
    Button button = (Button) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_Button, 1, "OK");
    LinkLabel link = (LinkLabel) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_Label, 2, "site");
    TextBox edit = (TextBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_EditText, 3, "typed");
    CheckBox checkBox = (CheckBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_CheckBox, 4, "check");
    // Radio-button text split by carriage returns comes back as a GroupBox with one button for
    // each line, here three, while the single-line text on the next line gives a plain
    // RadioButton.
    GroupBox group = (GroupBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_RadioButton, 5, "a\rb\rc");
    RadioButton radio = (RadioButton) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_RadioButton, 6, "one");
    ComboBox popup = (ComboBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_Popup, 7, "x\ry");
    ListBox list = (ListBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_ListBox, 8, "p\rq");
    Label label = (Label) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_StaticText, 9, "static");
    ContextMenuStrip menu = Module1.GetContextMenuFromHandle(&window->contextMenu);
    menu.Text = "Edit";
    ToolStripItem copy = menu.Items.Add("Copy");
    form.Show();
    // Showing the form is the first event the listener receives.
    Assert.Equal("shown", Take());

    button.PerformClick();
    Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
    // Entering the edit box and the right mouse-up together give the "text 3 typed" and "raise 3"
    // entries. The mouse-up also opens the window's context menu, so the item click after it
    // reports "menu 3 Edit Copy".
    Raise(edit, "OnEnter", EventArgs.Empty);
    Raise(edit, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 4, 5, 0));
    Assert.True(menu.Visible);
    Raise(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(copy));
    menu.Close();
    Raise(checkBox, "OnClick", EventArgs.Empty);
    ((RadioButton) group.Controls[2]).Checked = true;
    Raise(radio, "OnClick", EventArgs.Empty);
    // Setting the index reports "select 8 1", and the double click then reports the same index.
    list.SelectedIndex = 1;
    Raise(list, "OnDoubleClick", EventArgs.Empty);
    // Changing the static label's text reports "label 9", the last entry in the expected string.
    label.Text = "changed";
    // Resizes is zeroed just before the layout pass so only that pass is counted, and it resizes
    // once.
    Resizes = 0;
    form.PerformLayout();
    Assert.Equal(1, Resizes);
    Assert.Equal("int 1; int 2; text 3 typed; raise 3; menu 3 Edit Copy; bool 4 True; select 5 2 True; int 6; select 8 1 True; double 8 1 True; label 9", Take());

    // A popup takes Enter from the default button while it has the focus.
    Assert.Same(button, form.AcceptButton);
    // Over the enter and the leave, the popup records just one event, "text 7 x", its first item.
    Raise(popup, "OnEnter", EventArgs.Empty);
    Assert.Null(form.AcceptButton);
    Raise(popup, "OnLeave", EventArgs.Empty);
    Assert.Same(button, form.AcceptButton);
    Assert.Equal("text 7 x", Take());

    // The close box leaves the window open while the listener objects.
    AllowClose = false;
    // Closing asks OnClose, which writes false through its pointer, so the form stays visible.
    form.Close();
    Assert.True(form.Visible);
    // With disableEvents set, the button click that follows records nothing, so Take sees only the
    // close.
    Module1.GetWinEventsFromHandle(&window->events).disableEvents = true;
    button.PerformClick();
    Assert.Equal("close", Take());
    // Destroying the window also disposes its form.
    Module1.DestroyDynamicWindow(window);
    Assert.True(form.IsDisposed);
  }

  [Fact]
  public void ControlsAreFoundByTheirObjectIDAndRadioTagsCarryGroupAndIndex()
  {
    DynamicWindow* window = Module1.CreateDynamicWindow(NewListener());
    Form form = Module1.GetFormFromHandle(&window->form);
    Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_StaticText, 1, "text");
    GroupBox group = (GroupBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_RadioButton, 7, "a\rb");
    // ID 7 finds the group itself, and 10007 finds its button at index 1, so a button's ID is
    // built from the group's ID and its index, as this one case shows.
    Assert.Same(group, Module1.FindControlByObjectId(window, form, 7));
    Assert.Same(group.Controls[1], Module1.FindControlByObjectId(window, form, 10007));
    // An ID that no control has gives null.
    Assert.Null(Module1.FindControlByObjectId(window, form, 3));
    Assert.Equal("text", Module1.FindControlByObjectId(window, form, 1).Text);
    Module1.DestroyDynamicWindow(window);
  }

  [Fact]
  public void ClsWinEventsReachTheSameListener()
  {
    DynamicWindow* window = Module1.CreateDynamicWindow(NewListener());
    Form form = Module1.GetFormFromHandle(&window->form);
    Button button = (Button) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_Button, 1, "OK");
    CheckBox checkBox = (CheckBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_CheckBox, 4, "check");
    ListBox list = (ListBox) Module1.AddDynamicWindowControl(window, DWLOSpaceType.DWLOST_ListBox, 8, "p\rq");
    // The window's own event object is switched off first so each event below is recorded once,
    // through clsWinEvents alone.
    Module1.GetWinEventsFromHandle(&window->events).disableEvents = true;
    clsWinEvents events = new clsWinEvents();
    // The handlers report to the listener of the window held in DynWind.
    events.DynWind = window;
    button.Click += events.ButtonClick;
    checkBox.Click += events.CheckBoxClick;
    list.SelectedIndexChanged += events.ListBoxChange;
    list.DoubleClick += events.ListBoxDoubleClick;
    form.Show();
    // Clearing after Show drops the shown event, so the string below holds only the control
    // events.
    Events.Clear();

    button.PerformClick();
    Raise(checkBox, "OnClick", EventArgs.Empty);
    list.SelectedIndex = 0;
    Raise(list, "OnDoubleClick", EventArgs.Empty);
    Assert.Equal("int 1; bool 4 True; select 8 0 True; double 8 0 True", Take());

    KeyPressEventArgs enter = new KeyPressEventArgs('\r');
    // While Detect_KeyPress_Enter is zero the Enter key press is left unhandled, and setting it to
    // 1 makes the same handler mark it handled.
    events.WindowKeyPress(form, enter);
    Assert.False(enter.Handled);
    window->Detect_KeyPress_Enter = 1;
    events.WindowKeyPress(form, enter);
    Assert.True(enter.Handled);
    Module1.DestroyDynamicWindow(window);
  }
}
