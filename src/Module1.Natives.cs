/*
 * Declares statics shared across Module1 and extern functions whose bodies are native. The statics
 * keep fixed addresses, so native code can hold pointers to them. The externs take pointers to
 * native structures such as iterators, regex parts, FileMaker API objects, vectors, variables and
 * file refs. Each call runs native code in place of a managed body.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using boost;
using boost.re_detail_106100;
using std;

// Module1's statics, and the natives that its functions call. The natives are the image's native
// code (C++ runtime, MSVC STL, boost, FileMaker API objects), which the managed code never runs.
internal static partial class Module1
{
  /// <summary>
  /// FixedAddressValueType keeps a field at one address for its whole lifetime; every static down
  /// to _debugLockCreated carries it. Like any static, each starts as zero, false or null until
  /// code stores a value.
  /// </summary>
  [FixedAddressValueType]
  internal static bool AppDomainAttachComplete;
  [FixedAddressValueType]
  internal static bool ProcessAttachComplete;
  [FixedAddressValueType]
  internal static bool NativeCrtInitialized;
  [FixedAddressValueType]
  internal static bool StartupComplete;
  [FixedAddressValueType]
  internal static int ModuleReferenceCount;
  /// <summary>
  /// ExitListBegin and ExitListEnd are pointers to arrays of pointers, and ExitListSize is kept
  /// beside them as an unsigned 64-bit value.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void** ExitListBegin;
  [FixedAddressValueType]
  internal static unsafe void** ExitListEnd;
  [FixedAddressValueType]
  internal static ulong ExitListSize;
  [FixedAddressValueType]
  internal static uint __native_dllmain_reason;
  [FixedAddressValueType]
  internal static uint __native_vcclrit_reason;
  [FixedAddressValueType]
  internal static __enative_startup_state __native_startup_state;
  [FixedAddressValueType]
  internal static short _constFMAPIVersion;
  [FixedAddressValueType]
  internal static byte _constFMProduct;
  [FixedAddressValueType]
  internal static bool _teldaraMultiThreaded;
  /// <summary>
  /// The lock fields are untyped pointers: managed code can store them and pass them on but cannot
  /// use them directly.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* _teldaraConfigLock;
  [FixedAddressValueType]
  internal static unsafe void* _pluginConfigLock;
  [FixedAddressValueType]
  internal static unsafe TELDARAVariableArray* _pluginConfig;
  [FixedAddressValueType]
  internal static uint _fileFuncMask;
  [FixedAddressValueType]
  internal static uint _fileSSMask;
  [FixedAddressValueType]
  internal static DebugModeType _debugMode;
  [FixedAddressValueType]
  internal static bool _extraDebugInfo;
  [FixedAddressValueType]
  internal static bool _useSystemLog;
  [FixedAddressValueType]
  internal static unsafe void* _debugLock;
  [FixedAddressValueType]
  internal static bool _debugLockCreated;

  /// <summary>
  /// Unmanaged marks the body as native, PreserveSig keeps the signature exactly as written, and
  /// SuppressUnmanagedCodeSecurity drops the runtime's security check on each call. Every extern
  /// below carries all three.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AdvanceTreeNode(IntTreeIteratorBase* p0);

  /// <summary>
  /// Like AdvanceTreeNode, it gets the iterator's address, so a change the native side makes lands
  /// in the caller's iterator rather than in a copy.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void MoveTreeNode(IntTreeIteratorBase* p0);

  /// <summary>
  /// The UInt, WideChar and WideString iterators each have their own base type, so one kind cannot
  /// be passed where another is declared without a cast.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AdvanceUIntTreeNode(UIntTreeIteratorBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void RetreatUIntTreeNode(UIntTreeIteratorBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AdvanceWideCharTreeNode(WideCharTreeIteratorBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void RetreatWideCharTreeNode(WideCharTreeIteratorBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AdvanceWideStringTreeNode(WideStringTreeIteratorBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void RetreatWideStringTreeNode(WideStringTreeIteratorBase* p0);

  /// <summary>
  /// The result comes back as a single byte, as U1 states, not as a four-byte BOOL.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool CheckRegexEmpty(RegexCheck* p0);

  /// <summary>
  /// Same one-byte return as CheckRegexEmpty, for a pointer to the same RegexCheck type.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool CheckRegexValid(RegexCheck* p0);

  /// <summary>
  /// The first argument is the address of the caller's char pointer, so the native code can move
  /// that pointer itself. The int comes back as the return value.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int ParseIntWithRadixCore(char** p0, char* p1, int p2, RegexTraits* p3);

  /// <summary>
  /// Each Destroy declaration takes one address and returns nothing, so no failure can come back
  /// through a result.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyRegexStateBase(RegexStateBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyRegexDataBase(RegexDataBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyRegexImpl(RegexImpl* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyRegexMatcherCache(RegexMatcherCache* p0);

  /// <summary>
  /// regex_error and runtime_error come from the boost and std namespaces imported above, and their
  /// cleanups take an address like the rest.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyRegexErrorCore(regex_error* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyTraitsCache(TraitsCache* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyTraitsMap(TraitsMap* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyTraitsList(TraitsList* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyMatchResults(MatchResultsHolder* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyMapEntry(MapEntryBase* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyRuntimeErrorCore(runtime_error* p0);

  /// <summary>
  /// The Delete declarations take objects of the fmx namespace, the types of the FileMaker plug-in
  /// API, one address each.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteText(fmx.Text* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteQuadChar(fmx.QuadChar* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteLocale(fmx.Locale* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteBinaryData(fmx.BinaryData* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteData(fmx.Data* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteDataVect(fmx.DataVect* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteRowVect(fmx.RowVect* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteExprEnv(fmx.ExprEnv* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteFixPt(fmx.FixPt* p0);

  /// <summary>
  /// This DateTime is fmx.DateTime, named with its namespace, not the TELDARADateTime that
  /// GetDateTimeTicks reads.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteDateTime(fmx.DateTime* p0);

  /// <summary>
  /// Each Construct declaration takes an allocator's address and two addresses of one value type.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ConstructIntValue(IntValueAllocator* p0, IntValue* p1, IntValue* p2);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ConstructPairValue(PairValueAllocator* p0, PairValue* p1, PairValue* p2);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ConstructCameraInfo(CameraInfoAllocator* p0, DWCameraInfo* p1, DWCameraInfo* p2);

  /// <summary>
  /// The vector cleanups take the vector object's address, not an element's.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyCameraInfoVector(CameraInfoVector* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyImageVector(ImageVector* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void CopyVariable(TELDARAVariable* p0, TELDARAVariable* p1);

  /// <summary>
  /// Beside its three pointers it takes an int, a long and an iterator tag, the tag passed by
  /// value.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FillVariablesCore(TELDARAVariable* p0, int p1, TELDARAVariable* p2, VariableAllocator* p3, long p4, _Nonscalar_ptr_iterator_tag p5);

  /// <summary>
  /// The three list iterators are passed by value, so the native side works on copies and the
  /// caller's iterators stay where they were.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void InsertRangeBidirectionalCore(VariableList* p0, VariableListConstIterator p1, VariableListConstIterator p2, VariableListConstIterator p3, forward_iterator_tag p4);

  /// <summary>
  /// TELDARAFileRef is the struct whose path Module1's file functions read and set.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void CopyFileRef(TELDARAFileRef* p0, TELDARAFileRef* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyFileRef(TELDARAFileRef* p0);

  /// <summary>
  /// Both take no arguments and return a one-byte bool.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern bool IsProcessAttach();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern bool IsAppDomainAttach();

  /// <summary>
  /// These four exit declarations take no arguments and return nothing.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void OnModuleExit();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void OnDebugExit();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void OnDebugExitAlt();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void OnDebugExitSecond();

  /// <summary>
  /// Unlike InsertRangeBidirectionalCore, this one takes WideStringVector iterators, and they too
  /// go by value.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void InsertRangeCore(WideStringVector* p0, WideStringVectorConstIterator p1, WideStringVectorConstIterator p2, WideStringVectorConstIterator p3, forward_iterator_tag p4);

  /// <summary>
  /// The second argument is an iterator address the native side can write through, the third a
  /// const iterator copy and the fourth a string address.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void InsertWideStringAt(WideStringVector* p0, WideStringVectorIterator* p1, WideStringVectorConstIterator p2, WideString* p3);

  /// <summary>
  /// Same signature as InsertWideStringAt.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void InsertWideStringAtAlt(WideStringVector* p0, WideStringVectorIterator* p1, WideStringVectorConstIterator p2, WideString* p3);

  /// <summary>
  /// Shares the allocator-plus-two-addresses shape of the Construct declarations above.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ConstructWideStringHolder(WideStringValueAllocator* p0, WideStringValue* p1, WideStringValue* p2);

  /// <summary>
  /// Each Assign declaration takes two addresses of one type, and each Destroy beside it takes one.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AssignNameCompare(string_NameCompare_Equal* p0, string_NameCompare_Equal* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyNameCompare(string_NameCompare_Equal* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AssignCaseInsensitiveCompare(string_CaseInsensitiveCompare_Equal* p0, string_CaseInsensitiveCompare_Equal* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyCaseInsensitiveCompare(string_CaseInsensitiveCompare_Equal* p0);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void AssignCaseInsensitiveNameCompare(string_CaseInsensitiveNameCompare_Equal* p0, string_CaseInsensitiveNameCompare_Equal* p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DestroyCaseInsensitiveNameCompare(string_CaseInsensitiveNameCompare_Equal* p0);
}
