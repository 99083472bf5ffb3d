using System.Windows.Forms;
using System.Runtime.CompilerServices;

// A TELDARA dynamic window (clsDynamicWindow in the other version): its form, its DWWinEvents, tool
// tip and context menu through GC handles, its mutex, and the listener that its events reach.
[NativeCppClass]
public struct DynamicWindow
{
	/// <summary>
	/// GC handle slots filled by CreateDynamicWindow and freed by DestroyDynamicWindow.
	/// </summary>
	internal FormHandle form;
	internal WinEventsHandle events;
	internal ToolTipHandle toolTip;
	internal ContextMenuHandle contextMenu;
	internal unsafe void* mutex;
	internal unsafe DWEvents* listener;
	// Set while the window takes Enter itself (clsWinEvents.WindowKeyPress).
	public int Detect_KeyPress_Enter;

	// The other version's members, each run by the DynamicWindow function of the same purpose.
	public unsafe void Resize()
	{
		// Module1 receives this struct's address, which must be the one DWWinEvents holds. Call
		// these only on the HGlobal instance from CreateDynamicWindow, never on a copy.
		fixed (DynamicWindow* self = &this)
		{
			Form window = Module1.GetFormFromHandle(&self->form);
			Module1.WindowResized(self, window.ClientSize.Width, window.ClientSize.Height);
		}
	}

	public unsafe void MenuClick(ContextMenuStrip menu, ToolStripMenuItem menuItem)
	{
		fixed (DynamicWindow* self = &this) Module1.ContextualMenuItemSelected(self, menu, menuItem);
	}

	public unsafe void ButtonClickEx(int objectID)
	{
		fixed (DynamicWindow* self = &this) Module1.ButtonClicked(self, objectID);
	}

	public unsafe void HyperlinkClick(int objectID)
	{
		fixed (DynamicWindow* self = &this) Module1.HyperlinkClicked(self, objectID);
	}

	public unsafe void EditLeaveEx(int objectID)
	{
		fixed (DynamicWindow* self = &this) Module1.NotifyControlText(self, objectID);
	}

	public unsafe void MouseRightButtonClicked(int objectID, int x, int y)
	{
		fixed (DynamicWindow* self = &this) Module1.EditRightClicked(self, objectID, x, y);
	}

	public unsafe void CheckBoxClick(int objectID)
	{
		fixed (DynamicWindow* self = &this)
		{
			// The cast throws if the control found for objectID is not a CheckBox.
			CheckBox checkBox = (CheckBox)Module1.FindControlByObjectId(self, Module1.GetFormFromHandle(&self->form), objectID);
			Module1.CheckBoxClicked(self, objectID, checkBox.Checked);
		}
	}

	public unsafe void RadioGroupClick(int tag)
	{
		// Unpacks the tag as radioGroupClick does: 20007 gives group 7, index 2.
		fixed (DynamicWindow* self = &this) Module1.RadioGroupChanged(self, tag % 10000, tag / 10000);
	}

	public unsafe void RadioButtonClick(int objectID)
	{
		fixed (DynamicWindow* self = &this) Module1.RadioButtonClicked(self, objectID);
	}

	public unsafe void ComboSelectIndexChanged(int objectID)
	{
		fixed (DynamicWindow* self = &this)
		{
			ComboBox comboBox = (ComboBox)Module1.FindControlByObjectId(self, Module1.GetFormFromHandle(&self->form), objectID);
			// SelectedIndex is -1 with nothing chosen, so a value of 0 or more stands for a
			// selection.
			Module1.ListBoxChanged(self, objectID, comboBox.SelectedIndex, comboBox.SelectedIndex >= 0);
		}
	}

	public unsafe void ListSelectIndexChanged(int objectID)
	{
		fixed (DynamicWindow* self = &this)
		{
			ListBox listBox = (ListBox)Module1.FindControlByObjectId(self, Module1.GetFormFromHandle(&self->form), objectID);
			Module1.ListBoxChanged(self, objectID, listBox.SelectedIndex, listBox.SelectedIndices.Count > 0);
		}
	}

	public unsafe void ListBoxDblClick(int objectID, int selectedIndex)
	{
		// A negative selectedIndex reports no selection.
		fixed (DynamicWindow* self = &this) Module1.ListBoxDoubleClicked(self, objectID, selectedIndex, selectedIndex >= 0);
	}

	public unsafe void LabelPropertiesChanged(int objectID)
	{
		fixed (DynamicWindow* self = &this) Module1.LabelTextUpdated(self, objectID);
	}
}

// The listener of a dynamic window: a C++ class with virtual handlers. Its table holds the
// OnEvent* functions of Module1 in their order; a listener replaces the slots it wants.
[NativeCppClass]
internal struct DWEvents
{
	/// <summary>
	/// This must stay the first field of any struct that embeds a DWEvents, because handlers cast a
	/// DWEvents* back to that struct (see MessageDialogEvents).
	/// </summary>
	internal unsafe void** vtable;
}
