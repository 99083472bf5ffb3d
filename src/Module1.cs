/*
 * Declares the native entry points this mixed-mode module calls: Windows API, C runtime, zlib, the
 * fmx data, text and expression types, Magick images, and internal routines. Around them it gives
 * thin wrappers that treat native objects (strings, trees, vectors, lists, smart pointers) as a
 * leading pointer-sized word and forward to core routines. A family of GCHandle slots lets native
 * structures hold managed objects such as forms, menus, sockets, streams and error text; each slot
 * is allocated, then retargeted or read, then freed. It also holds text, time and comparison
 * helpers. The module's load and unload path counts references with Interlocked, runs exit
 * callbacks at most once per flag reset and rethrows failures as module-load exceptions.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using boost;
using boost.date_time;
using boost.gregorian;
using boost.re_detail_106100;
using g;
using std;

internal static partial class Module1
{
  /// <summary>
  /// Every static field here carries FixedAddressValueType, which keeps the field at one address
  /// for its whole lifetime, so native code can keep a pointer to it across calls without it
  /// moving.
  /// </summary>
  [FixedAddressValueType]
  internal static SessionRecord PendingSession;
  [FixedAddressValueType]
  internal static FrameCacheRecord FrameCache;
  [FixedAddressValueType]
  internal static FrameCacheRecord FrameCacheBackup;
  /// <summary>
  /// ShutdownState, ThreadState, ProcessState and LoadState are progress markers; the Reset methods
  /// near the end put each of them back to NotStarted one at a time.
  /// </summary>
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State ShutdownState;
  /// <summary>
  /// Cleared only by ResetIsInitialized in this code; nothing shown here sets it to true.
  /// </summary>
  [FixedAddressValueType]
  internal static bool IsInitialized;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State ThreadState;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State ProcessState;
  /// <summary>
  /// Acts as a once-only latch for unload: OnModuleUnload swaps it to 1 with Interlocked.Exchange
  /// and proceeds only if the old value was 0, so a second or concurrent unload call returns at
  /// once until ResetExitFlag stores 0 again.
  /// </summary>
  [FixedAddressValueType]
  internal static int ExitFlag;
  /// <summary>
  /// OnModuleUnload treats a zero here as "nothing to do" and returns before touching ExitFlag, so
  /// the latch is not consumed while no exit has been requested.
  /// </summary>
  [FixedAddressValueType]
  internal static int ExitRequests;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State LoadState;
  /// <summary>
  /// Entry capacity of the app-domain exit list; _initatexit_app_domain sets it to 32, matching a
  /// 256-byte block of 8-byte pointers (256 / 8 = 32).
  /// </summary>
  [FixedAddressValueType]
  internal static ulong __exit_list_size_app_domain;
  /// <summary>
  /// Start of the app-domain exit list, stored as an EncodePointer result rather than a usable
  /// address; it must go through DecodePointer before any dereference.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void** __onexitbegin_app_domain;
  /// <summary>
  /// End of the filled part of the app-domain exit list; set equal to the begin value at creation,
  /// which marks the list as empty.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void** __onexitend_app_domain;
  /// <summary>
  /// Nesting depth for the managed-handle scope: IncrementHandleScope sets it to 0 when no handle
  /// exists and then adds one, and DecrementHandleScope clears the handle when it falls back to 0.
  /// Begin and End calls must pair up, because an extra End moves the depth below zero, where the
  /// clearing check never fires.
  /// </summary>
  [FixedAddressValueType]
  internal static int ScopeDepth;
  /// <summary>
  /// Raw GCHandle value of the shared managed object, or null when there is none;
  /// GetManagedHandleValue turns it back into a GCHandle and SetManagedHandleValue zeroes it before
  /// storing a new object.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* ManagedHandle;

  /// <summary>
  /// Reverses EncodePointer; values written to the exit-list begin fields by the _initatexit
  /// methods are encoded and need this call before use.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* DecodePointer(void* Ptr);

  /// <summary>
  /// Returns the encoded form of a null pointer, so an encoded list pointer can be compared with
  /// "encoded null" without decoding it first.
  /// </summary>
  [DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SuppressUnmanagedCodeSecurity, SecurityCritical]
  public static extern unsafe void* _encoded_null();

  /// <summary>
  /// Scrambles a pointer for storage; the _initatexit methods store only encoded list addresses, so
  /// any reader must decode with DecodePointer.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
  [SuppressUnmanagedCodeSecurity]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  public static extern unsafe void* EncodePointer(void* Ptr);

  /// <summary>
  /// From here the extern methods marked MethodImplOptions.Unmanaged have unmanaged bodies; the
  /// managed side supplies only the signature, so parameter types, their order and the U1 bool
  /// marshalling must match the native definitions exactly or calls pass garbage.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* AllocateMemory(ulong p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int __CxxQueryExceptionSize();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxDetectRethrow(void* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void __CxxUnregisterExceptionObject(
    void* p0,
    int p1);

  /// <summary>
  /// Single-pointer delete releases the block; every Free...Block and Free...Nodes helper below
  /// ends here and passes no count. The two-pointer overload further down is a different, empty
  /// method.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void delete(void* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxExceptionFilter(
    void* p0,
    void* p1,
    int p2,
    void* p3);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ReleaseExceptionBlock(void* p0);

  /// <summary>
  /// Returns the scoped lock object it was handed; each lock taken this way is given back through
  /// UnlockStaticMutex on the same scoped_static_mutex_lock.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe scoped_static_mutex_lock* LockStaticMutex(
    scoped_static_mutex_lock* p0,
    static_mutex* p1,
    [MarshalAs(UnmanagedType.U1)] bool p2);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void UnlockStaticMutex(scoped_static_mutex_lock* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

  /// <summary>
  /// Standard memmove: copies a byte count between possibly overlapping ranges and returns the
  /// destination; CopyWideChars and CopyBytes convert element counts to bytes before calling it.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyStringBuffer(sbyte* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FreeStringBuffer(sbyte* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe exception* AssignException(exception* p0, exception* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe exception* ConstructExceptionFromMessage(exception* p0, sbyte** p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyException(exception* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyContainerBase(_Container_base0* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void _wassert(char* p0, char* p1, uint p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int isxdigit(int p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int isupper(int p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int isdigit(int p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int tolower(int p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int strtol(sbyte* p0, sbyte** p1, int p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int isspace(int p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int CloseHandle(void* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* AllocateBlock(ulong p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int toupper(int p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int LCMapStringW(
    uint p0,
    uint p1,
    char* p2,
    int p3,
    char* p4,
    int p5);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int GetStringTypeExW(
    uint p0,
    uint p1,
    char* p2,
    int p3,
    ushort* p4);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int LoadStringW(
    HINSTANCE__* p0,
    uint p1,
    char* p2,
    int p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern uint GetUserDefaultLCID();

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool TypeInfoEquals(type_info* p0, type_info* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern int iswdigit(ushort p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int iswalpha(ushort p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int wcstol(char* p0, char** p1, int p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* memchr(void* p0, int p1, ulong p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe bad_cast* AssignBadCast(bad_cast* p0, bad_cast* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyBadCast(bad_cast* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.QuadChar* FM_QuadChar_Constructor1(fmx._fmxcpt* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.Locale* FM_Locale_Constructor1(
    int p0,
    fmx._fmxcpt* p1);

  /// <summary>
  /// zlib stream calls: a stream set up with deflateInit2_ or inflateInit2_ is driven by deflate or
  /// inflate and must be finished with deflateEnd or inflateEnd on the same z_stream_s so zlib
  /// frees its internal state.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int deflateInit2_(
    z_stream_s* p0,
    int p1,
    int p2,
    int p3,
    int p4,
    int p5,
    sbyte* p6,
    int p7);

  /// <summary>
  /// Every fmx entry point in this list takes an fmx._fmxcpt* as its final argument. Objects
  /// returned by the fmx Constructor functions are released through the matching fmx Delete
  /// function rather than through delete.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_Data_SetBinaryData(
    void* p0,
    fmx.BinaryData* p1,
    [MarshalAs(UnmanagedType.U1)] bool p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_Locale_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int deflate(z_stream_s* p0, int p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.QuadChar* FM_QuadChar_Constructor2(
    sbyte p0,
    sbyte p1,
    sbyte p2,
    sbyte p3,
    fmx._fmxcpt* p4);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.Text* FM_Text_Constructor1(fmx._fmxcpt* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool FM_BinaryData_Remove(
    void* p0,
    fmx.QuadChar* p1,
    fmx._fmxcpt* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.BinaryData* FM_BinaryData_Constructor3(
    fmx.Text* p0,
    uint p1,
    void* p2,
    fmx._fmxcpt* p3);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int deflateEnd(z_stream_s* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe short FM_Data_SetAsText(
    void* p0,
    fmx.Text* p1,
    fmx.Locale* p2,
    int p3,
    fmx._fmxcpt* p4);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_QuadChar_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_BinaryData_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Text_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Text_AssignUnicodeWithLength(
    void* p0,
    ushort* p1,
    uint p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe exception* ConstructExceptionWithCount(
    exception* p0,
    sbyte** p1,
    int p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe exception* CopyException(exception* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.BinaryData* FM_BinaryData_Constructor1(
    fmx._fmxcpt* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_BinaryData_Add(
    void* p0,
    fmx.QuadChar* p1,
    uint p2,
    void* p3,
    fmx._fmxcpt* p4);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_QuadChar_SetMacType(
    void* p0,
    uint p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Text_GetUnicode(
    void* p0,
    ushort* p1,
    uint p2,
    uint p3,
    fmx._fmxcpt* p4);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint FM_Text_GetSize(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.ExprEnv* FM_ExprEnv_Constructor1(fmx._fmxcpt* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool FM_Data_IsValid(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.Text* FM_Data_GetAsText(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int FM_BinaryData_GetIndex(
    void* p0,
    fmx.QuadChar* p1,
    fmx._fmxcpt* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  internal static extern unsafe int inflateEnd(z_stream_s* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.BinaryData* FM_Data_GetBinaryData(
    void* p0,
    fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int FM_Data_GetNativeType(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int inflate(z_stream_s* p0, int p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe uint FM_BinaryData_GetSize(
    void* p0,
    int p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int inflateInit2_(
    z_stream_s* p0,
    int p1,
    sbyte* p2,
    int p3);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_ExprEnv_Delete(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int FM_BinaryData_GetCount(
    void* p0,
    fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe byte FM_QuadChar_operatorAR(
    void* p0,
    int p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.BinaryData* FM_BinaryData_operatorAS(
    void* p0,
    fmx.BinaryData* p1,
    fmx._fmxcpt* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_BinaryData_GetData(
    void* p0,
    int p1,
    uint p2,
    uint p3,
    void* p4,
    fmx._fmxcpt* p5);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_BinaryData_GetType(
    void* p0,
    int p1,
    fmx.QuadChar* p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool FM_Data_IsEmpty(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int ReleaseMutex(void* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HWND__* SetParent(HWND__* p0, HWND__* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HWND__* FindWindowW(char* p0, char* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int SystemParametersInfoW(
    uint p0,
    uint p1,
    void* p2,
    uint p3);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HWND__* GetActiveWindow();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void* CreateMutexW(
    _SECURITY_ATTRIBUTES* p0,
    int p1,
    char* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int DeleteTimerQueueEx(void* p0, void* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* CreateTimerQueue();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe tm* _localtime64(long* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void GetSystemTimeAsFileTime(winapi.FILETIME* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void* CreateEventW(
    _SECURITY_ATTRIBUTES* p0,
    int p1,
    int p2,
    char* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int TerminateThread(void* p0, uint p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int SetEvent(void* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.Data* FM_DataVect_At(
    void* p0,
    uint p1,
    fmx._fmxcpt* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_FixPt_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_FixPt_AssignInt(
    void* p0,
    int p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Data_SetAsNumber(
    void* p0,
    fmx.FixPt* p1,
    int p2,
    fmx._fmxcpt* p3);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.Locale* FM_Data_GetLocale(
    void* p0,
    fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.FixPt* FM_FixPt_Constructor1(
    int p0,
    int p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Data_SetAsDate(
    void* p0,
    fmx.DateTime* p1,
    int p2,
    fmx._fmxcpt* p3);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Data_SetAsTimeStamp(
    void* p0,
    fmx.DateTime* p1,
    int p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_Data_SetAsTime(
    void* p0,
    fmx.DateTime* p1,
    int p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.Text* FM_DataVect_AtAsText(
    void* p0,
    uint p1,
    fmx._fmxcpt* p2);

  /// <summary>
  /// Copies one Magick image into another and returns the destination; AssignImageAt uses it to
  /// fill a vector slot.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe Magick.Image* AssignImage(Magick.Image* p0, Magick.Image* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe Magick.Image* AppendImage(Magick.Image* p0, Magick.Image* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern short GetKeyState(int p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_DateTime_Delete(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_ExprEnv_UnRegisterExternalFunction(
    fmx.QuadChar* p0,
    short p1,
    fmx._fmxcpt* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_DateTime_SetNormalizedTime1(
    void* p0,
    long p1,
    short p2,
    short p3,
    int p4,
    fmx._fmxcpt* p5);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Data_ConvertData(void* p0, int p1, fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.Locale* FM_Locale_operatorAS(
    void* p0,
    fmx.Locale* p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe short FM_DateTime_SetNormalizedDate1(
    void* p0,
    short p1,
    short p2,
    short p3,
    fmx._fmxcpt* p4);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe uint FM_DataVect_Size(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_FixPt_AssignDouble(
    void* p0,
    double p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.DateTime* FM_DateTime_Constructor1(
    fmx._fmxcpt* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void shutdownPluginThread();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int DuplicateHandle(
    void* p0,
    void* p1,
    void* p2,
    void** p3,
    uint p4,
    int p5,
    uint p6);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern uint GetCurrentThreadId();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int GetExitCodeThread(void* p0, uint* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* GetCurrentThread();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* GetCurrentProcess();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HINSTANCE__* ShellExecuteW(
    HWND__* p0,
    char* p1,
    char* p2,
    char* p3,
    char* p4,
    int p5);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int TranslateMessage(tagMSG* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int PeekMessageW(
    tagMSG* p0,
    HWND__* p1,
    uint p2,
    uint p3,
    uint p4);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe HWND__* GetDesktopWindow();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe long DispatchMessageW(tagMSG* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Text_AppendText(
    void* p0,
    fmx.Text* p1,
    uint p2,
    uint p3,
    fmx._fmxcpt* p4);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_Text_AssignWithLength(
    void* p0,
    sbyte* p1,
    uint p2,
    int p3,
    fmx._fmxcpt* p4);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Text_GetBytes(
    void* p0,
    sbyte* p1,
    uint p2,
    uint p3,
    uint p4,
    int p5,
    fmx._fmxcpt* p6);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Data_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int NextRandom();

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.Data* FM_Data_Constructor1(fmx._fmxcpt* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool FM_RowVect_IsEmpty(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_DataVect_Delete(
    void* p0,
    fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool FM_DataVect_IsEmpty(
    void* p0,
    fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe void FM_RowVect_Delete(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint FM_Text_Find(
    void* p0,
    fmx.Text* p1,
    uint p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.RowVect* FM_RowVect_Constructor1(
    fmx._fmxcpt* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.DataVect* FM_DataVect_Constructor1(
    fmx._fmxcpt* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe uint FM_RowVect_Size(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_ExprEnv_Evaluate(
    void* p0,
    fmx.Text* p1,
    fmx.Data* p2,
    fmx._fmxcpt* p3);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.DataVect* FM_RowVect_At(
    void* p0,
    uint p1,
    fmx._fmxcpt* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_ExprEnv_ExecuteFileSQL(
    void* p0,
    fmx.Text* p1,
    fmx.Text* p2,
    fmx.DataVect* p3,
    fmx.RowVect* p4,
    fmx._fmxcpt* p5);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_DataVect_PushBack(
    void* p0,
    fmx.Data* p1,
    fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Data_Clear(void* p0, int p1, fmx._fmxcpt* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FM_Text_Assign(
    void* p0,
    sbyte* p1,
    int p2,
    fmx._fmxcpt* p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_DateTime_GetMinute(
    void* p0,
    fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.DateTime* FM_Data_GetAsTime(
    void* p0,
    fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fmx.FixPt* FM_Data_GetAsNumber(
    void* p0,
    fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe short FM_DateTime_GetSec(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.DateTime* FM_Data_GetAsTimeStamp(
    void* p0,
    fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe double FM_FixPt_AsFloat(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe uint GetModuleFileNameW(
    HINSTANCE__* p0,
    char* p1,
    uint p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int FM_DateTime_GetHour(void* p0, fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe short FM_DateTime_GetDay(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int FM_DateTime_GetUSec(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe short FM_DateTime_GetMonth(
    void* p0,
    fmx._fmxcpt* p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe fmx.DateTime* FM_Data_GetAsDate(
    void* p0,
    fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe short FM_DateTime_GetYear(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int FM_FixPt_AsLong(void* p0, fmx._fmxcpt* p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int SHGetFolderPathW(
    HWND__* p0,
    int p1,
    void* p2,
    uint p3,
    char* p4);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe uint WNetUseConnectionW(
    HWND__* p0,
    _NETRESOURCEW* p1,
    char* p2,
    char* p3,
    uint p4,
    char* p5,
    uint* p6,
    uint* p7);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void VariantInit(tagVARIANT* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CoCreateInstance(
    _GUID* p0,
    IUnknown* p1,
    uint p2,
    _GUID* p3,
    void** p4);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int VariantClear(tagVARIANT* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* LocalFree(void* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int DeleteTimerQueueTimer(
    void* p0,
    void* p1,
    void* p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern uint GetLastError();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint FormatMessageW(
    uint p0,
    void* p1,
    uint p2,
    uint p3,
    char* p4,
    uint p5,
    sbyte** p6);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe double wcstod(char* p0, char** p1);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern int iswalnum(ushort p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe long _time64(long* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int clock();

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  internal static extern unsafe void* _getFiberPtrId();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _amsg_exit(int p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  internal static extern void __security_init_cookie();

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void Sleep(uint p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern void _cexit();

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void terminate();

  /// <summary>
  /// Count is in characters, but memmove works in bytes, so the count is doubled because a char is
  /// two bytes: copying 5 characters moves 10 bytes. Overlapping ranges are allowed, and the
  /// destination pointer is returned.
  /// </summary>
  internal static unsafe char* CopyWideChars(char* _First1, char* _First2, ulong _Count)
  {
    return (char*) Module1.memmove(_First1, _First2, _Count * 2UL);
  }

  /// <summary>
  /// Byte-for-byte version of CopyWideChars: the count is already a byte count, so it goes to
  /// memmove unchanged.
  /// </summary>
  internal static unsafe sbyte* CopyBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
  {
    return (sbyte*) Module1.memmove(_First1, _First2, _Count);
  }

  /// <summary>
  /// A runtime_error is torn down through the base exception destructor; the other Destroy wrappers
  /// for logic_error, invalid_argument, out_of_range and the date errors do the same cast and call.
  /// </summary>
  internal static unsafe void DestroyRuntimeError(runtime_error* self)
  {
    Module1.DestroyException((exception*) self);
  }

  /// <summary>
  /// Passes offset 0 and the largest possible count, the usual way of naming the whole of _Right,
  /// so the new string receives every character of the source.
  /// </summary>
  internal static unsafe NarrowString* ConstructStringFromString(NarrowString* self, NarrowString* _Right)
  {
    return Module1.AssignNarrowStringCore(self, _Right, 0UL, ulong.MaxValue);
  }

  /// <summary>
  /// Empty two-pointer delete: releases nothing. The Assign...WithCleanup style methods call this
  /// overload on failure, so their cleanup frees no memory.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* place)
  {
  }

  internal static unsafe void DestroyLogicError(logic_error* self)
  {
    Module1.DestroyException((exception*) self);
  }

  /// <summary>
  /// Destroys the state through its base type; only the RegexStateBase part is handled by this
  /// call.
  /// </summary>
  internal static unsafe void DestroyRegexState(RegexState* self)
  {
    Module1.DestroyRegexStateBase((RegexStateBase*) self);
  }

  /// <summary>
  /// Two-argument form of the core assign, with no explicit offset or count, unlike
  /// ConstructStringFromString above.
  /// </summary>
  internal static unsafe NarrowString* AssignNarrowStringFrom(NarrowString* self, NarrowString* _Right)
  {
    return Module1.AssignNarrowStringCore(self, _Right);
  }

  /// <summary>
  /// A tree iterator is a single node pointer in its first 8 bytes; two iterators are equal only
  /// when they point at the same node, not when nodes hold equal values.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareIterators(IntTreeIterator* self, IntTreeIterator* _Right)
  {
    return *(long*) self == *(long*) _Right;
  }

  /// <summary>
  /// Plain signed less-than on the pointed-to ints; it serves as the ordering rule for the int
  /// tree.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareIntLess(IntLessCompare* self, int* _Left, int* _Right)
  {
    return *_Left < *_Right;
  }

  /// <summary>
  /// Returns the node pointer stored as the iterator's first word; no check for null or for the
  /// tree's sentinel node is made.
  /// </summary>
  internal static unsafe IntTree._Node* GetTreeHead(IntTreeIteratorBase* self)
  {
    return (IntTree._Node*) *(long*) self;
  }

  /// <summary>
  /// Reinterprets the node as a pointer to its first pointer-sized field; callers use that field
  /// directly as a link slot.
  /// </summary>
  internal static unsafe IntTree._Node** GetIntTreeNodePointer(IntTree._Node* _Pnode)
  {
    return (IntTree._Node**) _Pnode;
  }

  /// <summary>
  /// The count is ignored; the whole block goes back through single-pointer delete in one call,
  /// whatever its element count.
  /// </summary>
  internal static unsafe void FreeIntTreeNodes(IntTreeAllocator* self, IntTree._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Delegates the step to MoveTreeNode and returns the same iterator, so calls can be chained like
  /// a prefix operator.
  /// </summary>
  internal static unsafe IntTreeIterator* MoveIterator(IntTreeIterator* self)
  {
    Module1.MoveTreeNode((IntTreeIteratorBase*) self);
    return self;
  }

  internal static unsafe void FreeNarrowStringBlock(NarrowStringAllocator* self, NarrowString* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Reinterprets the stored value as an int pointer; it assumes the int sits at offset 0 of
  /// IntValue.
  /// </summary>
  internal static unsafe int* GetIntPointer(IntValue* _Val)
  {
    return (int*) _Val;
  }

  /// <summary>
  /// Steps the iterator to the next node through AdvanceTreeNode, then returns it for chaining.
  /// </summary>
  internal static unsafe IntTreeIterator* AdvanceIterator(IntTreeIterator* self)
  {
    Module1.AdvanceTreeNode((IntTreeIteratorBase*) self);
    return self;
  }

  /// <summary>
  /// Despite the name, this builds the destination value through ConstructIntValue rather than
  /// assigning into an existing one.
  /// </summary>
  internal static unsafe void AssignNodeValue(IntValueAllocator* _Alval, IntValue* _Pdest, IntValue* _Src)
  {
    Module1.ConstructIntValue(_Alval, _Pdest, _Src);
  }

  internal static unsafe void DestroyInvalidArgument(invalid_argument* self)
  {
    Module1.DestroyException((exception*) self);
  }

  internal static unsafe void FreeNamedSubexpression(NamedSubexpressionAllocator* self, named_subexpressions.name* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe void FreeStackItemBlock(StackItemAllocator* self, StackItem* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe void FreeLongBlock(LongAllocator* self, long* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe void FreeUIntBlock(UIntAllocator* self, uint* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Both values are read as 32-bit ints and compared as unsigned, so 0xFFFFFFFF ranks above 1; a
  /// signed compare would treat it as -1 and order it first.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareUIntLess(UIntLessCompare* self, uint* _Left, uint* _Right)
  {
    return (uint) *(int*) _Left < (uint) *(int*) _Right;
  }

  internal static unsafe void FreeStringItemBlock(StringItemAllocator* self, StringItem* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Empty body: the match-state pointers are left exactly as they were.
  /// </summary>
  internal static unsafe void ClearMatchStatePointers(RegexMatchState*** self)
  {
  }

  /// <summary>
  /// Forwards to DestroyRegexErrorCore, which owns the real teardown of the regex_error.
  /// </summary>
  internal static unsafe void DestroyRegexError(regex_error* self)
  {
    Module1.DestroyRegexErrorCore(self);
  }

  /// <summary>
  /// Destroys the runtime_error through DestroyRuntimeErrorCore; nothing is thrown or logged here.
  /// </summary>
  internal static unsafe void HandleRuntimeError(runtime_error* ex)
  {
    Module1.DestroyRuntimeErrorCore(ex);
  }

  /// <summary>
  /// Adds OnModuleExit to the exit callbacks through _atexit_m; RegisterPluginExit and the three
  /// RegisterDebugExit methods follow the same pattern for their own handlers.
  /// </summary>
  internal static unsafe void RegisterExitHandler()
  {
    Module1._atexit_m(&Module1.OnModuleExit);
  }

  /// <summary>
  /// Thin wrapper over GetUserDefaultLCID, returning the locale id unchanged.
  /// </summary>
  internal static uint GetUserLocaleId()
  {
    return Module1.GetUserDefaultLCID();
  }

  /// <summary>
  /// Takes an untyped module pointer and casts it to HINSTANCE__* for FreeLibrary; the result of
  /// FreeLibrary is discarded.
  /// </summary>
  internal static unsafe void FreeModuleLibrary(void* mod)
  {
    Module1.FreeLibrary((HINSTANCE__*) mod);
  }

  /// <summary>
  /// Wide-string counterpart of ConstructStringFromString: offset 0 with the largest count copies
  /// all of _Right.
  /// </summary>
  internal static unsafe WideString* ConstructWideStringFromString(WideString* self, WideString* _Right)
  {
    return Module1.AssignWideStringCore(self, _Right, 0UL, ulong.MaxValue);
  }

  internal static unsafe WideString* AssignWideString(WideString* self, WideString* _Right)
  {
    return Module1.AssignWideStringCore(self, _Right);
  }

  /// <summary>
  /// Count ignored, as with every Free...Block helper here.
  /// </summary>
  internal static unsafe void FreeRepeatItemBlock(RepeatItemAllocator* self, RepeatItem* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Forwards to CheckRegexEmpty; IsRegexValid below follows the same pattern with CheckRegexValid.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRegexEmpty(RegexCheck* self)
  {
    return Module1.CheckRegexEmpty(self);
  }

  /// <summary>
  /// The holder's first word is the owned RegexImpl pointer. A null pointer means nothing to
  /// release; otherwise the object is destroyed before its memory is freed, and that order matters
  /// because freeing first would leave the destructor working on released memory.
  /// </summary>
  internal static unsafe void DestroyRegexImplHolder(RegexImplHolder* self)
  {
    RegexImpl* impl = (RegexImpl*) *(long*) self;
    if (impl == null)
      return;
    Module1.DestroyRegexImpl(impl);
    Module1.delete(impl);
  }

  internal static unsafe void DestroyMatchResultsHolder(MatchResultsHolder* self)
  {
    Module1.DestroyMatchResults(self);
  }

  internal static unsafe void FreeTupleItemBlock(TupleItemAllocator* self, TupleItem* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe void FreeOptionItemBlock(OptionItemAllocator* self, OptionItem* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRegexValid(RegexCheck* self)
  {
    return Module1.CheckRegexValid(self);
  }

  /// <summary>
  /// Returns false for every input, so any caller testing this check never takes its true branch.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRegexNever(RegexCheck* self)
  {
    return false;
  }

  /// <summary>
  /// Same node-pointer comparison as the int tree iterators: equality means same node.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareWideCharTreeIterators(WideCharTreeIterator* self, WideCharTreeIterator* _Right)
  {
    return *(long*) self == *(long*) _Right;
  }

  /// <summary>
  /// Compares the two UTF-16 code units as unsigned numbers, so ordering is by code value: 'Z' (90)
  /// sorts before 'a' (97).
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareWideCharLess(WideCharLessCompare* self, char* _Left, char* _Right)
  {
    return (uint) *(ushort*) _Left < (uint) *(ushort*) _Right;
  }

  /// <summary>
  /// Reads the node pointer held in the iterator's first word, with no validity check.
  /// </summary>
  internal static unsafe WideCharTree._Node* GetWideCharTreeHead(WideCharTreeIteratorBase* self)
  {
    return (WideCharTree._Node*) *(long*) self;
  }

  internal static unsafe WideCharTree._Node** GetWideCharTreeNodePointer(WideCharTree._Node* _Pnode)
  {
    return (WideCharTree._Node**) _Pnode;
  }

  internal static unsafe char* GetWideCharPointer(WideCharValue* _Val)
  {
    return (char*) _Val;
  }

  /// <summary>
  /// Reorders the arguments so the traits object goes last, the order ParseIntWithRadixCore takes.
  /// </summary>
  internal static unsafe int ParseIntWithRadix(
    RegexTraits* self,
    char** p1,
    char* p2,
    int radix)
  {
    return Module1.ParseIntWithRadixCore(p1, p2, radix, self);
  }

  /// <summary>
  /// Returns null for every type asked about, so a type-based lookup on this shared-count object
  /// never finds anything; the three sibling pairs below behave the same way.
  /// </summary>
  internal static unsafe void* GetSharedCountImplTypeInfo(detail.SharedCountImpl* self, type_info* type)
  {
    return (void*) 0;
  }

  internal static unsafe void* GetSharedCountImplInfo(detail.SharedCountImpl* self)
  {
    return (void*) 0;
  }

  internal static unsafe void* GetSharedCountImplAltTypeInfo(detail.SharedCountImplAlt* self, type_info* type)
  {
    return (void*) 0;
  }

  internal static unsafe void* GetSharedCountImplAltInfo(detail.SharedCountImplAlt* self)
  {
    return (void*) 0;
  }

  /// <summary>
  /// Frees the buffer whose address sits in the holder's first word; the word is not cleared, so
  /// the holder still holds the freed address afterwards.
  /// </summary>
  internal static unsafe void FreeNodeBuffer(NodeBuffer* self)
  {
    Module1.delete((void*) *(long*) self);
  }

  internal static unsafe void FreeStringTreeNodes(StringTreeAllocator* self, StringTree._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Node-pointer equality for the unsigned-int tree.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareUIntTreeIterators(UIntTreeIterator* self, UIntTreeIterator* _Right)
  {
    return *(long*) self == *(long*) _Right;
  }

  internal static unsafe UIntTree._Node* GetUIntTreeHead(UIntTreeIteratorBase* self)
  {
    return (UIntTree._Node*) *(long*) self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareWideStringTreeIterators(WideStringTreeIterator* self, WideStringTreeIterator* _Right)
  {
    return *(long*) self == *(long*) _Right;
  }

  internal static unsafe WideStringTree._Node* GetWideStringTreeHead(WideStringTreeIteratorBase* self)
  {
    return (WideStringTree._Node*) *(long*) self;
  }

  internal static unsafe void FreeUIntTreeNodes(UIntTreeAllocator* self, UIntTree._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe WideStringTree._Node** GetWideStringTreeNodePointer(WideStringTree._Node* _Pnode)
  {
    return (WideStringTree._Node**) _Pnode;
  }

  internal static unsafe UIntTree._Node** GetUIntTreeNodePointer(UIntTree._Node* _Pnode)
  {
    return (UIntTree._Node**) _Pnode;
  }

  /// <summary>
  /// Forward step for the unsigned-int tree; AdvanceUIntTreeIteratorBack below steps the other way
  /// through RetreatUIntTreeNode.
  /// </summary>
  internal static unsafe UIntTreeIterator* AdvanceUIntTreeIterator(UIntTreeIterator* self)
  {
    Module1.AdvanceUIntTreeNode((UIntTreeIteratorBase*) self);
    return self;
  }

  /// <summary>
  /// Null input does nothing. Otherwise the base part is destroyed first and the memory freed
  /// second, the same order as DestroyRegexImplHolder.
  /// </summary>
  internal static unsafe void DeleteRegexData(RegexData* x)
  {
    if (x == null)
      return;
    Module1.DestroyRegexDataBase((RegexDataBase*) x);
    Module1.delete(x);
  }

  /// <summary>
  /// Reinterprets the holder as the WideString it stores at offset 0.
  /// </summary>
  internal static unsafe WideString* GetWideStringPointer(WideStringValue* _Val)
  {
    return (WideString*) _Val;
  }

  internal static unsafe uint* GetUIntPointer(UIntValue* _Val)
  {
    return (uint*) _Val;
  }

  /// <summary>
  /// The three Traits holder destructors cast to the held type and forward; each holder is assumed
  /// to start with that object.
  /// </summary>
  internal static unsafe void DestroyTraitsCacheHolder(TraitsCacheHolder* self)
  {
    Module1.DestroyTraitsCache((TraitsCache*) self);
  }

  internal static unsafe void DestroyTraitsMapHolder(TraitsMapHolder* self)
  {
    Module1.DestroyTraitsMap((TraitsMap*) self);
  }

  internal static unsafe void DestroyTraitsListHolder(TraitsListHolder* self)
  {
    Module1.DestroyTraitsList((TraitsList*) self);
  }

  internal static unsafe UIntTreeIterator* AdvanceUIntTreeIteratorBack(UIntTreeIterator* self)
  {
    Module1.RetreatUIntTreeNode((UIntTreeIteratorBase*) self);
    return self;
  }

  internal static unsafe void FreeWideCharTreeNodes(WideCharTreeAllocator* self, WideCharTree._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe void FreeWideStringTreeNodes(WideStringTreeAllocator* self, WideStringTree._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe LookupTree._Node** GetLookupTreeNodePointer(LookupTree._Node* _Pnode)
  {
    return (LookupTree._Node**) _Pnode;
  }

  internal static unsafe WideCharTreeIterator* AdvanceWideCharTreeIterator(WideCharTreeIterator* self)
  {
    Module1.AdvanceWideCharTreeNode((WideCharTreeIteratorBase*) self);
    return self;
  }

  internal static unsafe WideStringTreeIterator* AdvanceWideStringTreeIterator(WideStringTreeIterator* self)
  {
    Module1.AdvanceWideStringTreeNode((WideStringTreeIteratorBase*) self);
    return self;
  }

  /// <summary>
  /// Converts one hex digit to its value, or -1 for any other character. The checks run from the
  /// top of the ASCII range down: 'a'..'f' (97..102) subtract 87, so 'a' gives 10; 'A'..'F'
  /// (65..70) subtract 55, so 'F' gives 15; '0'..'9' subtract 48, so '7' gives 7. 'g' (103) fails
  /// the first test and gives -1, and so does ':' (58), which is above '9'.
  /// </summary>
  internal static int ParseHexDigit([MarshalAs(UnmanagedType.U2)] char c)
  {
    if (c > 102U)
      return -1;
    if (c >= 97U)
      return c - 87;
    if (c > 70U)
      return -1;
    if (c >= 65U)
      return c - 55;
    if (c > 57U)
      return -1;
    if (c >= 48U)
      return c - 48;
    return -1;
  }

  /// <summary>
  /// Destroys the entry in place through its base type; the allocator argument is unused and no
  /// memory is freed here.
  /// </summary>
  internal static unsafe void DestroyMapEntryAt(MapEntryAllocator* _Alval, MapEntry* _Pdest)
  {
    Module1.DestroyMapEntry((MapEntryBase*) _Pdest);
  }

  internal static unsafe WideStringTreeIterator* AdvanceWideStringTreeIteratorBack(WideStringTreeIterator* self)
  {
    Module1.RetreatWideStringTreeNode((WideStringTreeIteratorBase*) self);
    return self;
  }

  /// <summary>
  /// Like AssignNodeValue, this constructs the destination from the source rather than assigning
  /// into an existing value.
  /// </summary>
  internal static unsafe void AssignPairValue(PairValueAllocator* _Alval, PairValue* _Pdest, PairValue* _Src)
  {
    Module1.ConstructPairValue(_Alval, _Pdest, _Src);
  }

  internal static unsafe void* GetSharedCountImplThirdTypeInfo(detail.SharedCountImplThird* self, type_info* type)
  {
    return (void*) 0;
  }

  internal static unsafe void* GetSharedCountImplThirdInfo(detail.SharedCountImplThird* self)
  {
    return (void*) 0;
  }

  internal static unsafe WideCharTreeIterator* AdvanceWideCharTreeIteratorBack(WideCharTreeIterator* self)
  {
    Module1.RetreatWideCharTreeNode((WideCharTreeIteratorBase*) self);
    return self;
  }

  /// <summary>
  /// Null-safe: a null cache is skipped. Otherwise the cache is destroyed and then its memory
  /// freed.
  /// </summary>
  internal static unsafe void DeleteRegexMatcherCache(RegexMatcherCache* x)
  {
    if (x == null)
      return;
    Module1.DestroyRegexMatcherCache(x);
    Module1.delete(x);
  }

  internal static unsafe void AssignWideStringValue(WideStringValueAllocator* _Alval, WideStringValue* _Pdest, WideStringValue* _Src)
  {
    Module1.ConstructWideStringHolder(_Alval, _Pdest, _Src);
  }

  /// <summary>
  /// Appends exactly one copy of _Ch: the core routine takes a repeat count, fixed here at 1.
  /// </summary>
  internal static unsafe NarrowString* AppendChar(NarrowString* self, sbyte _Ch)
  {
    return Module1.AppendNarrowCharsCore(self, 1UL, _Ch);
  }

  internal static unsafe void DestroyOutOfRange(out_of_range* self)
  {
    Module1.DestroyException((exception*) self);
  }

  internal static unsafe void DestroyBadDayOfMonth(bad_day_of_month* self)
  {
    Module1.DestroyException((exception*) self);
  }

  internal static unsafe void DestroyBadYear(bad_year* self)
  {
    Module1.DestroyException((exception*) self);
  }

  internal static unsafe void DestroyBadMonth(bad_month* self)
  {
    Module1.DestroyException((exception*) self);
  }

  /// <summary>
  /// The extended file reference is destroyed through its TELDARAFileRef base, so only the base
  /// part's teardown runs here.
  /// </summary>
  internal static unsafe void DestroyFileRefEx(TELDARAFileRefEx* self)
  {
    Module1.DestroyFileRef((TELDARAFileRef*) self);
  }

  /// <summary>
  /// Appends the whole of _Right, using offset 0 and the largest count.
  /// </summary>
  internal static unsafe WideString* AppendWideString(WideString* self, WideString* _Right)
  {
    return Module1.AppendWideStringCore(self, _Right, 0UL, ulong.MaxValue);
  }

  /// <summary>
  /// The vector's first word is its begin pointer; copying it into result yields an iterator at
  /// element 0. An empty vector yields whatever that word holds, which may be null.
  /// </summary>
  internal static unsafe WideStringVectorIterator* CopyIteratorTo(WideStringVector* self, WideStringVectorIterator* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  /// <summary>
  /// Sets the iterator to null; it then compares equal only to other null iterators.
  /// </summary>
  internal static unsafe WideStringVectorIterator* ClearIterator(WideStringVectorIterator* self)
  {
    *(long*) self = 0L;
    return self;
  }

  /// <summary>
  /// The iterator is a bare element pointer, so dereferencing is just returning it; no end-of-range
  /// check is made.
  /// </summary>
  internal static unsafe WideString* GetIteratorValue(WideStringVectorIterator* self)
  {
    return (WideString*) *(long*) self;
  }

  /// <summary>
  /// Moves the raw pointer on by one WideString; two advances from element 0 land on element 2, 2 *
  /// sizeof(WideString) bytes further on.
  /// </summary>
  internal static unsafe WideStringVectorIterator* AdvanceIterator(WideStringVectorIterator* self)
  {
    *(long*) self = *(long*) self + sizeof (WideString);
    return self;
  }

  /// <summary>
  /// Iterators differ exactly when their raw pointers differ.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqualConstIterator(WideStringVectorConstIterator* self, WideStringVectorConstIterator* _Right)
  {
    return *(long*) self != *(long*) _Right;
  }

  /// <summary>
  /// Overwrites the stored pointer; whatever it held before is not released here, so ownership of
  /// the old object stays with the caller.
  /// </summary>
  internal static unsafe FunctionDebugPtr* AssignDebugPointer(FunctionDebugPtr* self, FunctionDebug* _Ptr)
  {
    *(long*) self = (long) _Ptr;
    return self;
  }

  /// <summary>
  /// Both this and GetDebugPointerCopy return the same stored pointer; neither copies the
  /// FunctionDebug object.
  /// </summary>
  internal static unsafe FunctionDebug* GetDebugPointer(FunctionDebugPtr* self)
  {
    return (FunctionDebug*) *(long*) self;
  }

  internal static unsafe FunctionDebug* GetDebugPointerCopy(FunctionDebugPtr* self)
  {
    return (FunctionDebug*) *(long*) self;
  }

  internal static unsafe void FreeStringBlock(WideStringAllocator* self, WideString* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  internal static unsafe WideString* GetConstIteratorValue(WideStringVectorConstIterator* self)
  {
    return (WideString*) *(long*) self;
  }

  internal static unsafe WideStringVectorConstIterator* AdvanceConstIterator(WideStringVectorConstIterator* self)
  {
    *(long*) self = *(long*) self + sizeof (WideString);
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsEqualConstIterator(WideStringVectorConstIterator* self, WideStringVectorConstIterator* _Right)
  {
    return *(long*) self == *(long*) _Right;
  }

  /// <summary>
  /// Shares CopyOrMoveFileRef with MoveFileRefKeepSource; the only difference between them is the
  /// final flag, false here and true there.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CopyFileRefKeepSource(
    TELDARAFileRefEx* self,
    TELDARAFileRef* destRef,
    WideString* addSrcFileName,
    WideString* addDestItemName)
  {
    return Module1.CopyOrMoveFileRef(self, destRef, addSrcFileName, addDestItemName, false);
  }

  /// <summary>
  /// Passes true as the final flag to the shared routine; everything else matches
  /// CopyFileRefKeepSource.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool MoveFileRefKeepSource(
    TELDARAFileRefEx* self,
    TELDARAFileRef* destRef,
    WideString* addSrcFileName,
    WideString* addDestItemName)
  {
    return Module1.CopyOrMoveFileRef(self, destRef, addSrcFileName, addDestItemName, true);
  }

  /// <summary>
  /// GCHandle.Alloc(null) makes a normal handle with no target, and its value goes into the slot's
  /// first word. From then on SetFileSystemInfos replaces the target, GetFileSystemInfos reads it,
  /// and FreeHandleSlot releases it; a normal handle keeps its target alive without pinning it.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe FileInfoHandle* AllocateHandleSlot(FileInfoHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeHandleSlot(FileInfoHandle* self)
  {
    // Releases the handle and zeroes the slot. A later Get or Free on the zeroed slot converts
    // IntPtr.Zero to a GCHandle, which throws InvalidOperationException.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe FileInfoHandle* SetFileSystemInfos(FileInfoHandle* self, FileSystemInfo[] t)
  {
    // Retargets the existing handle instead of allocating a new one, so AllocateHandleSlot must
    // have run first; the array passed in stays alive as long as the handle does.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe FileSystemInfo[] GetFileSystemInfos(FileInfoHandle* self)
  {
    // Returns null when no array was set; a target of another type would throw
    // InvalidCastException at the cast.
    return (FileSystemInfo[]) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Frees the buffer addressed by the holder's first word and leaves that word unchanged.
  /// </summary>
  internal static unsafe void FreeByteBuffer(ByteBufferHolder* self)
  {
    Module1.delete((void*) *(long*) self);
  }

  internal static unsafe void FreeFileRefTreeNodes(FileRefTreeAllocator* self, FileRefTree._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// A time value is special when it is one of three sentinels: long.MinValue, long.MaxValue, or
  /// long.MaxValue - 1 (9223372036854775806). GetSpecialValue maps the same three to neg_infin,
  /// pos_infin and not_a_date_time.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsTimeSpecial(TimeRep* self)
  {
    long value = *(long*) self;
    return value == long.MinValue || value == long.MaxValue || value == 9223372036854775806L;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDateSpecial(DateRep* self)
  {
    // The date is read as 32 bits unsigned, and three values count as special: 0, 0xFFFFFFFF and
    // 0xFFFFFFFE. Any other day number is ordinary.
    uint value = (uint) *(int*) self;
    return value == 0U || value == uint.MaxValue || value == 4294967294U;
  }

  /// <summary>
  /// Nulls the list iterator's node pointer; the const variant below does the same.
  /// </summary>
  internal static unsafe VariableListIterator* ClearVariableListIterator(VariableListIterator* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe TELDARAVariable* GetIteratorVariable(VariableListIterator* self)
  {
    // The iterator holds a list-node address, and the variable sits 16 bytes into that node, after
    // the leading pointer-sized fields. GetNodeVariable applies the same offset to a node.
    return (TELDARAVariable*) (*(long*) self + 16L);
  }

  internal static unsafe VariableListConstIterator* ClearVariableListConstIterator(VariableListConstIterator* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe TELDARAVariable* GetNodeVariable(VariableListNode* self)
  {
    return (TELDARAVariable*) (*(long*) self + 16L);
  }

  /// <summary>
  /// Forwards to SetFileRefPathCore and returns its success flag unchanged.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SetFileRefPath(TELDARAFileRef* self, WideString* newPath)
  {
    return Module1.SetFileRefPathCore(self, newPath);
  }

  /// <summary>
  /// Each AutoPtr and Ptr destroyer reads the owned fmx pointer from the wrapper's first word and
  /// hands it to the matching Delete routine; the word is not cleared afterwards.
  /// </summary>
  internal static unsafe void DestroyBinaryDataAutoPtr(fmx.BinaryDataAutoPtr* self)
  {
    Module1.DeleteBinaryData((fmx.BinaryData*) *(long*) self);
  }

  internal static unsafe void DestroyQuadCharAutoPtr(fmx.QuadCharAutoPtr* self)
  {
    Module1.DeleteQuadChar((fmx.QuadChar*) *(long*) self);
  }

  internal static unsafe void DestroyTextAutoPtr(fmx.TextAutoPtr* self)
  {
    Module1.DeleteText((fmx.Text*) *(long*) self);
  }

  internal static unsafe void DestroyLocaleAutoPtr(fmx.LocaleAutoPtr* self)
  {
    Module1.DeleteLocale((fmx.Locale*) *(long*) self);
  }

  internal static unsafe void DestroyQuadCharPtr(QuadCharPtr* self)
  {
    Module1.DeleteQuadChar((fmx.QuadChar*) *(long*) self);
  }

  /// <summary>
  /// GetQuadChar and GetQuadCharCopy are identical: both return the raw pointer and transfer no
  /// ownership.
  /// </summary>
  internal static unsafe fmx.QuadChar* GetQuadChar(QuadCharPtr* self)
  {
    return (fmx.QuadChar*) *(long*) self;
  }

  internal static unsafe fmx.QuadChar* GetQuadCharCopy(QuadCharPtr* self)
  {
    return (fmx.QuadChar*) *(long*) self;
  }

  internal static unsafe void DestroyLocalePtr(LocalePtr* self)
  {
    Module1.DeleteLocale((fmx.Locale*) *(long*) self);
  }

  internal static unsafe fmx.Locale* GetLocale(LocalePtr* self)
  {
    return (fmx.Locale*) *(long*) self;
  }

  internal static unsafe void DestroyBinaryDataPtr(BinaryDataPtr* self)
  {
    Module1.DeleteBinaryData((fmx.BinaryData*) *(long*) self);
  }

  internal static unsafe fmx.BinaryData* GetBinaryData(BinaryDataPtr* self)
  {
    return (fmx.BinaryData*) *(long*) self;
  }

  internal static unsafe fmx.BinaryData* GetBinaryDataCopy(BinaryDataPtr* self)
  {
    return (fmx.BinaryData*) *(long*) self;
  }

  internal static unsafe void DestroyTextPtr(TextPtr* self)
  {
    Module1.DeleteText((fmx.Text*) *(long*) self);
  }

  internal static unsafe fmx.Text* GetText(TextPtr* self)
  {
    return (fmx.Text*) *(long*) self;
  }

  internal static unsafe fmx.Text* GetTextCopy(TextPtr* self)
  {
    return (fmx.Text*) *(long*) self;
  }

  /// <summary>
  /// Element address is begin + pos * sizeof(WideString), so pos 3 gives the fourth element; there
  /// is no bounds check, so a pos at or past the size gives an address outside the live elements.
  /// </summary>
  internal static unsafe WideString* GetIteratorAtPosition(WideStringVector* self, ulong _Pos)
  {
    return (WideString*) ((long) (_Pos * (ulong) sizeof (WideString)) + *(long*) self);
  }

  internal static unsafe WideString* GetIteratorBase(WideStringVectorIterator* self)
  {
    return (WideString*) *(long*) self;
  }

  internal static unsafe void DestroyExprEnvAutoPtr(fmx.ExprEnvAutoPtr* self)
  {
    Module1.DeleteExprEnv((fmx.ExprEnv*) *(long*) self);
  }

  internal static unsafe void DestroyExprEnvPtr(ExprEnvPtr* self)
  {
    Module1.DeleteExprEnv((fmx.ExprEnv*) *(long*) self);
  }

  internal static unsafe fmx.ExprEnv* GetExprEnv(ExprEnvPtr* self)
  {
    return (fmx.ExprEnv*) *(long*) self;
  }

  /// <summary>
  /// Same arithmetic as GetIteratorAtPosition.
  /// </summary>
  internal static unsafe WideString* GetIteratorAtPositionAlt(WideStringVector* self, ulong _Pos)
  {
    return (WideString*) ((long) (_Pos * (ulong) sizeof (WideString)) + *(long*) self);
  }

  /// <summary>
  /// Const flavour of CopyIteratorTo: begin pointer copied into result.
  /// </summary>
  internal static unsafe WideStringVectorConstIterator* CopyConstIteratorTo(WideStringVector* self, WideStringVectorConstIterator* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  /// <summary>
  /// The layout-tree iterator holds a node address, and the DWLayoutObject sits 40 bytes into that
  /// node; GetLayoutObjectFromIteratorAlt applies the same offset.
  /// </summary>
  internal static unsafe DWLayoutObject* GetLayoutObjectFromIterator(LayoutTree.iterator_base* self)
  {
    return (DWLayoutObject*) (*(long*) self + 40L);
  }

  /// <summary>
  /// Sibling iterators match when their node pointers match; IsSiblingNotEqual is the exact
  /// negation.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSiblingEqual(LayoutTree.sibling_iterator* self, LayoutTree.sibling_iterator* other)
  {
    return *(long*) other == *(long*) self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSiblingNotEqual(LayoutTree.sibling_iterator* self, LayoutTree.sibling_iterator* other)
  {
    return *(long*) other != *(long*) self;
  }

  /// <summary>
  /// Writes the horizontal and vertical spacing for one kind of layout object through the two out
  /// pointers.
  /// </summary>
  internal static unsafe void getLayoutObjectSpacing(
    DWLOSpaceType type,
    int* outHoriz,
    int* outVert)
  {
    // If either pointer is null, neither value is written, even when the other pointer is usable.
    if (outHoriz == null || outVert == null)
      return;
    switch (type)
    {
      // Labels, buttons and popups share 14 by 14.
      case DWLOSpaceType.DWLOST_Label:
        *outHoriz = 14;
        *outVert = 14;
        break;
      case DWLOSpaceType.DWLOST_Button:
        *outHoriz = 14;
        *outVert = 14;
        break;
      // Radio buttons are the asymmetric case: 8 horizontal, 22 vertical.
      case DWLOSpaceType.DWLOST_RadioButton:
        *outHoriz = 8;
        *outVert = 22;
        break;
      case DWLOSpaceType.DWLOST_StaticText:
        *outHoriz = 10;
        *outVert = 10;
        break;
      case DWLOSpaceType.DWLOST_CheckBox:
        *outHoriz = 8;
        *outVert = 8;
        break;
      case DWLOSpaceType.DWLOST_Popup:
        *outHoriz = 14;
        *outVert = 14;
        break;
      case DWLOSpaceType.DWLOST_EditText:
        *outHoriz = 4;
        *outVert = 4;
        break;
      case DWLOSpaceType.DWLOST_Web:
        *outHoriz = 4;
        *outVert = 4;
        break;
      // Pictures and picture frames get horizontal spacing 6 and no vertical spacing at all.
      case DWLOSpaceType.DWLOST_Picture:
        *outHoriz = 6;
        *outVert = 0;
        break;
      case DWLOSpaceType.DWLOST_PictureFrame:
        *outHoriz = 6;
        *outVert = 0;
        break;
      case DWLOSpaceType.DWLOST_ListBox:
        *outHoriz = 8;
        *outVert = 4;
        break;
      case DWLOSpaceType.DWLOST_Border:
        *outHoriz = 4;
        *outVert = 4;
        break;
      // Scripting edit text gets the largest vertical value in the table, 28, against 6
      // horizontally.
      case DWLOSpaceType.DWLOST_ScriptingEditText:
        *outHoriz = 6;
        *outVert = 28;
        break;
      case DWLOSpaceType.DWLOST_TabSet:
        *outHoriz = 14;
        *outVert = 10;
        break;
      // An unlisted type writes nothing, so the caller's variables keep whatever they held before
      // the call; callers should initialise them.
      default:
        break;
    }
  }

  /// <summary>
  /// Default event handlers: every OnEvent method here has an empty body, so raising an event
  /// through them has no effect.
  /// </summary>
  internal static unsafe void OnEventNone(DWEvents* self)
  {
  }

  internal static unsafe void OnEventBool(DWEvents* self, bool* value)
  {
  }

  internal static unsafe void OnEventTwoStrings(DWEvents* self, int objectID, WideString* first, WideString* second)
  {
  }

  internal static unsafe void OnEventInt(DWEvents* self, int objectID)
  {
  }

  internal static unsafe void OnEventIntBool(DWEvents* self, int objectID, bool* value)
  {
  }

  internal static unsafe void OnEventIntString(DWEvents* self, int objectID, WideString* text)
  {
  }

  internal static unsafe void OnEventIntAlt(DWEvents* self, int objectID)
  {
  }

  /// <summary>
  /// The handled flag is left as the caller set it; nothing here marks the key as consumed.
  /// </summary>
  internal static unsafe void OnEventKey(DWEvents* self, int objectID, [MarshalAs(UnmanagedType.U2)] char key, short modifiers, bool* handled)
  {
  }

  internal static unsafe void OnEventIntRaise(DWEvents* self, int objectID)
  {
  }

  internal static unsafe void OnEventIntClose(DWEvents* self, int objectID)
  {
  }

  internal static unsafe void OnEventIntResize(DWEvents* self, int objectID)
  {
  }

  internal static unsafe void OnEventKeyAlt(DWEvents* self, int objectID, [MarshalAs(UnmanagedType.U2)] char key, short modifiers, bool* handled)
  {
  }

  internal static unsafe void OnEventIntIntBool(DWEvents* self, int objectID, int value, [MarshalAs(UnmanagedType.U1)] bool flag)
  {
  }

  internal static unsafe void OnEventIntIntBoolAlt(DWEvents* self, int objectID, int value, [MarshalAs(UnmanagedType.U1)] bool flag)
  {
  }

  /// <summary>
  /// Also empty: a camera view change is ignored by this default.
  /// </summary>
  internal static unsafe void OnCameraViewChanged(DWEvents* self, int cameraViewID)
  {
  }

  /// <summary>
  /// A simple dialog is the full messageDialog call with the three middle arguments fixed at zero
  /// and the width passed last.
  /// </summary>
  internal static unsafe DWModalResult simpleMessageDialog(
    WideString* messageText,
    int maxWidth,
    DWMessageDialogType messageDialogType)
  {
    return Module1.messageDialog(messageText, messageDialogType, 0L, 0L, 0L, maxWidth);
  }

  /// <summary>
  /// Context-menu slot: allocated with no target; readers get null until something sets a target on
  /// the handle.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe ContextMenuHandle* AllocateContextMenuHandle(ContextMenuHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeContextMenuHandle(ContextMenuHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe MenuItemHandle* AllocateMenuItemHandle(MenuItemHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  /// <summary>
  /// This overload allocates the handle with the menu item already as its target, so no separate
  /// set step is needed; it writes a new handle into the slot whatever the slot held.
  /// </summary>
  internal static unsafe MenuItemHandle* AllocateMenuItemHandle(MenuItemHandle* self, ToolStripMenuItem t)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(t);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeMenuItemHandle(MenuItemHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecuritySafeCritical]
  internal static unsafe ContextMenuStrip GetContextMenuFromHandle(ContextMenuHandle* self)
  {
    return (ContextMenuStrip) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [SecuritySafeCritical]
  internal static unsafe ToolStripMenuItem GetMenuItemFromHandle(MenuItemHandle* self)
  {
    return (ToolStripMenuItem) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Searches depth-first for the control whose Tag equals objectID and returns the first match, or
  /// null if none. Each child is checked before its own children, so a match at a shallower level
  /// beats deeper ones in the same branch.
  /// </summary>
  internal static unsafe Control FindControlByObjectId(
    DynamicWindow* self,
    Control container,
    int objectID)
  {
    IEnumerator enumerator = null;
    Control control = null;
    // An empty container is skipped, so the enumerator stays null and the dispose check below does
    // nothing.
    if (container.Controls.Count != 0)
    {
      enumerator = container.Controls.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Control current = enumerator.Current as Control;
        if (current == null)
          continue;
        // Tag is unboxed as an int, so every child reached must carry a boxed int there; a null or
        // non-int Tag throws before the search can continue.
        if (objectID == (int) current.Tag)
        {
          control = current;
          break;
        }
        // Recurses into a child that has children of its own and stops the outer loop as soon as
        // the deeper search finds a hit.
        if (current.Controls.Count != 0)
        {
          control = Module1.FindControlByObjectId(self, current, objectID);
          if (control != null)
            break;
        }
      }
    }
    // Disposes the enumerator if it supports IDisposable, whether the loop ended early or not.
    if (enumerator is IDisposable disposable)
      disposable.Dispose();
    return control;
  }

  /// <summary>
  /// When the window has no mutex the call does nothing; otherwise the mutex is released once, so
  /// each earlier successful wait should be matched by one call here.
  /// </summary>
  internal static unsafe void ReleaseWindowMutex(DynamicWindow* self)
  {
    if (Module1.GetWindowMutex(self) == null)
      return;
    Module1.ReleaseMutex(Module1.GetWindowMutex(self));
  }

  /// <summary>
  /// Form slot: same allocate, set, get and free cycle as the other handle slots; SetFormHandle
  /// needs this to have run first.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe FormHandle* AllocateFormHandle(FormHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeFormHandle(FormHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  /// <summary>
  /// Retargets the existing handle to the form, so the form stays reachable for the garbage
  /// collector while the slot holds it.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe FormHandle* SetFormHandle(FormHandle* self, Form t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe Form GetFormFromHandle(FormHandle* self)
  {
    return (Form) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe WinEventsHandle* AllocateWinEventsHandle(WinEventsHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeWinEventsHandle(WinEventsHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  /// <summary>
  /// Retargets the existing handle; AllocateWinEventsHandle must have run first.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe WinEventsHandle* SetWinEventsHandle(WinEventsHandle* self, DWWinEvents t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe DWWinEvents GetWinEventsFromHandle(WinEventsHandle* self)
  {
    return (DWWinEvents) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe ToolTipHandle* AllocateToolTipHandle(ToolTipHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeToolTipHandle(ToolTipHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  /// <summary>
  /// Stores the tooltip as the handle's target without allocating a new handle.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe ToolTipHandle* SetToolTipHandle(ToolTipHandle* self, ToolTip t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe ToolTip GetToolTipFromHandle(ToolTipHandle* self)
  {
    return (ToolTip) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Identical to GetContextMenuFromHandle.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe ContextMenuStrip GetContextMenuFromHandleAlt(ContextMenuHandle* self)
  {
    return (ContextMenuStrip) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Passes a forward_iterator_tag so the core insert runs the forward-iterator path.
  /// </summary>
  internal static unsafe void InsertRangeForward(WideStringVector* self, WideStringVectorConstIterator _Where, WideStringVectorConstIterator _First, WideStringVectorConstIterator _Last)
  {
    Module1.InsertRangeCore(self, _Where, _First, _Last, default(forward_iterator_tag));
  }

  internal static unsafe DWLayoutObject* GetLayoutObjectFromIteratorAlt(LayoutTree.iterator_base* self)
  {
    return (DWLayoutObject*) (*(long*) self + 40L);
  }

  /// <summary>
  /// Shared flag read by the config-lock helpers; it decides whether the unlock helpers release
  /// their mutexes.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool teldaraMultiThreaded()
  {
    return Module1._teldaraMultiThreaded;
  }

  /// <summary>
  /// Changing this while a config lock is held changes what the unlock helpers do: turning it off
  /// in between makes them skip the release.
  /// </summary>
  internal static void setTELDARAMultiThreaded([MarshalAs(UnmanagedType.U1)] bool newValue)
  {
    Module1._teldaraMultiThreaded = newValue;
  }

  /// <summary>
  /// Releases the config mutex only in multi-threaded mode; in single-threaded mode this is a
  /// no-op.
  /// </summary>
  internal static unsafe void unlockTELDARAConfigLock()
  {
    if (!Module1._teldaraMultiThreaded)
      return;
    Module1.ReleaseMutex(Module1._teldaraConfigLock);
  }

  /// <summary>
  /// Converts hours, minutes, seconds and a sub-second count into one microsecond total, with the
  /// sub-second part added as given.
  /// </summary>
  internal static long ToMicroseconds(int hours, int minutes, int seconds, long fs)
  {
    // All-non-negative case: 1 h, 2 min, 3 s and 4 gives ((1 * 60 + 2) * 60 + 3) * 1000000 + 4 =
    // 3723000004.
    if (hours >= 0 && minutes >= 0 && seconds >= 0 && fs >= 0L)
      return ((hours * 60L + minutes) * 60L + seconds) * 1000000L + fs;
    // If any field is negative, the absolute values of all fields are added and the sum is
    // negated: -1 h with 30 min gives -(5400 * 1000000) = -5400000000, not -1800000000.
    int absHours = hours < 0 ? -hours : hours;
    int absMinutes = minutes < 0 ? -minutes : minutes;
    int absSeconds = seconds < 0 ? -seconds : seconds;
    long absFs = fs < 0L ? -fs : fs;
    return -absFs - ((absHours * 60L + absMinutes) * 60L + absSeconds) * 1000000L;
  }

  /// <summary>
  /// Same sentinels as IsTimeSpecial: long.MaxValue - 1 gives not_a_date_time, long.MinValue gives
  /// neg_infin, long.MaxValue gives pos_infin, and any other value gives not_special.
  /// </summary>
  internal static unsafe special_values GetSpecialValue(TimeRep* self)
  {
    long value = *(long*) self;
    if (value == 9223372036854775806L)
      return special_values.not_a_date_time;
    if (value == long.MinValue)
      return special_values.neg_infin;
    if (value != long.MaxValue)
      return special_values.not_special;
    return special_values.pos_infin;
  }

  /// <summary>
  /// Empty: destroying a thread object here does not stop, join or release anything.
  /// </summary>
  internal static unsafe void DestroyThread(TELDARAThread* self)
  {
  }

  internal static unsafe void DestroyFixPtAutoPtr(fmx.FixPtAutoPtr* self)
  {
    Module1.DeleteFixPt((fmx.FixPt*) *(long*) self);
  }

  internal static unsafe void DestroyFixPtPtr(FixPtPtr* self)
  {
    Module1.DeleteFixPt((fmx.FixPt*) *(long*) self);
  }

  /// <summary>
  /// Inserts _Val before _Where through InsertWideStringAt, which writes the new iterator into
  /// result, then returns result.
  /// </summary>
  internal static unsafe WideStringVectorIterator* InsertAndReturnIterator(WideStringVector* self, WideStringVectorIterator* result, WideStringVectorConstIterator _Where, WideString* _Val)
  {
    Module1.InsertWideStringAt(self, result, _Where, _Val);
    return result;
  }

  internal static unsafe void DestroyImageVectorObject(ImageVector* self)
  {
    Module1.DestroyImageVector(self);
  }

  /// <summary>
  /// Same base-plus-offset addressing as GetIteratorAtPosition, using sizeof(Magick.Image); no
  /// bounds check.
  /// </summary>
  internal static unsafe Magick.Image* GetImageAtPosition(ImageVector* self, ulong _Pos)
  {
    return (Magick.Image*) ((long) (_Pos * (ulong) sizeof (Magick.Image)) + *(long*) self);
  }

  internal static unsafe void FreeImageBlock(ImageAllocator* self, Magick.Image* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Copies _Src into the slot at _Pdest. The done flag tracks whether the copy finished; a null
  /// destination counts as finished without copying.
  /// </summary>
  internal static unsafe void AssignImageAt(ImageAllocator* _Alval, Magick.Image* _Pdest, Magick.Image* _Src)
  {
    bool done = false;
    try
    {
      if (_Pdest == null)
      {
        done = true;
      }
      else
      {
        Module1.AssignImage(_Pdest, _Src);
        done = true;
      }
    }
    finally
    {
      // Reached with done false only when AssignImage throws. The call goes to the empty
      // two-pointer delete, so nothing is freed and the exception continues upward.
      if (!done)
        Module1.delete(_Pdest, _Pdest);
    }
  }

  /// <summary>
  /// Registers OnPluginExit with _atexit_m.
  /// </summary>
  internal static unsafe void RegisterPluginExit()
  {
    Module1._atexit_m(&Module1.OnPluginExit);
  }

  /// <summary>
  /// Returns the stored API version; the envIsFM helpers below compare this number against fixed
  /// thresholds.
  /// </summary>
  internal static short constFMAPIVersion()
  {
    return Module1._constFMAPIVersion;
  }

  internal static byte constFMProduct()
  {
    return Module1._constFMProduct;
  }

  /// <summary>
  /// Same rule as unlockTELDARAConfigLock, but for the plugin config mutex.
  /// </summary>
  internal static unsafe void unlockPluginConfigLock()
  {
    if (!Module1.teldaraMultiThreaded())
      return;
    Module1.ReleaseMutex(Module1._pluginConfigLock);
  }

  /// <summary>
  /// Returns the shared config array pointer without taking any lock; callers that need the lock
  /// take it themselves.
  /// </summary>
  internal static unsafe TELDARAVariableArray* pluginConfig()
  {
    return Module1._pluginConfig;
  }

  internal static unsafe void DestroyPluginVariablesVectorObject(PluginVariablesVector* self)
  {
    Module1.DestroyPluginVariablesVector(self);
  }

  internal static unsafe void FreePluginVariablesBlock(
    PluginVariablesPointerAllocator* self,
    PluginVariables** _Ptr,
    ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// The three glue functions forward their arguments unchanged to the matching plugin handlers.
  /// </summary>
  internal static void glueIdle(byte idleLevel, ulong sessionID)
  {
    Module1.pluginFMIdle(idleLevel, sessionID);
  }

  internal static void glueSessionShutdown(ulong sessionID)
  {
    Module1.pluginFMSessionShutdown(sessionID);
  }

  internal static void glueFileShutdown(ulong sessionID, ulong fileID)
  {
    Module1.pluginFMFileShutdown(sessionID, fileID);
  }

  /// <summary>
  /// Orders two date-times by their tick counts; equal ticks give false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDateTimeLess(TELDARADateTime* self, TELDARADateTime* compareDateTime)
  {
    return Module1.GetDateTimeTicks(self) < Module1.GetDateTimeTicks(compareDateTime);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDateTimeGreater(TELDARADateTime* self, TELDARADateTime* compareDateTime)
  {
    // Greater is written as "other < self", so it needs only the less-than test on ticks.
    return Module1.GetDateTimeTicks(compareDateTime) < Module1.GetDateTimeTicks(self);
  }

  /// <summary>
  /// Session shutdown clears the variables stored for that session id.
  /// </summary>
  internal static void pluginFMSessionShutdown(ulong sessionID)
  {
    Module1.pluginVariablesCleanup(sessionID);
  }

  /// <summary>
  /// Empty: file shutdown triggers no cleanup.
  /// </summary>
  internal static void pluginFMFileShutdown(ulong sessionID, ulong fileID)
  {
  }

  /// <summary>
  /// Reads the owned DateTime pointer from the first word and deletes it.
  /// </summary>
  internal static unsafe void DestroyDateTimeAutoPtr(fmx.DateTimeAutoPtr* self)
  {
    Module1.DeleteDateTime((fmx.DateTime*) *(long*) self);
  }

  internal static unsafe void DestroyDateTimePtr(DateTimePtr* self)
  {
    Module1.DeleteDateTime((fmx.DateTime*) *(long*) self);
  }

  internal static unsafe void RegisterDebugExit()
  {
    Module1._atexit_m(&Module1.OnDebugExit);
  }

  internal static unsafe void RegisterDebugExitAlt()
  {
    Module1._atexit_m(&Module1.OnDebugExitAlt);
  }

  internal static unsafe void RegisterDebugExitSecond()
  {
    Module1._atexit_m(&Module1.OnDebugExitSecond);
  }

  /// <summary>
  /// The getters debugMode, extraDebugInfo and useSystemLog return shared static settings with no
  /// locking.
  /// </summary>
  internal static DebugModeType debugMode()
  {
    return Module1._debugMode;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool extraDebugInfo()
  {
    return Module1._extraDebugInfo;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool useSystemLog()
  {
    return Module1._useSystemLog;
  }

  /// <summary>
  /// Closes the debug lock only if it was created, then clears the flag, so a second call does
  /// nothing.
  /// </summary>
  internal static unsafe void destroyDebugLock()
  {
    if (Module1._debugLockCreated)
      Module1.CloseHandle(Module1._debugLock);
    Module1._debugLockCreated = false;
  }

  /// <summary>
  /// Empty: no call stack is logged.
  /// </summary>
  internal static void logCallStack()
  {
  }

  internal static unsafe fmx.ExprEnv* GetExprEnvAlt(ExprEnvPtr* self)
  {
    return (fmx.ExprEnv*) *(long*) self;
  }

  internal static unsafe void FreeDebugVariablesBlock(
    DebugVariablesPointerAllocator* self,
    DebugVariables** _Ptr,
    ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Appends one copy of _Ch.
  /// </summary>
  internal static unsafe WideString* AppendWideChar(WideString* self, [MarshalAs(UnmanagedType.U2)] char _Ch)
  {
    return Module1.AppendWideStringCore(self, 1UL, _Ch);
  }

  /// <summary>
  /// Copies _Src into the slot at _Pdest; a null destination is a no-op. If CopyVariable throws,
  /// the finally block calls the empty two-pointer delete, so nothing is released and the exception
  /// propagates.
  /// </summary>
  internal static unsafe void AssignVariableWithCleanup(VariableAllocator* _Alval, TELDARAVariable* _Pdest, TELDARAVariable* _Src)
  {
    bool done = false;
    try
    {
      if (_Pdest == null)
      {
        done = true;
      }
      else
      {
        Module1.CopyVariable(_Pdest, _Src);
        done = true;
      }
    }
    finally
    {
      if (!done)
        Module1.delete(_Pdest, _Pdest);
    }
  }

  /// <summary>
  /// Passes 0 and a _Nonscalar_ptr_iterator_tag so FillVariablesCore takes its per-element path for
  /// _Count copies of *_Pval.
  /// </summary>
  internal static unsafe void FillVariables(
    TELDARAVariable* _First,
    int _Count,
    TELDARAVariable* _Pval,
    VariableAllocator* _Al)
  {
    Module1.FillVariablesCore(_First, _Count, _Pval, _Al, 0L, default(_Nonscalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Body identical to AssignVariableWithCleanup: same null handling and same no-op cleanup on a
  /// throw.
  /// </summary>
  internal static unsafe void AssignVariable(VariableAllocator* _Alval, TELDARAVariable* _Pdest, TELDARAVariable* _Src)
  {
    bool done = false;
    try
    {
      if (_Pdest == null)
      {
        done = true;
      }
      else
      {
        Module1.CopyVariable(_Pdest, _Src);
        done = true;
      }
    }
    finally
    {
      if (!done)
        Module1.delete(_Pdest, _Pdest);
    }
  }

  /// <summary>
  /// Supplies a forward_iterator_tag to the core insert, despite the method's name.
  /// </summary>
  internal static unsafe void InsertRangeBidirectional(VariableList* self, VariableListConstIterator _Where, VariableListConstIterator _First, VariableListConstIterator _Last)
  {
    Module1.InsertRangeBidirectionalCore(self, _Where, _First, _Last, default(forward_iterator_tag));
  }

  /// <summary>
  /// Stores the mask as given; fileChooseScriptSteps does the same for its own mask.
  /// </summary>
  internal static void fileChooseFunctions(uint mask)
  {
    Module1._fileFuncMask = mask;
  }

  internal static void fileChooseScriptSteps(uint mask)
  {
    Module1._fileSSMask = mask;
  }

  /// <summary>
  /// Written as "not (other &lt; self)", so equal ticks count as less-or-equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDateTimeLessOrEqual(TELDARADateTime* self, TELDARADateTime* compareDateTime)
  {
    return !(Module1.GetDateTimeTicks(compareDateTime) < Module1.GetDateTimeTicks(self));
  }

  internal static unsafe void DestroyDataAutoPtr(fmx.DataAutoPtr* self)
  {
    Module1.DeleteData((fmx.Data*) *(long*) self);
  }

  internal static unsafe void DestroyDataPtr(DataPtr* self)
  {
    Module1.DeleteData((fmx.Data*) *(long*) self);
  }

  internal static unsafe fmx.Data* GetData(DataPtr* self)
  {
    return (fmx.Data*) *(long*) self;
  }

  internal static unsafe FMPScript* GetScript(ScriptPtr* self)
  {
    return (FMPScript*) *(long*) self;
  }

  /// <summary>
  /// True for characters treated as whitespace: control codes 9 to 13, space, U+0085, U+00A0,
  /// U+1680, U+180E, U+2000 to U+200A, U+200C, U+2028, U+2029, U+202F, U+205F and U+3000. Anything
  /// else, including U+200B, returns false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool charIsSpace([MarshalAs(UnmanagedType.U2)] char test)
  {
    // Range check for 9..13: tab, line feed, vertical tab, form feed and carriage return.
    if (test >= 9U && test <= 13U)
      return true;
    switch (test)
    {
      case ' ':
      case '\x0085':
      case '\x00A0':
      case '\x1680':
      case '\x180E':
        return true;
    }
    // 8192..8202 is U+2000..U+200A, the run of fixed-width spaces.
    if (test >= 8192U && test <= 8202U)
      return true;
    switch (test)
    {
      case '\x200C':
      case '\x2028':
      case '\x2029':
      case '\x202F':
      case '\x205F':
      case '\x3000':
        return true;
    }
    return false;
  }

  internal static unsafe void DestroyDataVectAutoPtr(fmx.DataVectAutoPtr* self)
  {
    Module1.DeleteDataVect((fmx.DataVect*) *(long*) self);
  }

  internal static unsafe void DestroyRowVectAutoPtr(fmx.RowVectAutoPtr* self)
  {
    Module1.DeleteRowVect((fmx.RowVect*) *(long*) self);
  }

  /// <summary>
  /// Each envIsFM check is "constFMAPIVersion() &gt;= N", with N running from 52 to 57 through
  /// these six helpers, so a stored version of 54 makes the first three true and the last three
  /// false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool envIsFM_11_0_Plus()
  {
    return Module1.constFMAPIVersion() >= 52;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool envIsFM_12_0_Plus()
  {
    return Module1.constFMAPIVersion() >= 53;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool envIsFM_13_0_Plus()
  {
    return Module1.constFMAPIVersion() >= 54;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool envIsFM_14_0_Plus()
  {
    return Module1.constFMAPIVersion() >= 55;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool envIsFM_15_0_Plus()
  {
    return Module1.constFMAPIVersion() >= 56;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool envIsFM_16_0_Plus()
  {
    return Module1.constFMAPIVersion() >= 57;
  }

  internal static unsafe void DestroyDataVectPtr(DataVectPtr* self)
  {
    Module1.DeleteDataVect((fmx.DataVect*) *(long*) self);
  }

  internal static unsafe void DestroyRowVectPtr(RowVectPtr* self)
  {
    Module1.DeleteRowVect((fmx.RowVect*) *(long*) self);
  }

  /// <summary>
  /// GetRowVect and GetRowVectCopy both return the same raw pointer; ownership stays with the
  /// wrapper.
  /// </summary>
  internal static unsafe fmx.RowVect* GetRowVect(RowVectPtr* self)
  {
    return (fmx.RowVect*) *(long*) self;
  }

  internal static unsafe fmx.RowVect* GetRowVectCopy(RowVectPtr* self)
  {
    return (fmx.RowVect*) *(long*) self;
  }

  /// <summary>
  /// Written as "not (self &lt; other)", so equal ticks count as greater-or-equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDateTimeGreaterOrEqual(TELDARADateTime* self, TELDARADateTime* compareDateTime)
  {
    return !(Module1.GetDateTimeTicks(self) < Module1.GetDateTimeTicks(compareDateTime));
  }

  /// <summary>
  /// Returns false for every protocol.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsProtocolSupported(GenericProtocol* self)
  {
    return false;
  }

  /// <summary>
  /// Retargets the existing handle; AllocateSocketEventsHandle must have run first.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe SocketEventsHandle* SetSocketEventsHandle(SocketEventsHandle* self, WindowsSocketEvents t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe WindowsSocketEvents GetSocketEventsFromHandle(SocketEventsHandle* self)
  {
    return (WindowsSocketEvents) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe WaitHandleHolder* SetWaitHandle(WaitHandleHolder* self, EventWaitHandle t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe EventWaitHandle GetWaitHandle(WaitHandleHolder* self)
  {
    return (EventWaitHandle) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// The byte array is held by a normal handle, so it is kept alive but not pinned; its address can
  /// still move.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe ByteArrayHandle* SetByteBufferHandle(ByteArrayHandle* self, byte[] t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe byte[] GetByteBufferFromHandle(ByteArrayHandle* self)
  {
    return (byte[]) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe TcpClientHandle* SetTcpClientHandle(TcpClientHandle* self, TcpClient t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe TcpClient GetTcpClientFromHandle(TcpClientHandle* self)
  {
    return (TcpClient) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe UdpClientHandle* SetUdpClientHandle(UdpClientHandle* self, UdpClient t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe UdpClient GetUdpClientFromHandle(UdpClientHandle* self)
  {
    return (UdpClient) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe SslStreamHandle* SetSslStreamHandle(SslStreamHandle* self, SslStream t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe SslStream GetSslStreamFromHandle(SslStreamHandle* self)
  {
    return (SslStream) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Moves the raw pointer back by one WideString; there is no check against begin, so retreating
  /// from element 0 yields an address before the storage.
  /// </summary>
  internal static unsafe WideStringVectorIterator* RetreatIterator(WideStringVectorIterator* self)
  {
    *(long*) self = *(long*) self - sizeof (WideString);
    return self;
  }

  internal static unsafe WideStringVectorConstIterator* RetreatConstIterator(WideStringVectorConstIterator* self)
  {
    *(long*) self = *(long*) self - sizeof (WideString);
    return self;
  }

  /// <summary>
  /// Same shape as InsertAndReturnIterator but through InsertWideStringAtAlt.
  /// </summary>
  internal static unsafe WideStringVectorIterator* InsertAndReturnIteratorAlt(WideStringVector* self, WideStringVectorIterator* result, WideStringVectorConstIterator _Where, WideString* _Val)
  {
    Module1.InsertWideStringAtAlt(self, result, _Where, _Val);
    return result;
  }

  /// <summary>
  /// Frees the buffer addressed by the first word and leaves the word in place.
  /// </summary>
  internal static unsafe void DestroyFileRefBuffer(FileRefBuffer* self)
  {
    Module1.delete((void*) *(long*) self);
  }

  internal static unsafe void FreeFileRefListNodes(FileRefListAllocator* self, FileRefList._Node* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Same pattern as AssignImageAt: null destination is skipped, and a throw from CopyFileRef
  /// reaches only the empty two-pointer delete.
  /// </summary>
  internal static unsafe void AssignFileRef(
    FileRefAllocator* _Alval,
    TELDARAFileRef* _Pdest,
    TELDARAFileRef* _Src)
  {
    bool done = false;
    try
    {
      if (_Pdest == null)
      {
        done = true;
      }
      else
      {
        Module1.CopyFileRef(_Pdest, _Src);
        done = true;
      }
    }
    finally
    {
      if (!done)
        Module1.delete(_Pdest, _Pdest);
    }
  }

  /// <summary>
  /// Stream slot with no target, for use with GetFileStreamFromHandle after a target is set.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe FileStreamHandle* AllocateFileStreamHandle(FileStreamHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  /// <summary>
  /// Unlike the other Set methods, this allocates a fresh handle with t as its target and
  /// overwrites the slot; any handle already in the slot is left as it was and is not freed here.
  /// </summary>
  internal static unsafe FileStreamHandle* SetFileStreamHandle(FileStreamHandle* self, FileStream t)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(t);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeFileStreamHandle(FileStreamHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecuritySafeCritical]
  internal static unsafe FileStream GetFileStreamFromHandle(FileStreamHandle* self)
  {
    return (FileStream) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Identical to GetFileStreamFromHandle.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe FileStream GetFileStreamFromHandleAlt(FileStreamHandle* self)
  {
    return (FileStream) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Empty: output, done and failed are not written, so callers see whatever values they passed in.
  /// </summary>
  internal static unsafe void ProcessProtocolData(
    GenericProtocol* self,
    NarrowString* input,
    NarrowString* output,
    bool* done,
    bool* failed)
  {
  }

  /// <summary>
  /// Socket-events slot: allocate first, then SetSocketEventsHandle, then FreeSocketEventsHandle at
  /// the end.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe SocketEventsHandle* AllocateSocketEventsHandle(SocketEventsHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeSocketEventsHandle(SocketEventsHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe WaitHandleHolder* AllocateWaitHandle(WaitHandleHolder* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeWaitHandle(WaitHandleHolder* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe ByteArrayHandle* AllocateByteBufferHandle(ByteArrayHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeByteBufferHandle(ByteArrayHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe TcpClientHandle* AllocateTcpClientHandle(TcpClientHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeTcpClientHandle(TcpClientHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe UdpClientHandle* AllocateUdpClientHandle(UdpClientHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeUdpClientHandle(UdpClientHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe SslStreamHandle* AllocateSslStreamHandle(SslStreamHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeSslStreamHandle(SslStreamHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  /// <summary>
  /// Forwards to DestroyCameraInfoVector; the allocator helpers below free blocks and construct
  /// elements.
  /// </summary>
  internal static unsafe void DestroyCameraInfoVectorObject(CameraInfoVector* self)
  {
    Module1.DestroyCameraInfoVector(self);
  }

  internal static unsafe void FreeCameraInfoBlock(CameraInfoAllocator* self, DWCameraInfo* _Ptr, ulong count)
  {
    Module1.delete(_Ptr);
  }

  /// <summary>
  /// Constructs the destination camera info from the source through ConstructCameraInfo.
  /// </summary>
  internal static unsafe void AssignCameraInfo(CameraInfoAllocator* _Alval, DWCameraInfo* _Pdest, DWCameraInfo* _Src)
  {
    Module1.ConstructCameraInfo(_Alval, _Pdest, _Src);
  }

  /// <summary>
  /// Single-character split; all options pass straight through to SplitStringCore, which fills
  /// outResult.
  /// </summary>
  internal static unsafe void stringlistSplitString(
    WideStringVector* outResult,
    WideString* working,
    [MarshalAs(UnmanagedType.U2)] char delimiter,
    StringListTrimLineType trimLineType,
    [MarshalAs(UnmanagedType.U1)] bool checkForQuotedDelimiters)
  {
    Module1.SplitStringCore(outResult, working, delimiter, trimLineType, checkForQuotedDelimiters);
  }

  /// <summary>
  /// Splits on a multi-character delimiter through SplitStringByStringCore.
  /// </summary>
  internal static unsafe void stringlistSplitStringByString(
    WideStringVector* outResult,
    WideString* working,
    WideString* delimiter,
    StringListTrimLineType trimLineType)
  {
    Module1.SplitStringByStringCore(outResult, working, delimiter, trimLineType);
  }

  /// <summary>
  /// Two overloads, one writing a mutable iterator and one a const iterator; both fill result
  /// through FindStringIterator and return it.
  /// </summary>
  internal static unsafe WideStringVectorIterator* stringlistIterOfString(
    WideStringVectorIterator* result,
    WideStringVector* working,
    WideString* find,
    [MarshalAs(UnmanagedType.U1)] bool caseSensitive)
  {
    Module1.FindStringIterator(result, working, find, caseSensitive);
    return result;
  }

  internal static unsafe WideStringVectorConstIterator* stringlistIterOfString(
    WideStringVectorConstIterator* result,
    WideStringVector* working,
    WideString* find,
    [MarshalAs(UnmanagedType.U1)] bool caseSensitive)
  {
    Module1.FindStringIterator(result, working, find, caseSensitive);
    return result;
  }

  /// <summary>
  /// Passes ulong.MaxValue as the last argument of FindStringIndex, and returns that routine's
  /// index unchanged.
  /// </summary>
  internal static unsafe ulong stringlistIndexOfString(
    WideStringVector* working,
    WideString* find,
    [MarshalAs(UnmanagedType.U1)] bool caseSensitive)
  {
    return Module1.FindStringIndex(working, find, caseSensitive, ulong.MaxValue);
  }

  /// <summary>
  /// Name lookup with a delimiter; like the index search above, it passes ulong.MaxValue as the
  /// final argument.
  /// </summary>
  internal static unsafe ulong stringlistIndexOfName(
    WideStringVector* working,
    WideString* name,
    [MarshalAs(UnmanagedType.U2)] char delimiter,
    [MarshalAs(UnmanagedType.U1)] bool caseSensitive)
  {
    return Module1.FindNameIndex(working, name, delimiter, caseSensitive, ulong.MaxValue);
  }

  internal static unsafe void stringlistAppendLines(
    WideStringVector* ioResult,
    WideString* lines)
  {
    Module1.AppendLinesCore(ioResult, lines);
  }

  /// <summary>
  /// Four overloads cover narrow and wide strings, each with a single character or a whole string
  /// as the search and replacement; all edit ioWorking in place.
  /// </summary>
  internal static unsafe void stringReplaceAllInPlace(
    NarrowString* ioWorking,
    sbyte find,
    sbyte replacement,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllNarrow(ioWorking, find, replacement, caseInsensitive);
  }

  internal static unsafe void stringReplaceAllInPlace(
    WideString* ioWorking,
    [MarshalAs(UnmanagedType.U2)] char find,
    [MarshalAs(UnmanagedType.U2)] char replacement,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllWide(ioWorking, find, replacement, caseInsensitive);
  }

  internal static unsafe void stringReplaceAllInPlace(
    NarrowString* ioWorking,
    NarrowString* find,
    NarrowString* replacement,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllNarrow(ioWorking, find, replacement, caseInsensitive);
  }

  internal static unsafe void stringReplaceAllInPlace(
    WideString* ioWorking,
    WideString* find,
    WideString* replacement,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllWide(ioWorking, find, replacement, caseInsensitive);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool stringStartsWith(
    NarrowString* working,
    NarrowString* search,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    return Module1.StartsWithNarrow(working, search, caseInsensitive);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool stringStartsWith(
    WideString* working,
    WideString* search,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    return Module1.StartsWithWide(working, search, caseInsensitive);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool stringEndsWith(
    WideString* working,
    WideString* search,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    return Module1.EndsWithWide(working, search, caseInsensitive);
  }

  /// <summary>
  /// Three overloads forward start and occurrence unchanged; occurrence is a short, so values above
  /// 32767 cannot be passed.
  /// </summary>
  internal static unsafe ulong stringFindNth(
    NarrowString* working,
    sbyte find,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive,
    ulong start,
    short occurrence)
  {
    return Module1.FindNthNarrow(working, find, caseInsensitive, start, occurrence);
  }

  internal static unsafe ulong stringFindNth(
    WideString* working,
    [MarshalAs(UnmanagedType.U2)] char find,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive,
    ulong start,
    short occurrence)
  {
    return Module1.FindNthWide(working, find, caseInsensitive, start, occurrence);
  }

  internal static unsafe ulong stringFindNth(
    WideString* working,
    WideString* find,
    [MarshalAs(UnmanagedType.U1)] bool caseInsensitive,
    ulong start,
    short occurrence)
  {
    return Module1.FindNthWide(working, find, caseInsensitive, start, occurrence);
  }

  /// <summary>
  /// Argument order differs from this method's own parameters: IsNumericCore receives false, true,
  /// then whitespaceOK before decimalOK. Changing either signature needs care to keep them lined
  /// up.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool stringIsNumeric(
    WideString* working,
    [MarshalAs(UnmanagedType.U1)] bool decimalOK,
    [MarshalAs(UnmanagedType.U1)] bool whitespaceOK,
    [MarshalAs(UnmanagedType.U1)] bool allowMultipleDecimals)
  {
    return Module1.IsNumericCore(working, false, true, whitespaceOK, decimalOK, allowMultipleDecimals);
  }

  /// <summary>
  /// Copies the store's first word, its begin pointer, into result.
  /// </summary>
  internal static unsafe PluginVariablesIterator* CopyPluginVariablesIteratorTo(PluginVariablesStore* self, PluginVariablesIterator* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  /// <summary>
  /// The iterator is a pointer into an array of PluginVariables pointers, returned as is.
  /// </summary>
  internal static unsafe PluginVariables** GetPluginVariables(PluginVariablesIterator* self)
  {
    return (PluginVariables**) *(long*) self;
  }

  /// <summary>
  /// Steps by 8 bytes, one pointer on a 64-bit process: an iterator at 0x1000 moves to 0x1008.
  /// </summary>
  internal static unsafe PluginVariablesIterator* AdvancePluginVariablesIterator(PluginVariablesIterator* self)
  {
    *(long*) self = *(long*) self + 8L;
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqualPluginVariablesIterator(PluginVariablesConstIterator* self, PluginVariablesConstIterator* _Right)
  {
    return *(long*) self != *(long*) _Right;
  }

  /// <summary>
  /// Returns false only when __native_vcclrit_reason is still uint.MaxValue and
  /// __native_dllmain_reason is 0 or 1. A dllmain reason of uint.MaxValue, or of any other value
  /// such as 2, gives true, as does any vcclrit reason other than uint.MaxValue.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsRuntimeShutdownPending()
  {
    if (Module1.__native_dllmain_reason == uint.MaxValue)
      return true;
    if (Module1.__native_vcclrit_reason != uint.MaxValue)
      return true;
    return Module1.__native_dllmain_reason != 1U && Module1.__native_dllmain_reason != 0U;
  }

  /// <summary>
  /// Throws a nested handler exception carrying both the original failure and the one raised while
  /// handling it; the other two helpers throw plain load exceptions.
  /// </summary>
  internal static void ThrowModuleHandlerException(Exception innerException, Exception nestedException)
  {
    throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException(CrtImplementationDetails.ModuleLoadException.Nested, innerException, nestedException);
  }

  internal static void ThrowModuleLoadException(string errorMessage)
  {
    throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
  }

  internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
  {
    throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
  }

  /// <summary>
  /// Adds the handler to the module uninitializer's list; RegisterUnloadEvents passes
  /// OnModuleUnload through here.
  /// </summary>
  internal static void RegisterModuleUninitializer(EventHandler handler)
  {
    CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
  }

  /// <summary>
  /// Ignores the cookie and returns 0; the GC.KeepAlive call acts only on a boxed constant.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe int KeepCookieAlive(void* cookie)
  {
    GC.KeepAlive(int.MaxValue);
    return 0;
  }

  /// <summary>
  /// Two ways to return true: a process attach that has not completed, or an app-domain attach that
  /// has not completed while the native startup state is still uninitialized.
  /// </summary>
  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ShouldRunStartupCleanup()
  {
    return Module1.IsProcessAttach() && !Module1.ProcessAttachComplete || Module1.IsAppDomainAttach() && !Module1.AppDomainAttachComplete && Module1.__native_startup_state == __enative_startup_state.__uninitialized;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsStartupComplete() => Module1.StartupComplete;

  /// <summary>
  /// Each Reset method clears one lifecycle field independently; none of them touches the others.
  /// </summary>
  internal static void ResetExitRequests() => Module1.ExitRequests = 0;

  internal static void ResetExitFlag() => Module1.ExitFlag = 0;

  internal static void ResetIsInitialized() => Module1.IsInitialized = false;

  internal static void ResetShutdownState() => Module1.ShutdownState = CrtImplementationDetails.Progress.State.NotStarted;

  internal static void ResetProcessState() => Module1.ProcessState = CrtImplementationDetails.Progress.State.NotStarted;

  internal static void ResetLoadState() => Module1.LoadState = CrtImplementationDetails.Progress.State.NotStarted;

  internal static void ResetThreadState() => Module1.ThreadState = CrtImplementationDetails.Progress.State.NotStarted;

  /// <summary>
  /// Sets the error text before starting work, so if initialization throws, LoadModuleSupport
  /// reports this step's message.
  /// </summary>
  [SecurityCritical]
  internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* self)
  {
    Module1.SetLoadErrorMessage((LoadErrorHandle*) self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    Module1.InitializeDefaultAppDomainCore();
  }

  /// <summary>
  /// Updates the error text first, then registers OnModuleUnload for the unload events.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* self)
  {
    Module1.SetLoadErrorMessage((LoadErrorHandle*) self, "The C++ module failed to load during registration for the unload events.\n");
    Module1.RegisterModuleUninitializer(new EventHandler(Module1.OnModuleUnload));
  }

  [SecurityCritical]
  internal static void RunAppExitCallback() => Module1._app_exit_callback();

  /// <summary>
  /// Runs _exit_callback, then clears the process-attach marker. The C runtime exit runs only while
  /// NativeCrtInitialized is set, and that flag is cleared with it, so a repeated call skips
  /// _cexit. The app-domain marker is cleared last, and the cookie is unused.
  /// </summary>
  [SecurityCritical]
  internal static unsafe int RunExitCleanup(void* cookie)
  {
    Module1._exit_callback();
    Module1.ProcessAttachComplete = false;
    if (Module1.NativeCrtInitialized)
    {
      Module1._cexit();
      Module1.__native_startup_state = __enative_startup_state.__uninitialized;
      Module1.NativeCrtInitialized = false;
    }
    Module1.AppDomainAttachComplete = false;
    return 0;
  }

  /// <summary>
  /// Unload handler: runs the app-domain exit callback once and, if this was the last module
  /// reference, the process-wide cleanup too.
  /// </summary>
  [SecurityCritical]
  [PrePrepareMethod]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void OnModuleUnload(object source, EventArgs arguments)
  {
    // The ExitRequests check runs first, so a call with no exit requested leaves ExitFlag
    // untouched; the Interlocked.Exchange then lets exactly one caller through, even under
    // concurrent unloads.
    if (Module1.ExitRequests == 0 || Interlocked.Exchange(ref Module1.ExitFlag, 1) != 0)
      return;
    // The decrement result is captured before the app callback runs, so the last-reference
    // decision does not depend on anything that callback does.
    bool lastReference = Interlocked.Decrement(ref Module1.ModuleReferenceCount) == 0;
    Module1.RunAppExitCallback();
    if (!lastReference)
      return;
    Module1.RunProcessExitCleanup();
  }

  /// <summary>
  /// Failure path of LoadModuleSupport: gives back the reference taken there and, on the last
  /// reference, runs process cleanup.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void ReleaseModuleSupport(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
  {
    try
    {
      bool lastReference = Interlocked.Decrement(ref Module1.ModuleReferenceCount) == 0;
      Module1.RunAppExitCallback();
      if (!lastReference)
        return;
      Module1.RunProcessExitCleanup();
    }
    catch (Exception ex)
    {
      // A failure during cleanup is wrapped together with the original load failure; the
      // non-Exception catch below passes null for the nested part.
      Module1.ThrowModuleHandlerException(innerException, ex);
    }
    catch
    {
      Module1.ThrowModuleHandlerException(innerException, null);
    }
  }

  /// <summary>
  /// Sets up the error-message slot for this language-support object; FreeModuleSupport releases
  /// it.
  /// </summary>
  [SecurityCritical]
  internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateModuleSupport(CrtImplementationDetails.LanguageSupport* self)
  {
    Module1.AllocateLoadErrorHandle((LoadErrorHandle*) self);
    return self;
  }

  [SecurityCritical]
  internal static unsafe void FreeModuleSupport(CrtImplementationDetails.LanguageSupport* self)
  {
    Module1.FreeLoadErrorHandle((LoadErrorHandle*) self);
  }

  /// <summary>
  /// Takes a module reference, then runs initialization; on failure, gives the reference back and
  /// throws a ModuleLoadException carrying the last error message set and the cause.
  /// </summary>
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [DebuggerStepThrough]
  internal static unsafe void LoadModuleSupport(CrtImplementationDetails.LanguageSupport* self)
  {
    bool referenced = false;
    // Prepares the constrained region so the code in the finally blocks below is ready before the
    // try runs.
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      Module1.SetLoadErrorMessage((LoadErrorHandle*) self, "The C++ module failed to load.\n");
      RuntimeHelpers.PrepareConstrainedRegions();
      // The empty try with work in its finally makes the increment and the referenced flag run
      // together without interruption by a thread abort, so the flag always matches the count.
      try
      {
      }
      finally
      {
        Interlocked.Increment(ref Module1.ModuleReferenceCount);
        referenced = true;
      }
      Module1.InitializeModuleSupportCore(self);
    }
    catch (Exception ex)
    {
      // Release runs only if the reference was actually taken, keeping the count balanced. If
      // releasing throws, that nested exception escapes and the load exception below is not
      // reached.
      if (referenced)
        Module1.ReleaseModuleSupport(self, ex);
      // The message is read at throw time, so it is the text set by whichever stage last called
      // SetLoadErrorMessage, for example the default-appdomain or unload-event step.
      Module1.ThrowModuleLoadExceptionWithInner(Module1.GetLoadErrorMessage((LoadErrorHandle*) self), ex);
    }
    catch
    {
      if (referenced)
        Module1.ReleaseModuleSupport(self, null);
      Module1.ThrowModuleLoadExceptionWithInner(Module1.GetLoadErrorMessage((LoadErrorHandle*) self), null);
    }
  }

  /// <summary>
  /// Same slot pattern as the other handles, holding a string message.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe LoadErrorHandle* AllocateLoadErrorHandle(LoadErrorHandle* self)
  {
    IntPtr handle = (IntPtr) GCHandle.Alloc(null);
    *(long*) self = (long) handle.ToPointer();
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeLoadErrorHandle(LoadErrorHandle* self)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe LoadErrorHandle* SetLoadErrorMessage(LoadErrorHandle* self, string t)
  {
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe string GetLoadErrorMessage(LoadErrorHandle* self)
  {
    return (string) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  /// <summary>
  /// Returns a boxed GCHandle built from the stored value, or null when none is stored.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe ValueType GetManagedHandleValue()
  {
    if (Module1.ManagedHandle != null)
    {
      return GCHandle.FromIntPtr(new IntPtr(Module1.ManagedHandle));
    }
    return null;
  }

  /// <summary>
  /// Zeroes the stored handle before SetManagedHandleCore stores the new object, so no stale value
  /// remains if that call fails.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void SetManagedHandleValue(object value)
  {
    Module1.ManagedHandle = (void*) 0;
    Module1.SetManagedHandleCore(value);
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool HasManagedHandle()
  {
    return Module1.GetManagedHandleObject() != null;
  }

  /// <summary>
  /// On first use, creates a fresh lock object and restarts the depth at 0 before counting this
  /// entry, so the first Begin leaves the depth at 1.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void IncrementHandleScope()
  {
    if (!Module1.HasManagedHandle())
    {
      Module1.SetManagedHandleValue(new object());
      Module1.ScopeDepth = 0;
    }
    Module1.ScopeDepth = Module1.ScopeDepth + 1;
  }

  /// <summary>
  /// Clears the managed handle only when the depth returns exactly to 0.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static void DecrementHandleScope()
  {
    Module1.ScopeDepth = Module1.ScopeDepth + -1;
    if (Module1.ScopeDepth != 0)
      return;
    Module1.ClearManagedHandle();
  }

  /// <summary>
  /// Locks the shared managed object; each Enter needs a matching ExitHandleLock on the same
  /// thread.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void EnterHandleLock()
  {
    Monitor.Enter(Module1.GetManagedHandleObject());
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void ExitHandleLock()
  {
    Monitor.Exit(Module1.GetManagedHandleObject());
  }

  /// <summary>
  /// Locks only when a managed handle exists and reports whether it did, so the caller knows
  /// whether to unlock.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryEnterHandleLock()
  {
    bool entered = false;
    if (Module1.HasManagedHandle())
    {
      Module1.EnterHandleLock();
      entered = true;
    }
    return entered;
  }

  /// <summary>
  /// Mirror of TryEnterHandleLock; it unlocks only if a handle exists.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryExitHandleLock()
  {
    bool exited = false;
    if (Module1.HasManagedHandle())
    {
      Module1.ExitHandleLock();
      exited = true;
    }
    return exited;
  }

  /// <summary>
  /// Enters a scope and reports whether the managed handle now exists; each call needs a matching
  /// EndHandleScope.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool BeginHandleScope()
  {
    Module1.IncrementHandleScope();
    return Module1.HasManagedHandle();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void EndHandleScope() => Module1.DecrementHandleScope();

  /// <summary>
  /// Sets up the module exit list. It returns 1 when the handle scope is available and 0 otherwise,
  /// with the list left unset in the 0 case.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_m()
  {
    int result = 0;
    if (Module1.BeginHandleScope())
    {
      // 256 bytes hold 32 pointers of 8 bytes; the begin pointer is stored encoded, end is set
      // equal to begin to mark the list empty, and the capacity is recorded as 32.
      IntPtr intPtr = Marshal.AllocHGlobal(256);
      Module1.ExitListBegin = (void**) Module1.EncodePointer(intPtr.ToPointer());
      Module1.ExitListEnd = Module1.ExitListBegin;
      Module1.ExitListSize = 32UL;
      result = 1;
    }
    return result;
  }

  /// <summary>
  /// Same setup for the app-domain list, but it returns 1 even when the scope check fails and the
  /// list is left unset.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_app_domain()
  {
    if (Module1.BeginHandleScope())
    {
      IntPtr intPtr = Marshal.AllocHGlobal(256);
      Module1.__onexitbegin_app_domain = (void**) Module1.EncodePointer(intPtr.ToPointer());
      Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
      Module1.__exit_list_size_app_domain = 32UL;
    }
    return 1;
  }

  /// <summary>
  /// Handle of the module that contains ThisModule; ResolveMethodPointer resolves tokens against
  /// it.
  /// </summary>
  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle()
  {
    return typeof (CrtImplementationDetails.ThisModule).Module.ModuleHandle;
  }

  /// <summary>
  /// Treats the incoming pointer value as a metadata method token, resolves it against this module,
  /// and returns the method's native entry point as a function pointer. A value that is not a valid
  /// token for this module makes the resolve step fail.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe delegate*<void*> ResolveMethodPointer(
    delegate*<void*> methodToken)
  {
    ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
    RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int) (nint) methodToken);
    IntPtr functionPointer = methodHandle.GetFunctionPointer();
    return (delegate*<void*>) functionPointer.ToPointer();
  }
}
