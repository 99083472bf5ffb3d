/*
 * Gives .NET-side shapes to native types and connects WinForms and TLS callbacks to native code.
 * Most structs only fix a byte size for native data, and a few pass copy and destroy requests to
 * Module1 functions. The three handle structs keep a GCHandle as a 64-bit integer, and copying one
 * allocates a fresh handle to the same object. DWWinEvents receives WinForms events and forwards
 * them to Module1 with its DynamicWindow pointer and the sender's integer Tag. The remaining
 * classes draw separators, wrap window handles, judge server certificates, report module-load
 * failures and run handlers registered for domain unload or process exit.
 */
using std;
using System;
using System.Collections;
using System.Drawing;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualC;

namespace std
{
	/// <summary>
	/// This struct has no fields, so CopyFrom ignores both pointers and leaves the target as it
	/// was; the same holds for every empty struct in this namespace.
	/// </summary>
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeBufferCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeBufferCore* self, NativeBufferCore* _Right)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeListCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeListCore* self, NativeListCore* _Right)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NamedSubexpressionAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(NamedSubexpressionAllocator* self, NamedSubexpressionAllocator* _Right)
		{
		}
	}
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct NarrowStringAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(NarrowStringAllocator* self, NarrowStringAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct IntValueAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(IntValueAllocator* self, IntValueAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct StackItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(StackItemAllocator* self, StackItemAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct LongAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(LongAllocator* self, LongAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct UIntAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(UIntAllocator* self, UIntAllocator* _Right)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct StringItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(StringItemAllocator* self, StringItemAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct RepeatItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(RepeatItemAllocator* self, RepeatItemAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct TupleItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(TupleItemAllocator* self, TupleItemAllocator* _Right)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct OptionItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(OptionItemAllocator* self, OptionItemAllocator* _Right)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct PairValueAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(PairValueAllocator* self, PairValueAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeSpanCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeSpanCore* self, NativeSpanCore* _Right)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct WideStringValueAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(WideStringValueAllocator* self, WideStringValueAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct MapEntryAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(MapEntryAllocator* self, MapEntryAllocator* _Right)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeAllocCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeAllocCore* self, NativeAllocCore* _Right)
		{
		}
	}
}
/// <summary>
/// StructLayout reserves 96 bytes although only one long is declared, and the Module1 functions
/// below work on the whole block through raw pointers.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct string_NameCompare_Equal
{
	private long data;

	[SpecialName]
	public unsafe static void Assign(string_NameCompare_Equal* self, string_NameCompare_Equal* _Right)
	{
		// Copying is handed to Module1 with both pointers unchanged, and this struct adds no null
		// or self-assignment check of its own.
		Module1.AssignNameCompare(self, _Right);
	}

	[SpecialName]
	public unsafe static void Destroy(string_NameCompare_Equal* self)
	{
		// Destroy forwards the pointer to Module1 only; the struct's bytes stay where they are.
		Module1.DestroyNameCompare(self);
	}
}
/// <summary>
/// This struct has the same pattern as the one above, with an 80-byte block and case-insensitive
/// Module1 routines.
/// </summary>
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
[UnsafeValueType]
[MiscellaneousBits(64)]
internal struct string_CaseInsensitiveCompare_Equal
{
	private long data;

	[SpecialName]
	public unsafe static void Assign(string_CaseInsensitiveCompare_Equal* self, string_CaseInsensitiveCompare_Equal* _Right)
	{
		Module1.AssignCaseInsensitiveCompare(self, _Right);
	}

	[SpecialName]
	public unsafe static void Destroy(string_CaseInsensitiveCompare_Equal* self)
	{
		Module1.DestroyCaseInsensitiveCompare(self);
	}
}
[NativeCppClass]
[MiscellaneousBits(64)]
[UnsafeValueType]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct string_CaseInsensitiveNameCompare_Equal
{
	private long data;

	[SpecialName]
	public unsafe static void Assign(string_CaseInsensitiveNameCompare_Equal* self, string_CaseInsensitiveNameCompare_Equal* _Right)
	{
		Module1.AssignCaseInsensitiveNameCompare(self, _Right);
	}

	[SpecialName]
	public unsafe static void Destroy(string_CaseInsensitiveNameCompare_Equal* self)
	{
		Module1.DestroyCaseInsensitiveNameCompare(self);
	}
}
namespace std
{
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct WideStringAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(WideStringAllocator* self, WideStringAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct VariableAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(VariableAllocator* self, VariableAllocator* _Right)
		{
		}
	}
}
/// <summary>
/// The struct is 8 bytes, and that holds exactly one GCHandle stored as a long, so a managed object
/// can sit inside native memory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct FileStreamHandle
{
	private long handle;

	[SpecialName]
	public unsafe static void AssignHandle(FileStreamHandle* self, FileStreamHandle* _Right)
	{
		// The source's 8 bytes are read back as a GCHandle, and if they are zero the conversion
		// throws InvalidOperationException before anything is written to self.
		GCHandle source = (GCHandle)new IntPtr(*(long*)_Right);
		// A new handle to the same target gives self and _Right separate handles, so each one can
		// later be freed without affecting the other.
		IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
		*(long*)self = copy.ToInt64();
	}

	[SpecialName]
	public unsafe static void ReleaseHandle(FileStreamHandle* self)
	{
		// Freeing is done by Module1, and this method only passes the pointer along.
		Module1.FreeFileStreamHandle(self);
	}
}
/// <summary>
/// Every handler that calls Module1 first checks for a non-null _dynWind and a false
/// _disableEvents, so setting disableEvents lets code change controls without those events reaching
/// native code.
/// </summary>
public class DWWinEvents
{
	private unsafe DynamicWindow* _dynWind;

	private int _controlID;

	private Form _window;

	private Button _defaultButton;

	private bool _disableEvents;

	/// <summary>
	/// This field starts null in the constructor, and its signature matches updateLabelText.
	/// </summary>
	public updateLabelTextDelegate delUpdateLabelText;

	public unsafe DynamicWindow* dynWind
	{
		get
		{
			return _dynWind;
		}
		set
		{
			_dynWind = value;
		}
	}

	public int controlID
	{
		get
		{
			return _controlID;
		}
		set
		{
			_controlID = value;
		}
	}

	public Form window
	{
		get
		{
			return _window;
		}
		set
		{
			_window = value;
		}
	}

	public Button defaultButton
	{
		get
		{
			return _defaultButton;
		}
		set
		{
			_defaultButton = value;
		}
	}

	public bool disableEvents
	{
		get
		{
			return _disableEvents;
		}
		set
		{
			_disableEvents = value;
		}
	}

	public unsafe DWWinEvents()
	{
		_dynWind = null;
		_controlID = 0;
		_window = null;
		_defaultButton = null;
		delUpdateLabelText = null;
		_disableEvents = false;
	}

	public unsafe void windowVisibleChanged(object sender, EventArgs eventArgs)
	{
		// Only the change to visible is forwarded, and hiding the window produces no call.
		if (_dynWind != null && !_disableEvents && ((Control)sender).Visible)
		{
			Module1.WindowShown(_dynWind);
		}
	}

	public unsafe void windowCloseBoxClick(object sender, FormClosingEventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents)
		{
			// If the native side returns false, Cancel becomes true and the form stays open; if
			// events are disabled or there is no window, closing is never blocked here.
			eventArgs.Cancel = !Module1.WindowCloseRequested(_dynWind);
		}
	}

	public unsafe void windowLayout(object sender, LayoutEventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents)
		{
			// The size sent is the form's client area, which leaves out the title bar and borders.
			Size clientSize = ((Form)sender).ClientSize;
			Module1.WindowResized(_dynWind, clientSize.Width, clientSize.Height);
		}
	}

	public unsafe void contextualMenuItemClick(object sender, ToolStripItemClickedEventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents)
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)eventArgs.ClickedItem;
			// Items that open submenus are skipped, so only leaf items reach native code. The
			// clicked item must be a ToolStripMenuItem and the sender a ContextMenuStrip, or the
			// casts throw.
			if (!menuItem.HasDropDownItems)
			{
				Module1.ContextualMenuItemSelected(_dynWind, (ContextMenuStrip)sender, menuItem);
			}
		}
	}

	public unsafe void buttonClick(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			// Tag must hold a boxed int, because any other value makes the unboxing cast throw.
			Module1.ButtonClicked(_dynWind, (int)((Control)sender).Tag);
		}
	}

	public unsafe void hyperlinkClick(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			Module1.HyperlinkClicked(_dynWind, (int)((Control)sender).Tag);
		}
	}

	public unsafe void editEnter(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			Module1.EditEntered(_dynWind, (int)((Control)sender).Tag);
		}
	}

	public unsafe void editMouseUp(object sender, MouseEventArgs eventArgs)
	{
		// Only right-button releases are forwarded, and X and Y are relative to the control, not
		// the screen.
		if (_dynWind != null && !_disableEvents && eventArgs.Button == MouseButtons.Right && sender != null)
		{
			Module1.EditRightClicked(_dynWind, (int)((Control)sender).Tag, eventArgs.X, eventArgs.Y);
		}
	}

	public unsafe void checkBoxClick(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			// The new Checked state is read after the click, so native code receives the state the
			// box now shows.
			Module1.CheckBoxClicked(_dynWind, (int)((Control)sender).Tag, ((CheckBox)sender).Checked);
		}
	}

	public unsafe void radioGroupClick(object sender, EventArgs eventArgs)
	{
		// The Checked test drops the call for the button being unchecked, so each change in a
		// group is forwarded at most once, from the newly selected button.
		if (_dynWind != null && !_disableEvents && sender != null && ((RadioButton)sender).Checked)
		{
			int tag = (int)((Control)sender).Tag;
			// Tag packs two numbers, and for example tag 30002 sends 2 (tag % 10000) as the first
			// value and 3 (tag / 10000) as the second.
			Module1.RadioGroupChanged(_dynWind, tag % 10000, tag / 10000);
		}
	}

	public unsafe void radioButtonClick(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			Module1.RadioButtonClicked(_dynWind, (int)((Control)sender).Tag);
		}
	}

	public void comboBoxEnter(object sender, EventArgs eventArgs)
	{
		if (_window != null)
		{
			// Removing AcceptButton stops Enter, while a combo box has focus, from clicking the
			// form's default button.
			_window.AcceptButton = null;
		}
	}

	public unsafe void comboBoxLeave(object sender, EventArgs eventArgs)
	{
		if (_window != null)
		{
			// The default button comes back whether or not events are disabled, so every enter is
			// matched by a restore.
			_window.AcceptButton = _defaultButton;
		}
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			Module1.ComboBoxLeft(_dynWind, (int)((Control)sender).Tag);
		}
	}

	public unsafe void listBoxChange(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			ListBox listBox = (ListBox)sender;
			// SelectedIndex is -1 when nothing is selected, and in multi-select lists it gives
			// only the lowest selected index, so hasSelection is sent separately.
			bool hasSelection = listBox.SelectedIndices.Count > 0;
			Module1.ListBoxChanged(_dynWind, (int)listBox.Tag, listBox.SelectedIndex, hasSelection);
		}
	}

	public unsafe void listBoxDoubleClick(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			ListBox listBox = (ListBox)sender;
			bool hasSelection = listBox.SelectedIndices.Count > 0;
			Module1.ListBoxDoubleClicked(_dynWind, (int)listBox.Tag, listBox.SelectedIndex, hasSelection);
		}
	}

	public unsafe void updateLabelText(ValueType labelID)
	{
		if (_dynWind != null && !_disableEvents)
		{
			// labelID must be a boxed int for this unboxing cast to work.
			Module1.LabelTextUpdated(_dynWind, (int)labelID);
		}
	}

	/// <summary>
	/// The parameter is a ValueType so that a label id can pass through the delegate as a boxed
	/// value.
	/// </summary>
	public delegate void updateLabelTextDelegate(ValueType labelID);
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct ContextMenuHandle
{
	private long handle;

	[SpecialName]
	public unsafe static void AssignHandle(ContextMenuHandle* self, ContextMenuHandle* _Right)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_Right);
		IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
		*(long*)self = copy.ToInt64();
	}

	[SpecialName]
	public unsafe static void ReleaseHandle(ContextMenuHandle* self)
	{
		Module1.FreeContextMenuHandle(self);
	}
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct MenuItemHandle
{
	private long handle;

	[SpecialName]
	public unsafe static void AssignHandle(MenuItemHandle* self, MenuItemHandle* _Right)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_Right);
		IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
		*(long*)self = copy.ToInt64();
	}

	[SpecialName]
	public unsafe static void ReleaseHandle(MenuItemHandle* self)
	{
		Module1.FreeMenuItemHandle(self);
	}
}
/// <summary>
/// This control draws a 2-pixel 3D line along one edge, or a 3D border around all edges; the Flat
/// style draws nothing beyond the base painting.
/// </summary>
public class MySeparator : Control
{
	private Border3DSide m_shape;

	private MySeparatorStyle m_style;

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		Rectangle bounds = ClientRectangle;
		if (Style != MySeparatorStyle.Flat)
		{
			// Raised uses RaisedInner, and every other non-flat style, such as the default
			// Lowered, uses SunkenOuter.
			Border3DStyle borderStyle = (Style == MySeparatorStyle.Raised) ? Border3DStyle.RaisedInner : Border3DStyle.SunkenOuter;
			switch (Shape)
			{
			case Border3DSide.Left:
				ControlPaint.DrawBorder3D(graphics, bounds.Left, bounds.Top, 2, bounds.Height, borderStyle);
				break;
			case Border3DSide.Top:
				ControlPaint.DrawBorder3D(graphics, bounds.Left, bounds.Top, bounds.Width, 2, borderStyle);
				break;
			case Border3DSide.Right:
				// The line is shifted 2 pixels in from the right edge so it stays inside the
				// client area, so a 100-pixel-wide control draws it from x = 98.
				ControlPaint.DrawBorder3D(graphics, bounds.Right - 2, bounds.Top, 2, bounds.Height, borderStyle);
				break;
			case Border3DSide.Bottom:
				// Like the right edge, the bottom line starts 2 pixels above Bottom, so a
				// 20-pixel-high control draws it at y = 18.
				ControlPaint.DrawBorder3D(graphics, bounds.Left, bounds.Bottom - 2, bounds.Width, 2, borderStyle);
				break;
			case Border3DSide.All:
				ControlPaint.DrawBorder3D(graphics, bounds.Left, bounds.Top, bounds.Width, bounds.Height, borderStyle);
				break;
			}
		}
		base.OnPaint(e);
	}

	public MySeparator()
	{
		// ResizeRedraw repaints the whole control on every resize, so the line follows the new
		// edges, and DoubleBuffer cuts flicker while it does.
		SetStyle(ControlStyles.ResizeRedraw, true);
		SetStyle(ControlStyles.DoubleBuffer, true);
		m_style = DefaultStyle;
		m_shape = DefaultShape;
	}

	public Border3DSide Shape
	{
		get
		{
			return m_shape;
		}
		set
		{
			m_shape = value;
			// Invalidate makes the new shape show at the next paint without the caller having to
			// ask for it.
			Invalidate();
		}
	}

	public MySeparatorStyle Style
	{
		get
		{
			return m_style;
		}
		set
		{
			m_style = value;
			Invalidate();
		}
	}

	private static Border3DSide DefaultShape = Border3DSide.Bottom;

	private static MySeparatorStyle DefaultStyle = MySeparatorStyle.Lowered;
}
/// <summary>
/// This wrapper returns the handle it was given, so a raw window handle can be used wherever
/// IWin32Window is expected.
/// </summary>
public class IWin32WindowWrapper : IWin32Window
{
	private IntPtr _handle;

	public IWin32WindowWrapper(IntPtr newHandle)
	{
		_handle = newHandle;
	}

	public virtual IntPtr Handle
	{
		get
		{
			return _handle;
		}
	}
}
public class WindowsSocketEvents
{
	private unsafe GenericProtocol* genericProtocol;

	private bool verifyPeer;

	public unsafe GenericProtocol* _genProt
	{
		get
		{
			return genericProtocol;
		}
		set
		{
			genericProtocol = value;
		}
	}

	public bool _verifyPeer
	{
		get
		{
			return verifyPeer;
		}
		set
		{
			verifyPeer = value;
		}
	}

	public bool validateTLSCertificate(object sender, X509Certificate certificate, X509Chain certificateChain, SslPolicyErrors policyErrors)
	{
		// With verifyPeer off, name mismatches and chain errors are ignored, but
		// RemoteCertificateNotAvailable is never in the mask and still fails.
		SslPolicyErrors ignoredErrors = verifyPeer ? SslPolicyErrors.None : (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateChainErrors);
		// For example, ChainErrors alone with verifyPeer off gives zero after masking and the
		// certificate is accepted, while with verifyPeer on any error returns false.
		return (policyErrors & ~ignoredErrors) == SslPolicyErrors.None;
	}
}
namespace std
{
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct ImageAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(ImageAllocator* self, ImageAllocator* _Right)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct PluginVariablesPointerAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(PluginVariablesPointerAllocator* self, PluginVariablesPointerAllocator* _Right)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct DebugVariablesPointerAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(DebugVariablesPointerAllocator* self, DebugVariablesPointerAllocator* _Right)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct FileRefAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(FileRefAllocator* self, FileRefAllocator* _Right)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct CameraInfoAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(CameraInfoAllocator* self, CameraInfoAllocator* _Right)
		{
		}
	}
}
namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The inner exception is the failure that stopped the module from loading.
		/// </summary>
		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// The four slots are the exception type, the message, the primary (inner) exception text
		/// and the nested exception text, in that order.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The value is read back under the same "NestedException" key that GetObjectData
			// writes, so the two must change together.
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		public override string ToString()
		{
			object[] formatArguments = new object[4];
			string nestedText = string.Empty;
			// Missing inner or nested exceptions become empty strings, so the format always gets
			// four non-null values.
			string innerText;
			if (InnerException != null)
			{
				innerText = InnerException.ToString();
			}
			else
			{
				innerText = string.Empty;
			}
			if (NestedException != null)
			{
				nestedText = NestedException.ToString();
			}
			formatArguments[0] = GetType();
			formatArguments[1] = Message ?? string.Empty;
			formatArguments[2] = innerText ?? string.Empty;
			formatArguments[3] = nestedText ?? string.Empty;
			return string.Format(formatString, formatArguments);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The nested exception is added after the base data, under the key that the protected
			// constructor reads back.
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}
	}
	/// <summary>
	/// Cleanup handlers are kept on a Stack, so they are enumerated last-added first when the
	/// domain unloads or the process exits.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// lockTaken lets the finally block release the monitor only if Enter actually
				// acquired it.
				Monitor.Enter(@lock, ref lockTaken);
				// Preparing the delegate now means it can later run inside a constrained execution
				// region without needing preparation first.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock object is created before the singleton, because the instance's handlers use
			// it.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = new EventHandler(SingletonDomainUnload);
			// One delegate is subscribed to both events, so registered handlers run on whichever
			// event is raised, and on both if both fire.
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Handlers are enumerated but not popped, so they stay in the stack after running.
				// If one throws, the rest are skipped and the finally still releases the lock.
				foreach (EventHandler current in this)
				{
					current(source, arguments);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}
}
/// <summary>
/// These NativeBlob structs are opaque blocks whose only real meaning is the byte size set in
/// StructLayout; the single long field covers only the first 8 bytes.
/// </summary>
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 118)]
internal struct NativeBlob118
{
	private long data;
}
[MiscellaneousBits(65)]
[UnsafeValueType]
[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 125)]
internal struct NativeBlob125
{
	private long data;
}
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 127)]
internal struct NativeBlob127
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 130)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct NativeBlob130
{
	private long data;
}
[NativeCppClass]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 134)]
[DebugInfoInPDB]
[UnsafeValueType]
internal struct NativeBlob134
{
	private long data;
}
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 135)]
[NativeCppClass]
internal struct NativeBlob135
{
	private long data;
}
/// <summary>
/// This one follows the same pattern with a smaller 28-byte block.
/// </summary>
[MiscellaneousBits(65)]
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 28)]
[DebugInfoInPDB]
internal struct NativeBlob28
{
	private long data;
}
[NativeCppClass]
[UnsafeValueType]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 142)]
internal struct NativeBlob142
{
	private long data;
}
