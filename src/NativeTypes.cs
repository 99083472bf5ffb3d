/*
 * Declares the native C++ classes, enums and namespaces that managed code in the image names by
 * type. Most are empty marks with no fields. Structs that the Module1 helpers read or write
 * through pointers carry an explicit size and the fields those helpers use. The string, vector and
 * iterator layouts match the long slots and 40-byte or 8-byte strides that the string helpers and
 * the plug-in variables cleanup compute, so changing a Size or a field order moves every offset
 * they rely on. Enums take their values by position unless a value is set.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// The image's native classes that the other files name. A class that only native code reaches
// stays empty; a class that managed code reads or writes has the fields it uses.

// Handles to managed objects: a GC handle in the first eight bytes.
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FormHandle { private long handle; }
/// <summary>
/// Same eight-byte single-slot shape as FormHandle, like the handle slot GetStringText reads for
/// strings.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WinEventsHandle { private long handle; }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ToolTipHandle { private long handle; }
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LoadErrorHandle { private long handle; }
/// <summary>
/// With no fields and no StructLayout size these are one byte in managed code, and their native
/// size isn't carried here, so no managed offset can be taken into them.
/// </summary>
[NativeCppClass] internal struct FileInfoHandle { }
[NativeCppClass] internal struct SocketEventsHandle { }
[NativeCppClass] internal struct WaitHandleHolder { }
[NativeCppClass] internal struct ByteArrayHandle { }
[NativeCppClass] internal struct TcpClientHandle { }
[NativeCppClass] internal struct UdpClientHandle { }
[NativeCppClass] internal struct SslStreamHandle { }

// Owning pointers.
[NativeCppClass] internal struct BinaryDataPtr { }
/// <summary>
/// Empty marks like the handle group, with no size or fields in managed code.
/// </summary>
[NativeCppClass] internal struct DataPtr { }
[NativeCppClass] internal struct DataVectPtr { }
[NativeCppClass] internal struct DateTimePtr { }
[NativeCppClass] internal struct ExprEnvPtr { }
[NativeCppClass] internal struct FixPtPtr { }
[NativeCppClass] internal struct LocalePtr { }
[NativeCppClass] internal struct QuadCharPtr { }
[NativeCppClass] internal struct RowVectPtr { }
[NativeCppClass] internal struct ScriptPtr { }
[NativeCppClass] internal struct TextPtr { }
[NativeCppClass] internal struct FunctionDebugPtr { }
[NativeCppClass] internal struct ByteBufferHolder { }
[NativeCppClass] internal struct NodeBuffer { }
[NativeCppClass] internal struct FileRefBuffer { }

// std::wstring, std::string and std::vector<std::wstring>: the text is held through a GC handle in
// the first eight bytes (none while empty); a vector holds begin, end and capacity end.
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 40)] internal struct WideString { private long text; }
/// <summary>
/// Same 40-byte size as WideString, so sizeof gives both the same stride. Only the first eight
/// bytes, the handle slot, are read or written by the string helpers.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NarrowString { private long text; }
/// <summary>
/// Read as three long slots: [0] begin, [1] end, [2] capacity end. begin stays zero until
/// PushBackWideString first allocates, and end minus begin over 40 is the item count.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)] internal struct WideStringVector { private long first, last, end; }
/// <summary>
/// The item pointer alone. FindStringIndex compares these eight bytes with the vector's end slot
/// and subtracts begin to get an index.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WideStringVectorIterator { private long item; }
/// <summary>
/// Same layout as the mutable iterator, which is what lets the const FindStringIterator cast one to
/// the other.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WideStringVectorConstIterator { private long item; }
[NativeCppClass] internal struct WideStringValue { }

// MSVC trees and lists.
[NativeCppClass] internal struct IntTree { internal struct _Node { } }
/// <summary>
/// Allocator, iterator, comparer and value marks that go with IntTree; the groups below repeat the
/// set for other key types.
/// </summary>
[NativeCppClass] internal struct IntTreeAllocator { }
[NativeCppClass] internal struct IntTreeIterator { }
[NativeCppClass] internal struct IntTreeIteratorBase { }
[NativeCppClass] internal struct IntLessCompare { }
[NativeCppClass] internal struct IntValue { }
[NativeCppClass] internal struct UIntTree { internal struct _Node { } }
[NativeCppClass] internal struct UIntTreeAllocator { }
[NativeCppClass] internal struct UIntTreeIterator { }
[NativeCppClass] internal struct UIntTreeIteratorBase { }
[NativeCppClass] internal struct UIntLessCompare { }
[NativeCppClass] internal struct UIntValue { }
[NativeCppClass] internal struct WideCharTree { internal struct _Node { } }
[NativeCppClass] internal struct WideCharTreeAllocator { }
[NativeCppClass] internal struct WideCharTreeIterator { }
[NativeCppClass] internal struct WideCharTreeIteratorBase { }
[NativeCppClass] internal struct WideCharLessCompare { }
[NativeCppClass] internal struct WideCharValue { }
[NativeCppClass] internal struct WideStringTree { internal struct _Node { } }
[NativeCppClass] internal struct WideStringTreeAllocator { }
[NativeCppClass] internal struct WideStringTreeIterator { }
[NativeCppClass] internal struct WideStringTreeIteratorBase { }
[NativeCppClass] internal struct StringTree { internal struct _Node { } }
[NativeCppClass] internal struct StringTreeAllocator { }
[NativeCppClass] internal struct FileRefTree { internal struct _Node { } }
[NativeCppClass] internal struct FileRefTreeAllocator { }
[NativeCppClass] internal struct FileRefList { internal struct _Node { } }
[NativeCppClass] internal struct FileRefListAllocator { }
[NativeCppClass] internal struct LookupTree { internal struct _Node { } }
/// <summary>
/// The layout tree carries nested marks for its general and sibling iterators.
/// </summary>
[NativeCppClass] internal struct LayoutTree { internal struct iterator_base { } internal struct sibling_iterator { } }
[NativeCppClass] internal struct MapEntry { }
[NativeCppClass] internal struct MapEntryBase { }
[NativeCppClass] internal struct PairValue { }
[NativeCppClass] internal struct VariableList { }
[NativeCppClass] internal struct VariableListIterator { }
[NativeCppClass] internal struct VariableListConstIterator { }
[NativeCppClass] internal struct VariableListNode { }
[NativeCppClass] internal struct StackItem { }
[NativeCppClass] internal struct StringItem { }
[NativeCppClass] internal struct RepeatItem { }
[NativeCppClass] internal struct TupleItem { }
[NativeCppClass] internal struct OptionItem { }
[NativeCppClass] internal struct CameraInfoVector { }
[NativeCppClass] internal struct ImageVector { }

// The plug-in's own classes.
[NativeCppClass] internal struct DWLayoutObject { }
[NativeCppClass] internal struct DWCameraInfo { }
[NativeCppClass] internal struct DebugVariables { }
[NativeCppClass] internal struct FunctionDebug { }
[NativeCppClass] internal struct FMPScript { }
[NativeCppClass] internal struct FrameCacheRecord { }
[NativeCppClass] internal struct SessionRecord { }
[NativeCppClass] internal struct TELDARAThread { }
[NativeCppClass] internal struct TELDARAVariable { }
[NativeCppClass] internal struct TELDARAVariableArray { }
[NativeCppClass] public struct GenericProtocol { }

// A boost posix time: a signed count of microseconds, with the special values of GetSpecialValue.
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TimeRep { private long ticks; }
/// <summary>
/// A date mark with no fields, unlike TimeRep, which carries the tick count.
/// </summary>
[NativeCppClass] internal struct DateRep { }
/// <summary>
/// TimeRep is its first field, so the struct begins with the signed microsecond count.
/// </summary>
[NativeCppClass] internal struct TELDARADateTime { internal TimeRep time; }
/// <summary>
/// The path is a full 40-byte WideString, held through the same handle slot as any other, so its
/// text is read with GetStringText.
/// </summary>
[NativeCppClass] internal struct TELDARAFileRef { internal WideString path; }
/// <summary>
/// Its only field is TELDARAFileRef, so with sequential layout a TELDARAFileRefEx begins with the
/// path.
/// </summary>
[NativeCppClass] internal struct TELDARAFileRefEx { internal TELDARAFileRef fileRef; }

/// <summary>
/// Values follow position: Label 0, Button 1 and so on up to TabSet 13, so inserting a member
/// shifts every value after it.
/// </summary>
internal enum DWLOSpaceType
{
	DWLOST_Label, DWLOST_Button, DWLOST_RadioButton, DWLOST_StaticText, DWLOST_CheckBox, DWLOST_Popup, DWLOST_EditText,
	DWLOST_Web, DWLOST_Picture, DWLOST_PictureFrame, DWLOST_ListBox, DWLOST_Border, DWLOST_ScriptingEditText, DWLOST_TabSet
}
/// <summary>
/// OK 0, OKCancel 1, YesNo 2, YesNoCancel 3.
/// </summary>
internal enum DWMessageDialogType { DWMDT_OK, DWMDT_OKCancel, DWMDT_YesNo, DWMDT_YesNoCancel }
/// <summary>
/// None is 0, which is also the default of an unset result, then OK 1 through No 4.
/// </summary>
internal enum DWModalResult { DWMR_None, DWMR_OK, DWMR_Cancel, DWMR_Yes, DWMR_No }
/// <summary>
/// Bit flags: Leading 1, Trailing 2 and Both 3, their union. TrimLine tests each bit, so None trims
/// nothing and Both trims both ends.
/// </summary>
internal enum StringListTrimLineType { SLTLT_None, SLTLT_Leading, SLTLT_Trailing, SLTLT_Both }
/// <summary>
/// Without members, its only value short of a cast is the default 0.
/// </summary>
internal enum DebugModeType { }
public enum MySeparatorStyle { Flat, Raised, Lowered }
/// <summary>
/// A single member, 0.
/// </summary>
internal enum __enative_startup_state { __uninitialized }

// Windows, C runtime and zlib structures, reached by native code only.
[NativeCppClass] internal struct HWND__ { }
/// <summary>
/// Window, instance, message, variant, security, network resource and COM marks, all without
/// fields.
/// </summary>
[NativeCppClass] internal struct HINSTANCE__ { }
[NativeCppClass] internal struct tagMSG { }
[NativeCppClass] internal struct tagVARIANT { }
[NativeCppClass] internal struct _SECURITY_ATTRIBUTES { }
[NativeCppClass] internal struct _NETRESOURCEW { }
[NativeCppClass] internal struct _GUID { }
[NativeCppClass] internal struct IUnknown { }
[NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[NativeCppClass] internal struct _s__ThrowInfo { }
[NativeCppClass] internal struct tm { }
[NativeCppClass] internal struct z_stream_s { }
[NativeCppClass] internal struct type_info { }

namespace std
{
	/// <summary>
	/// Standard library exception and iterator tag marks.
	/// </summary>
	[NativeCppClass] internal struct exception { }
	[NativeCppClass] internal struct logic_error { }
	[NativeCppClass] internal struct runtime_error { }
	[NativeCppClass] internal struct out_of_range { }
	[NativeCppClass] internal struct invalid_argument { }
	[NativeCppClass] internal struct bad_cast { }
	[NativeCppClass] internal struct _Container_base0 { }
	[NativeCppClass] internal struct forward_iterator_tag { }
	[NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
}

namespace boost
{
	/// <summary>
	/// Boost regex error and static lock marks.
	/// </summary>
	[NativeCppClass] internal struct regex_error { }
	[NativeCppClass] internal struct static_mutex { }
	[NativeCppClass] internal struct scoped_static_mutex_lock { }
}

namespace boost.date_time
{
	/// <summary>
	/// not_a_date_time 0, neg_infin 1, pos_infin 2, then not_special set to 5, which leaves 3 and 4
	/// unnamed here.
	/// </summary>
	internal enum special_values { not_a_date_time, neg_infin, pos_infin, not_special = 5 }
}

namespace boost.gregorian
{
	/// <summary>
	/// Boost gregorian exceptions for a bad day of month, month or year.
	/// </summary>
	[NativeCppClass] internal struct bad_day_of_month { }
	[NativeCppClass] internal struct bad_month { }
	[NativeCppClass] internal struct bad_year { }
}

namespace boost.re_detail_106100
{
	/// <summary>
	/// Regex implementation marks; named_subexpressions carries a nested name mark.
	/// </summary>
	[NativeCppClass] internal struct named_subexpressions { internal struct name { } }
	[NativeCppClass] internal struct RegexCheck { }
	[NativeCppClass] internal struct RegexData { }
	[NativeCppClass] internal struct RegexDataBase { }
	[NativeCppClass] internal struct RegexImpl { }
	[NativeCppClass] internal struct RegexImplHolder { }
	[NativeCppClass] internal struct RegexMatchState { }
	[NativeCppClass] internal struct RegexMatcherCache { }
	[NativeCppClass] internal struct RegexState { }
	[NativeCppClass] internal struct RegexStateBase { }
	[NativeCppClass] internal struct RegexTraits { }
	[NativeCppClass] internal struct MatchResultsHolder { }
	[NativeCppClass] internal struct TraitsCache { }
	[NativeCppClass] internal struct TraitsCacheHolder { }
	[NativeCppClass] internal struct TraitsMap { }
	[NativeCppClass] internal struct TraitsMapHolder { }
	[NativeCppClass] internal struct TraitsList { }
	[NativeCppClass] internal struct TraitsListHolder { }
}

namespace g
{
	// The FileMaker glue's store of plug-in variables: a std::vector<PluginVariables*>, each knowing its session.
	[NativeCppClass] internal struct PluginVariables { internal ulong sessionID; }
	/// <summary>
	/// The same begin, end and capacity-end triple as WideStringVector, but its items are 8-byte
	/// PluginVariables pointers. DestroyPluginVariablesVector steps by 8, frees each one, then
	/// frees the block and zeroes all three slots.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)] internal struct PluginVariablesVector { private long first, last, end; }
	/// <summary>
	/// Identical layout to PluginVariablesVector, which lets pluginVariablesCleanup hand the vector
	/// over as a store.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)] internal struct PluginVariablesStore { private long first, last, end; }
	/// <summary>
	/// One item pointer. After compacting, pluginVariablesCleanup writes the kept iterator's
	/// pointer into the store's end slot to cut off the dropped entries.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PluginVariablesIterator { private long item; }
	/// <summary>
	/// Same shape as the mutable iterator. The cleanup loop casts the store's second slot, its end,
	/// to this type for its comparison.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PluginVariablesConstIterator { private long item; }
}

namespace fmx
{
	/// <summary>
	/// Marks for the plug-in API's text, data, number and date classes and their auto pointers,
	/// without fields.
	/// </summary>
	[NativeCppClass] internal struct _fmxcpt { }
	[NativeCppClass] internal struct Text { }
	[NativeCppClass] internal struct QuadChar { }
	[NativeCppClass] internal struct Locale { }
	[NativeCppClass] internal struct BinaryData { }
	[NativeCppClass] internal struct Data { }
	[NativeCppClass] internal struct DataVect { }
	[NativeCppClass] internal struct RowVect { }
	[NativeCppClass] internal struct ExprEnv { }
	[NativeCppClass] internal struct FixPt { }
	[NativeCppClass] internal struct DateTime { }
	[NativeCppClass] internal struct TextAutoPtr { }
	[NativeCppClass] internal struct QuadCharAutoPtr { }
	[NativeCppClass] internal struct LocaleAutoPtr { }
	[NativeCppClass] internal struct BinaryDataAutoPtr { }
	[NativeCppClass] internal struct DataAutoPtr { }
	[NativeCppClass] internal struct DataVectAutoPtr { }
	[NativeCppClass] internal struct RowVectAutoPtr { }
	[NativeCppClass] internal struct ExprEnvAutoPtr { }
	[NativeCppClass] internal struct FixPtAutoPtr { }
	[NativeCppClass] internal struct DateTimeAutoPtr { }
}

namespace Magick
{
	/// <summary>
	/// Sixteen bytes with no fields: only its size is fixed in managed code, and its content stays
	/// opaque.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Image { }
}

namespace detail
{
	/// <summary>
	/// Shared count implementation marks.
	/// </summary>
	[NativeCppClass] internal struct SharedCountImpl { }
	[NativeCppClass] internal struct SharedCountImplAlt { }
	[NativeCppClass] internal struct SharedCountImplThird { }
}

namespace winapi
{
	/// <summary>
	/// A FILETIME mark without fields.
	/// </summary>
	[NativeCppClass] internal struct FILETIME { }
}

namespace CrtImplementationDetails
{
	// The C++/CLI start's LanguageSupport: its load-error message is held through the handle at its start.
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LanguageSupport { private long handle; }
	/// <summary>
	/// These two are managed types rather than native marks. Progress.State has a single value,
	/// NotStarted, which is 0.
	/// </summary>
	internal class ThisModule { }
	internal static class Progress { internal enum State { NotStarted } }
}
