/*
 * Routes Windows Forms control events to a DynamicWindow reached through a raw pointer. Every
 * handler checks that pointer first and does nothing while it is null, and most also skip a null
 * sender. Control handlers unbox the sender's Tag as an int identifier and pass it to the matching
 * window method, sometimes with extra data such as click coordinates or the selected list index.
 * DynWind must be assigned before events arrive, and the memory it points to must stay valid while
 * handlers can fire.
 */
using clsDynamicWindow = DynamicWindow;
using System;
using System.Windows.Forms;

public class clsWinEvents
{
    
    // Default Constructor
    public clsWinEvents()
    {
        // Invoking the delegate before it is assigned throws; UpdateLabelText matches its
        // signature and can be its target.
        delUpdateLabelText = null; // To be explicit
    }
    
    //-------------------
    // Public Attributes
    //-------------------
    
    // External Link
    public unsafe clsDynamicWindow* DynWind
    {        
        get
        {
            return _DynWind;
        }
        
        set
        {
            // Only the pointer is stored; assigning null turns every handler into a no-op.
            _DynWind = value;
        }
    }
    
    // Position in dynamic window
    public int ControlID
    {        
        get
        {
            return _ControlID;
        }
        
        set
        {
            _ControlID = value;
        }
    }
    
    //--------------------
    // Public interfaces
    //--------------------
    public unsafe void WindowKeyPress(object i_udtSender, System.Windows.Forms.KeyPressEventArgs i_udtEventArgs)
    {        
        // With no window attached, Handled is left unchanged and the key is processed normally.
        if (_DynWind != null)
        {
            // Handle the event only if the flag is set in the structure
            i_udtEventArgs.Handled = _DynWind->Detect_KeyPress_Enter != 0;
        }
    }
    
        
    public unsafe void WindowLayout(object i_udtSender, System.Windows.Forms.LayoutEventArgs i_udtEventArgs)
    {
        if (_DynWind != null)
        {
            // Resize runs on each Layout event of the control this is wired to.
            _DynWind->Resize();
        }
    }
    
    public unsafe void ContextualMenuItemClick(object i_udtSender, System.Windows.Forms.ToolStripItemClickedEventArgs i_udtEventArgs)
    {
        if (_DynWind != null)
        {
            // The casts require a ContextMenuStrip sender and a ToolStripMenuItem clicked item;
            // any other item type throws InvalidCastException.
            _DynWind->MenuClick((System.Windows.Forms.ContextMenuStrip)i_udtSender, (System.Windows.Forms.ToolStripMenuItem)i_udtEventArgs.ClickedItem);
        }
    }
    
    public unsafe void ButtonClick(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            // Tag must hold a boxed int: a null Tag throws NullReferenceException on unboxing, and
            // any other type throws InvalidCastException.
            _DynWind->ButtonClickEx((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void HyperlinkClick(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            _DynWind->HyperlinkClick((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void EditLeave(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            _DynWind->EditLeaveEx((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void EditMouseClick(object i_udtSender, System.Windows.Forms.MouseEventArgs i_udtEventArgs)
    {
        // Only right-button clicks are forwarded, with X and Y relative to the control rather than
        // the screen.
        if (_DynWind != null && i_udtEventArgs.Button == System.Windows.Forms.MouseButtons.Right && i_udtSender != null)
        {
            _DynWind->MouseRightButtonClicked((int)((System.Windows.Forms.Control)i_udtSender).Tag, i_udtEventArgs.X, i_udtEventArgs.Y);
        }
    }
    
    public unsafe void CheckBoxClick(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            _DynWind->CheckBoxClick((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void RadioGroupClick(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            // A sender that has just become unchecked is ignored, so only the newly checked button
            // is reported.
            if (((System.Windows.Forms.RadioButton)i_udtSender).Checked)
            {
                _DynWind->RadioGroupClick((int)((System.Windows.Forms.Control)i_udtSender).Tag);
            }
        }
    }
    
    public unsafe void RadioButtonClick(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            _DynWind->RadioButtonClick((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void ComboBoxChange(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            _DynWind->ComboSelectIndexChanged((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void ListBoxChange(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        if (_DynWind != null && i_udtSender != null)
        {
            _DynWind->ListSelectIndexChanged((int)((System.Windows.Forms.Control)i_udtSender).Tag);
        }
    }
    
    public unsafe void ListBoxDoubleClick(object i_udtSender, System.EventArgs i_udtEventArgs)
    {
        // SelectedIndex is -1 when nothing is selected and is passed on unchanged.
        if (_DynWind != null && i_udtSender != null)
        {
            // Invokes the DblClick method with the selected index
            _DynWind->ListBoxDblClick((int)((System.Windows.Forms.Control)i_udtSender).Tag, ((System.Windows.Forms.ListBox)i_udtSender).SelectedIndex);
        }
    }
    
    
    //---------------------
    // Delegate to update label text
    //---------------------
    
    public delegate void UpdateLabelTextDelegate(System.ValueType i_intID);
    
    public UpdateLabelTextDelegate delUpdateLabelText;
    
    public unsafe void UpdateLabelText(System.ValueType i_intID)
    {
        
        if (_DynWind != null)
        {
            // Unboxing succeeds only for a boxed Int32; a boxed long 5 throws
            // InvalidCastException.
            _DynWind->LabelPropertiesChanged((System.Int32)i_intID);
        }
    }
    
    
    // ------------------
    // Private data
    // ------------------
    
    private unsafe clsDynamicWindow* _DynWind;
    
    private int _ControlID;
}
