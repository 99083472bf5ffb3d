/*
 * Gives each dynamic window an unmanaged block that holds handles to its form, event object, tool
 * tip and context menu, plus a pointer to its listener. The window's WinForms events become calls
 * through the listener's table of handler pointers. CreateDynamicWindow makes the block,
 * AddDynamicWindowControl adds controls tagged with object IDs, and DestroyDynamicWindow disposes
 * and frees everything. messageDialog uses all three and patches two slots of the default table.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// The dynamic window's functions that DWWinEvents hands its events to, the code that makes a window
// for a listener, and the message dialog built on it.
internal static partial class Module1
{
  // DWEvents' table in slot order: 0 None, 1 Bool, 2 TwoStrings, 3 Int, 4 IntBool, 5 IntString, 6 IntAlt,
  // 7 Key, 8 IntRaise, 9 IntClose, 10 IntResize, 11 KeyAlt, 12 IntIntBool, 13 IntIntBoolAlt, 14 CameraViewChanged.
  internal static unsafe void** NewDWEventsVTable()
  {
    // Each call returns a new unmanaged block that the caller owns and may patch before use, as
    // messageDialog does. Its address stays put, so listeners can point at it.
    void** vtable = (void**) Marshal.AllocHGlobal(15 * sizeof (void*));
    // Every slot is called back through an unchecked cast to the signature it is stored with here,
    // so a slot's signature and index must stay in step.
    vtable[0] = (delegate*<DWEvents*, void>) &Module1.OnEventNone;
    vtable[1] = (delegate*<DWEvents*, bool*, void>) &Module1.OnEventBool;
    vtable[2] = (delegate*<DWEvents*, int, WideString*, WideString*, void>) &Module1.OnEventTwoStrings;
    vtable[3] = (delegate*<DWEvents*, int, void>) &Module1.OnEventInt;
    vtable[4] = (delegate*<DWEvents*, int, bool*, void>) &Module1.OnEventIntBool;
    vtable[5] = (delegate*<DWEvents*, int, WideString*, void>) &Module1.OnEventIntString;
    vtable[6] = (delegate*<DWEvents*, int, void>) &Module1.OnEventIntAlt;
    vtable[7] = (delegate*<DWEvents*, int, char, short, bool*, void>) &Module1.OnEventKey;
    vtable[8] = (delegate*<DWEvents*, int, void>) &Module1.OnEventIntRaise;
    vtable[9] = (delegate*<DWEvents*, int, void>) &Module1.OnEventIntClose;
    vtable[10] = (delegate*<DWEvents*, int, void>) &Module1.OnEventIntResize;
    vtable[11] = (delegate*<DWEvents*, int, char, short, bool*, void>) &Module1.OnEventKeyAlt;
    vtable[12] = (delegate*<DWEvents*, int, int, bool, void>) &Module1.OnEventIntIntBool;
    vtable[13] = (delegate*<DWEvents*, int, int, bool, void>) &Module1.OnEventIntIntBoolAlt;
    vtable[14] = (delegate*<DWEvents*, int, void>) &Module1.OnCameraViewChanged;
    return vtable;
  }

  internal static unsafe void* GetWindowMutex(DynamicWindow* self)
  {
    return self->mutex;
  }

  internal static unsafe void WindowShown(DynamicWindow* self)
  {
    ((delegate*<DWEvents*, void>) self->listener->vtable[0])(self->listener);
  }

  /// <summary>
  /// The bool comes back as one byte. allowClose starts true, so the window closes unless the
  /// listener writes false through the pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool WindowCloseRequested(DynamicWindow* self)
  {
    bool allowClose = true;
    ((delegate*<DWEvents*, bool*, void>) self->listener->vtable[1])(self->listener, &allowClose);
    return allowClose;
  }

  // The window's own object ID is 0.
  internal static unsafe void WindowResized(DynamicWindow* self, int width, int height)
  {
    ((delegate*<DWEvents*, int, void>) self->listener->vtable[10])(self->listener, 0);
  }

  /// <summary>
  /// Both strings live on this frame and are freed right after the call, so a listener that keeps
  /// the text must copy it. The object ID is the Tag that EditRightClicked sets, or 0 when the menu
  /// holds none.
  /// </summary>
  internal static unsafe void ContextualMenuItemSelected(DynamicWindow* self, ContextMenuStrip menu, ToolStripMenuItem menuItem)
  {
    WideString menuText = default (WideString);
    WideString itemText = default (WideString);
    Module1.SetStringText(&menuText, menu.Text);
    Module1.SetStringText(&itemText, menuItem.Text);
    int objectID = menu.Tag is int ? (int) menu.Tag : 0;
    ((delegate*<DWEvents*, int, WideString*, WideString*, void>) self->listener->vtable[2])(self->listener, objectID, &menuText, &itemText);
    Module1.FreeStringText(&menuText);
    Module1.FreeStringText(&itemText);
  }

  /// <summary>
  /// Buttons, hyperlinks and radio buttons all go to slot 3, so the listener tells them apart only
  /// by object ID.
  /// </summary>
  internal static unsafe void ButtonClicked(DynamicWindow* self, int objectID)
  {
    ((delegate*<DWEvents*, int, void>) self->listener->vtable[3])(self->listener, objectID);
  }

  internal static unsafe void HyperlinkClicked(DynamicWindow* self, int objectID)
  {
    ((delegate*<DWEvents*, int, void>) self->listener->vtable[3])(self->listener, objectID);
  }

  internal static unsafe void RadioButtonClicked(DynamicWindow* self, int objectID)
  {
    ((delegate*<DWEvents*, int, void>) self->listener->vtable[3])(self->listener, objectID);
  }

  // Hands the listener the control's text with its object ID.
  internal static unsafe void NotifyControlText(DynamicWindow* self, int objectID)
  {
    // The text is freed once slot 5 returns, so the listener's pointer is valid only during the
    // call.
    WideString text = default (WideString);
    Module1.SetStringText(&text, Module1.FindControlByObjectId(self, Module1.GetFormFromHandle(&self->form), objectID).Text);
    ((delegate*<DWEvents*, int, WideString*, void>) self->listener->vtable[5])(self->listener, objectID, &text);
    Module1.FreeStringText(&text);
  }

  internal static unsafe void EditEntered(DynamicWindow* self, int objectID)
  {
    Module1.NotifyControlText(self, objectID);
  }

  internal static unsafe void ComboBoxLeft(DynamicWindow* self, int objectID)
  {
    Module1.NotifyControlText(self, objectID);
  }

  // The listener may fill the context menu before the window shows it at that point; the menu
  // keeps the object ID for the item's selection.
  internal static unsafe void EditRightClicked(DynamicWindow* self, int objectID, int x, int y)
  {
    ((delegate*<DWEvents*, int, void>) self->listener->vtable[8])(self->listener, objectID);
    // One menu serves the whole window. Each right click overwrites Tag, so a later item selection
    // reports the last control right-clicked.
    ContextMenuStrip menu = Module1.GetContextMenuFromHandle(&self->contextMenu);
    menu.Tag = objectID;
    menu.Show(Module1.FindControlByObjectId(self, Module1.GetFormFromHandle(&self->form), objectID), new Point(x, y));
  }

  /// <summary>
  /// isChecked is a parameter copy, so whatever the listener writes through its pointer does not
  /// change the check box.
  /// </summary>
  internal static unsafe void CheckBoxClicked(DynamicWindow* self, int objectID, [MarshalAs(UnmanagedType.U1)] bool isChecked)
  {
    ((delegate*<DWEvents*, int, bool*, void>) self->listener->vtable[4])(self->listener, objectID, &isChecked);
  }

  /// <summary>
  /// Radio groups and list boxes share slot 12. A group change always reports a selection, with
  /// true as the last argument.
  /// </summary>
  internal static unsafe void RadioGroupChanged(DynamicWindow* self, int groupID, int index)
  {
    ((delegate*<DWEvents*, int, int, bool, void>) self->listener->vtable[12])(self->listener, groupID, index, true);
  }

  internal static unsafe void ListBoxChanged(DynamicWindow* self, int objectID, int selectedIndex, [MarshalAs(UnmanagedType.U1)] bool hasSelection)
  {
    ((delegate*<DWEvents*, int, int, bool, void>) self->listener->vtable[12])(self->listener, objectID, selectedIndex, hasSelection);
  }

  internal static unsafe void ListBoxDoubleClicked(DynamicWindow* self, int objectID, int selectedIndex, [MarshalAs(UnmanagedType.U1)] bool hasSelection)
  {
    ((delegate*<DWEvents*, int, int, bool, void>) self->listener->vtable[13])(self->listener, objectID, selectedIndex, hasSelection);
  }

  internal static unsafe void LabelTextUpdated(DynamicWindow* self, int objectID)
  {
    ((delegate*<DWEvents*, int, void>) self->listener->vtable[6])(self->listener, objectID);
  }

  /// <summary>
  /// The caller owns the returned block until DestroyDynamicWindow. The listener pointer is stored,
  /// not copied, so the listener must stay valid as long as the window exists.
  /// </summary>
  internal static unsafe DynamicWindow* CreateDynamicWindow(DWEvents* listener)
  {
    DynamicWindow* self = (DynamicWindow*) Marshal.AllocHGlobal(sizeof (DynamicWindow));
    *self = default (DynamicWindow);
    self->listener = listener;
    Form window = new Form();
    DWWinEvents events = new DWWinEvents();
    events.dynWind = self;
    events.window = window;
    events.delUpdateLabelText = new DWWinEvents.updateLabelTextDelegate(events.updateLabelText);
    window.VisibleChanged += new EventHandler(events.windowVisibleChanged);
    window.FormClosing += new FormClosingEventHandler(events.windowCloseBoxClick);
    window.Layout += new LayoutEventHandler(events.windowLayout);
    ContextMenuStrip menu = new ContextMenuStrip();
    menu.ItemClicked += new ToolStripItemClickedEventHandler(events.contextualMenuItemClick);
    Module1.SetFormHandle(Module1.AllocateFormHandle(&self->form), window);
    Module1.SetWinEventsHandle(Module1.AllocateWinEventsHandle(&self->events), events);
    Module1.SetToolTipHandle(Module1.AllocateToolTipHandle(&self->toolTip), new ToolTip());
    // The menu's handle is set by hand: the eight bytes at the address AllocateContextMenuHandle
    // returns become a GCHandle, and its Target is then set to the menu.
    GCHandle menuHandle = (GCHandle) new IntPtr(*(long*) Module1.AllocateContextMenuHandle(&self->contextMenu));
    menuHandle.Target = menu;
    return self;
  }

  // Adds the control of a layout object type with its object ID as an int Tag. The items of a
  // popup, a list box or a radio group are the lines of the text; a radio button of several
  // lines is a radio group, whose buttons carry the group's ID + 10000 x their index.
  internal static unsafe Control AddDynamicWindowControl(DynamicWindow* self, DWLOSpaceType type, int objectID, string text)
  {
    DWWinEvents events = Module1.GetWinEventsFromHandle(&self->events);
    // Lines are split on '\r' only, so "A\rB" gives A and B. Empty text still gives one empty
    // line, which the popup's lines[0] relies on.
    string[] lines = text.Split('\r');
    Control control;
    switch (type)
    {
      case DWLOSpaceType.DWLOST_Label:
        control = new LinkLabel();
        ((LinkLabel) control).LinkClicked += new LinkLabelLinkClickedEventHandler(events.hyperlinkClick);
        break;
      case DWLOSpaceType.DWLOST_Button:
        control = new Button();
        control.Click += new EventHandler(events.buttonClick);
        // The first button added becomes the AcceptButton, so Enter clicks it; in messageDialog
        // that is OK or Yes.
        if (events.defaultButton == null)
        {
          events.defaultButton = (Button) control;
          events.window.AcceptButton = (IButtonControl) control;
        }
        break;
      // Only a radio button with more than one line becomes a group box; a single line falls to
      // the next case.
      case DWLOSpaceType.DWLOST_RadioButton when lines.Length > 1:
        control = new GroupBox();
        for (int index = 0; index < lines.Length; ++index)
        {
          RadioButton radioButton = new RadioButton();
          // Each button's Tag packs the group ID and its index: ID 7 at index 2 gives 20007, which
          // RadioGroupClick splits back with % and / 10000. This holds only for IDs from 0 to
          // 9999.
          radioButton.Tag = objectID + 10000 * index;
          radioButton.Text = lines[index];
          radioButton.Location = new Point(8, 16 + 24 * index);
          radioButton.CheckedChanged += new EventHandler(events.radioGroupClick);
          control.Controls.Add(radioButton);
        }
        // Clearing text keeps the box from taking the joined lines as its caption when Text is set
        // below.
        text = string.Empty;
        break;
      case DWLOSpaceType.DWLOST_RadioButton:
        control = new RadioButton();
        control.Click += new EventHandler(events.radioButtonClick);
        break;
      case DWLOSpaceType.DWLOST_StaticText:
        control = new Label();
        break;
      case DWLOSpaceType.DWLOST_CheckBox:
        control = new CheckBox();
        control.Click += new EventHandler(events.checkBoxClick);
        break;
      case DWLOSpaceType.DWLOST_Popup:
        control = new ComboBox();
        ((ComboBox) control).Items.AddRange(lines);
        control.Enter += new EventHandler(events.comboBoxEnter);
        control.Leave += new EventHandler(events.comboBoxLeave);
        // The combo box lists every line and shows the first one as its text.
        text = lines[0];
        break;
      case DWLOSpaceType.DWLOST_EditText:
      case DWLOSpaceType.DWLOST_ScriptingEditText:
        control = new TextBox();
        control.Enter += new EventHandler(events.editEnter);
        control.MouseUp += new MouseEventHandler(events.editMouseUp);
        break;
      case DWLOSpaceType.DWLOST_ListBox:
        control = new ListBox();
        ((ListBox) control).Items.AddRange(lines);
        ((ListBox) control).SelectedIndexChanged += new EventHandler(events.listBoxChange);
        control.DoubleClick += new EventHandler(events.listBoxDoubleClick);
        text = string.Empty;
        break;
      case DWLOSpaceType.DWLOST_Border:
        control = new MySeparator();
        break;
      default:
        control = new Control();
        break;
    }
    // Every control, the group box included, gets its object ID as a boxed int, which the
    // TextChanged handler below unboxes.
    control.Tag = objectID;
    control.Text = text;
    // The handler is added after Text is set, so only later changes to a static text reach the
    // listener.
    if (type == DWLOSpaceType.DWLOST_StaticText)
      control.TextChanged += (sender, e) => events.delUpdateLabelText((int) ((Control) sender).Tag);
    events.window.Controls.Add(control);
    return control;
  }

  internal static unsafe void DestroyDynamicWindow(DynamicWindow* self)
  {
    // The flag goes up before any disposal, so it is already set when disposing the form raises
    // its events.
    Module1.GetWinEventsFromHandle(&self->events).disableEvents = true;
    Module1.GetFormFromHandle(&self->form).Dispose();
    Module1.GetToolTipFromHandle(&self->toolTip).Dispose();
    Module1.GetContextMenuFromHandle(&self->contextMenu).Dispose();
    Module1.ReleaseWindowMutex(self);
    // Handles are freed only after the objects they reach are disposed. The block itself goes
    // last, and the listener stays with its owner.
    Module1.FreeFormHandle(&self->form);
    Module1.FreeWinEventsHandle(&self->events);
    Module1.FreeToolTipHandle(&self->toolTip);
    Module1.FreeContextMenuHandle(&self->contextMenu);
    Marshal.FreeHGlobal((IntPtr) self);
  }

  // The message dialog's listener (MessageDialogEvents): a button's click closes the window with
  // that button's result (its object ID); the close box closes it with the cancel result.
  internal static unsafe void** MessageDialogVTable;

  /// <summary>
  /// The cast works because events is the first field of MessageDialogEvents, so both share one
  /// address. The object ID is the DWModalResult the button was made with, and Close then runs the
  /// close request with the result already set.
  /// </summary>
  internal static unsafe void MessageDialogButtonClicked(DWEvents* self, int objectID)
  {
    MessageDialogEvents* dialog = (MessageDialogEvents*) self;
    dialog->result = (DWModalResult) objectID;
    Module1.GetFormFromHandle(&dialog->window->form).Close();
  }

  /// <summary>
  /// allowClose is left as it came, so this only fills in the result: a close without a button,
  /// such as by the close box, yields cancelResult.
  /// </summary>
  internal static unsafe void MessageDialogCloseRequested(DWEvents* self, bool* allowClose)
  {
    MessageDialogEvents* dialog = (MessageDialogEvents*) self;
    if (dialog->result == DWModalResult.DWMR_None)
      dialog->result = dialog->cancelResult;
  }

  internal static unsafe DWModalResult messageDialog(
    WideString* messageText,
    DWMessageDialogType messageDialogType,
    long p2,
    long p3,
    long p4,
    int maxWidth)
  {
    // The patched table is built on the first call and kept for all later dialogs. Slots other
    // than 1 and 3 keep Module1's defaults.
    if (Module1.MessageDialogVTable == null)
    {
      void** vtable = Module1.NewDWEventsVTable();
      vtable[1] = (delegate*<DWEvents*, bool*, void>) &Module1.MessageDialogCloseRequested;
      vtable[3] = (delegate*<DWEvents*, int, void>) &Module1.MessageDialogButtonClicked;
      Module1.MessageDialogVTable = vtable;
    }
    DWModalResult[] buttons;
    switch (messageDialogType)
    {
      case DWMessageDialogType.DWMDT_OKCancel:
        buttons = new DWModalResult[2] { DWModalResult.DWMR_OK, DWModalResult.DWMR_Cancel };
        break;
      case DWMessageDialogType.DWMDT_YesNo:
        buttons = new DWModalResult[2] { DWModalResult.DWMR_Yes, DWModalResult.DWMR_No };
        break;
      case DWMessageDialogType.DWMDT_YesNoCancel:
        buttons = new DWModalResult[3] { DWModalResult.DWMR_Yes, DWModalResult.DWMR_No, DWModalResult.DWMR_Cancel };
        break;
      default:
        buttons = new DWModalResult[1] { DWModalResult.DWMR_OK };
        break;
    }
    // The listener lives on this frame. Its address is stored in the window, which is destroyed
    // before the method returns.
    MessageDialogEvents listener = default (MessageDialogEvents);
    listener.events.vtable = Module1.MessageDialogVTable;
    // With one button, closing by the box returns that button's result. Otherwise it returns
    // Cancel, even for Yes/No, which shows no Cancel button.
    listener.cancelResult = buttons.Length == 1 ? buttons[0] : DWModalResult.DWMR_Cancel;
    listener.window = Module1.CreateDynamicWindow(&listener.events);
    Form window = Module1.GetFormFromHandle(&listener.window->form);
    window.FormBorderStyle = FormBorderStyle.FixedDialog;
    window.StartPosition = FormStartPosition.CenterScreen;
    int horizontal;
    int vertical;
    Module1.getLayoutObjectSpacing(DWLOSpaceType.DWLOST_StaticText, &horizontal, &vertical);
    Control message = Module1.AddDynamicWindowControl(listener.window, DWLOSpaceType.DWLOST_StaticText, 0, Module1.GetStringText(messageText));
    // Measuring with maxWidth and WordBreak wraps the message at that width and grows its height
    // to fit.
    message.Size = TextRenderer.MeasureText(message.Text, message.Font, new Size(maxWidth, 0), TextFormatFlags.WordBreak);
    message.Location = new Point(horizontal, vertical);
    int width = message.Right + horizontal;
    int top = message.Bottom + vertical;
    Module1.getLayoutObjectSpacing(DWLOSpaceType.DWLOST_Button, &horizontal, &vertical);
    int left = horizontal;
    int bottom = top;
    foreach (DWModalResult result in buttons)
    {
      // Each button's ID is its result value, and its caption is the enum name after its first
      // five characters: DWMR_Cancel shows as Cancel.
      Control button = Module1.AddDynamicWindowControl(listener.window, DWLOSpaceType.DWLOST_Button, (int) result, result.ToString().Substring(5));
      button.Location = new Point(left, top);
      // Buttons run left to right on one row. After the loop, left is the row's right end plus
      // spacing, and bottom is the row's bottom plus spacing.
      left = button.Right + horizontal;
      bottom = button.Bottom + vertical;
    }
    // The client width is the wider of the message and the button row: a message needing 310
    // beside a row ending at 250 gives 310.
    window.ClientSize = new Size(Math.Max(width, left), bottom);
    // ShowDialog blocks until the form closes. The result is then read from the stack listener,
    // after the window's block is freed.
    window.ShowDialog();
    Module1.DestroyDynamicWindow(listener.window);
    return listener.result;
  }
}

[NativeCppClass]
internal struct MessageDialogEvents
{
  /// <summary>
  /// events must stay the first field, since the handlers cast the DWEvents pointer straight to
  /// this struct.
  /// </summary>
  internal DWEvents events;
  internal unsafe DynamicWindow* window;
  internal DWModalResult result;
  internal DWModalResult cancelResult;
}
