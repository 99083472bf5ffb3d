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
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeBufferCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeBufferCore* A_0, NativeBufferCore* A_1)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeListCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeListCore* A_0, NativeListCore* A_1)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NamedSubexpressionAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(NamedSubexpressionAllocator* A_0, NamedSubexpressionAllocator* A_1)
		{
		}
	}
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct NarrowStringAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(NarrowStringAllocator* A_0, NarrowStringAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct IntValueAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(IntValueAllocator* A_0, IntValueAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct StackItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(StackItemAllocator* A_0, StackItemAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct LongAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(LongAllocator* A_0, LongAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct UIntAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(UIntAllocator* A_0, UIntAllocator* A_1)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct StringItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(StringItemAllocator* A_0, StringItemAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct RepeatItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(RepeatItemAllocator* A_0, RepeatItemAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct TupleItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(TupleItemAllocator* A_0, TupleItemAllocator* A_1)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct OptionItemAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(OptionItemAllocator* A_0, OptionItemAllocator* A_1)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct PairValueAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(PairValueAllocator* A_0, PairValueAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeSpanCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeSpanCore* A_0, NativeSpanCore* A_1)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct WideStringValueAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(WideStringValueAllocator* A_0, WideStringValueAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct MapEntryAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(MapEntryAllocator* A_0, MapEntryAllocator* A_1)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeAllocCore
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeAllocCore* A_0, NativeAllocCore* A_1)
		{
		}
	}
}
[NativeCppClass]
[UnsafeValueType]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct string_NameCompare_Equal
{
	private long data;

	[SpecialName]
	public unsafe static void Assign(string_NameCompare_Equal* A_0, string_NameCompare_Equal* A_1)
	{
		Module1.AssignNameCompare(A_0, A_1);
	}

	[SpecialName]
	public unsafe static void Destroy(string_NameCompare_Equal* A_0)
	{
		Module1.DestroyNameCompare(A_0);
	}
}
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
[UnsafeValueType]
[MiscellaneousBits(64)]
internal struct string_CaseInsensitiveCompare_Equal
{
	private long data;

	[SpecialName]
	public unsafe static void Assign(string_CaseInsensitiveCompare_Equal* A_0, string_CaseInsensitiveCompare_Equal* A_1)
	{
		Module1.AssignCaseInsensitiveCompare(A_0, A_1);
	}

	[SpecialName]
	public unsafe static void Destroy(string_CaseInsensitiveCompare_Equal* A_0)
	{
		Module1.DestroyCaseInsensitiveCompare(A_0);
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
	public unsafe static void Assign(string_CaseInsensitiveNameCompare_Equal* A_0, string_CaseInsensitiveNameCompare_Equal* A_1)
	{
		Module1.AssignCaseInsensitiveNameCompare(A_0, A_1);
	}

	[SpecialName]
	public unsafe static void Destroy(string_CaseInsensitiveNameCompare_Equal* A_0)
	{
		Module1.DestroyCaseInsensitiveNameCompare(A_0);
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
		public unsafe static void CopyFrom(WideStringAllocator* A_0, WideStringAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct VariableAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(VariableAllocator* A_0, VariableAllocator* A_1)
		{
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct FileStreamHandle
{
	private long handle;

	[SpecialName]
	public unsafe static void AssignHandle(FileStreamHandle* A_0, FileStreamHandle* A_1)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)A_1);
		IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
		*(long*)A_0 = copy.ToInt64();
	}

	[SpecialName]
	public unsafe static void ReleaseHandle(FileStreamHandle* A_0)
	{
		Module1.FreeFileStreamHandle(A_0);
	}
}
public class DWWinEvents
{
	private unsafe DynamicWindow* _dynWind;

	private int _controlID;

	private Form _window;

	private Button _defaultButton;

	private bool _disableEvents;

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
		if (_dynWind != null && !_disableEvents && ((Control)sender).Visible)
		{
			Module1.WindowShown(_dynWind);
		}
	}

	public unsafe void windowCloseBoxClick(object sender, FormClosingEventArgs eventArgs)
	{
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents)
		{
			eventArgs.Cancel = !Module1.WindowCloseRequested(dynamicWindow);
		}
	}

	public unsafe void windowLayout(object sender, LayoutEventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents)
		{
			Size clientSize = ((Form)sender).ClientSize;
			Module1.WindowResized(_dynWind, clientSize.Width, clientSize.Height);
		}
	}

	public unsafe void contextualMenuItemClick(object sender, ToolStripItemClickedEventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents)
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)eventArgs.ClickedItem;
			if (!menuItem.HasDropDownItems)
			{
				Module1.ContextualMenuItemSelected(_dynWind, (ContextMenuStrip)sender, menuItem);
			}
		}
	}

	public unsafe void buttonClick(object sender, EventArgs eventArgs)
	{
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents && sender != null)
		{
			Module1.ButtonClicked(dynamicWindow, (int)((Control)sender).Tag);
		}
	}

	public unsafe void hyperlinkClick(object sender, EventArgs eventArgs)
	{
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents && sender != null)
		{
			Module1.HyperlinkClicked(dynamicWindow, (int)((Control)sender).Tag);
		}
	}

	public unsafe void editEnter(object sender, EventArgs eventArgs)
	{
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents && sender != null)
		{
			Module1.EditEntered(dynamicWindow, (int)((Control)sender).Tag);
		}
	}

	public unsafe void editMouseUp(object sender, MouseEventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && eventArgs.Button == MouseButtons.Right && sender != null)
		{
			Module1.EditRightClicked(_dynWind, (int)((Control)sender).Tag, eventArgs.X, eventArgs.Y);
		}
	}

	public unsafe void checkBoxClick(object sender, EventArgs eventArgs)
	{
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents && sender != null)
		{
			Module1.CheckBoxClicked(dynamicWindow, (int)((Control)sender).Tag, ((CheckBox)sender).Checked);
		}
	}

	public unsafe void radioGroupClick(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null && ((RadioButton)sender).Checked)
		{
			int tag = (int)((Control)sender).Tag;
			Module1.RadioGroupChanged(_dynWind, tag % 10000, tag / 10000);
		}
	}

	public unsafe void radioButtonClick(object sender, EventArgs eventArgs)
	{
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents && sender != null)
		{
			Module1.RadioButtonClicked(dynamicWindow, (int)((Control)sender).Tag);
		}
	}

	public void comboBoxEnter(object sender, EventArgs eventArgs)
	{
		Form form = _window;
		if (form != null)
		{
			form.AcceptButton = null;
		}
	}

	public unsafe void comboBoxLeave(object sender, EventArgs eventArgs)
	{
		Form form = _window;
		if (form != null)
		{
			form.AcceptButton = _defaultButton;
		}
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents && sender != null)
		{
			Module1.ComboBoxLeft(dynamicWindow, (int)((Control)sender).Tag);
		}
	}

	public unsafe void listBoxChange(object sender, EventArgs eventArgs)
	{
		if (_dynWind != null && !_disableEvents && sender != null)
		{
			ListBox listBox = (ListBox)sender;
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
		DynamicWindow* dynamicWindow = _dynWind;
		if (dynamicWindow != null && !_disableEvents)
		{
			Module1.LabelTextUpdated(dynamicWindow, (int)labelID);
		}
	}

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
	public unsafe static void AssignHandle(ContextMenuHandle* A_0, ContextMenuHandle* A_1)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)A_1);
		IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
		*(long*)A_0 = copy.ToInt64();
	}

	[SpecialName]
	public unsafe static void ReleaseHandle(ContextMenuHandle* A_0)
	{
		Module1.FreeContextMenuHandle(A_0);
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
	public unsafe static void AssignHandle(MenuItemHandle* A_0, MenuItemHandle* A_1)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)A_1);
		IntPtr copy = (IntPtr)GCHandle.Alloc(source.Target);
		*(long*)A_0 = copy.ToInt64();
	}

	[SpecialName]
	public unsafe static void ReleaseHandle(MenuItemHandle* A_0)
	{
		Module1.FreeMenuItemHandle(A_0);
	}
}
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
				ControlPaint.DrawBorder3D(graphics, bounds.Right - 2, bounds.Top, 2, bounds.Height, borderStyle);
				break;
			case Border3DSide.Bottom:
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
		SslPolicyErrors ignoredErrors = verifyPeer ? SslPolicyErrors.None : (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateChainErrors);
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
		public unsafe static void CopyFrom(ImageAllocator* A_0, ImageAllocator* A_1)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct PluginVariablesPointerAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(PluginVariablesPointerAllocator* A_0, PluginVariablesPointerAllocator* A_1)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct DebugVariablesPointerAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(DebugVariablesPointerAllocator* A_0, DebugVariablesPointerAllocator* A_1)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct FileRefAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(FileRefAllocator* A_0, FileRefAllocator* A_1)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct CameraInfoAllocator
	{
		[SpecialName]
		public unsafe static void CopyFrom(CameraInfoAllocator* A_0, CameraInfoAllocator* A_1)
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
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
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
			object[] array = new object[4];
			string empty = string.Empty;
			string empty2;
			if (InnerException != null)
			{
				empty2 = InnerException.ToString();
			}
			else
			{
				empty2 = string.Empty;
			}
			if (NestedException != null)
			{
				empty = NestedException.ToString();
			}
			array[0] = GetType();
			string text;
			string text2;
			string text3;
			if (Message != null)
			{
				text = Message;
			}
			else
			{
				text = string.Empty;
			}
			array[1] = text;
			if (empty2 != null)
			{
				text2 = empty2;
			}
			else
			{
				text2 = string.Empty;
			}
			array[2] = text2;
			if (empty != null)
			{
				text3 = empty;
			}
			else
			{
				text3 = string.Empty;
			}
			array[3] = text3;
			return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", array);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", (object)NestedException, typeof(Exception));
		}
	}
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
				Monitor.Enter(@lock, ref lockTaken);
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
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = new EventHandler(SingletonDomainUnload);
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
