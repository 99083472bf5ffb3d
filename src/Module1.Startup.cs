using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using g;

namespace System.Runtime.CompilerServices
{
  // .NET Framework 4.8 lacks it; the compiler makes the method it marks the module's constructor.
  [AttributeUsage(AttributeTargets.Method, Inherited = false)]
  internal sealed class ModuleInitializerAttribute : Attribute
  {
  }
}

// The C++/CLI start and exit of the module, and the plug-in's answers to FileMaker's calls.
internal static partial class Module1
{
  // The plug-in variables store, which OnPluginExit destroys.
  [FixedAddressValueType]
  internal static PluginVariablesVector _pluginVariables;

  // The image's module constructor.
  [ModuleInitializer]
  internal static unsafe void ModuleConstructor()
  {
    CrtImplementationDetails.LanguageSupport languageSupport;
    Module1.AllocateModuleSupport(&languageSupport);
    try
    {
      Module1.LoadModuleSupport(&languageSupport);
    }
    finally
    {
      // The finally frees the support block even when loading throws. The exception still leaves
      // the module constructor.
      Module1.FreeModuleSupport(&languageSupport);
    }
  }

  internal static unsafe void InitializeModuleSupportCore(CrtImplementationDetails.LanguageSupport* self)
  {
    Module1._initatexit_m();
    Module1._initatexit_app_domain();
    Module1.InitializeDefaultAppDomain(self);
    Module1.RegisterUnloadEvents(self);
    // Counted last, so a throw in any earlier step leaves ExitRequests unchanged.
    ++Module1.ExitRequests;
  }

  // The per-process initializers: the registration of the module's statics.
  internal static void InitializeDefaultAppDomainCore()
  {
    Module1.RegisterPluginExit();
  }

  internal static unsafe void SetManagedHandleCore(object value)
  {
    // The handle keeps value alive until ClearManagedHandle. Call that first, since this
    // overwrites ManagedHandle without freeing any handle it held.
    Module1.ManagedHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
  }

  internal static unsafe object GetManagedHandleObject()
  {
    return Module1.ManagedHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(Module1.ManagedHandle)).Target;
  }

  internal static unsafe void ClearManagedHandle()
  {
    if (Module1.ManagedHandle == null)
      return;
    GCHandle.FromIntPtr(new IntPtr(Module1.ManagedHandle)).Free();
    // Nulling makes a repeat call a no-op and makes GetManagedHandleObject return null.
    Module1.ManagedHandle = (void*) 0;
  }

  // Adds an exit function to the process's exit list, whose begin and end stay encoded. The lists
  // hold each function as a void*: Mono 6.8 aborts on a pointer to a function pointer.
  internal static unsafe int _atexit_m(delegate*<void> function)
  {
    Module1.TryEnterHandleLock();
    try
    {
      void** begin = (void**) Module1.DecodePointer(Module1.ExitListBegin);
      void** end = (void**) Module1.DecodePointer(Module1.ExitListEnd);
      // The list is full when the used slots equal ExitListSize. For example, 32 used of 32 grows
      // to 64 slots, which is 512 bytes at 8 bytes per pointer.
      if ((ulong) (end - begin) == Module1.ExitListSize)
      {
        Module1.ExitListSize *= 2UL;
        void** block = (void**) Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((long) Module1.ExitListSize * 8L)).ToPointer();
        // ReAllocHGlobal may move the block, so end is rebased from its offset and the old begin
        // is no longer valid.
        end = block + (end - begin);
        Module1.ExitListBegin = (void**) Module1.EncodePointer(block);
      }
      *end = function;
      Module1.ExitListEnd = (void**) Module1.EncodePointer(end + 1);
      return 0;
    }
    finally
    {
      Module1.TryExitHandleLock();
    }
  }

  // Calls an exit list's functions, last registered first, and frees the list.
  internal static unsafe void RunExitList(ref void** listBegin, ref void** listEnd, ref ulong listSize)
  {
    if (listSize == 0UL)
      return;
    void** begin = (void**) Module1.DecodePointer(listBegin);
    void** end = (void**) Module1.DecodePointer(listEnd);
    // Zeroed before the calls, so an exit function that runs this list again returns at the size
    // check.
    listSize = 0UL;
    while (end > begin)
      ((delegate*<void>) *--end)();
    Marshal.FreeHGlobal(new IntPtr(begin));
    listBegin = listEnd = (void**) null;
    Module1.EndHandleScope();
  }

  internal static unsafe void _exit_callback()
  {
    Module1.RunExitList(ref Module1.ExitListBegin, ref Module1.ExitListEnd, ref Module1.ExitListSize);
  }

  internal static unsafe void _app_exit_callback()
  {
    Module1.RunExitList(ref Module1.__onexitbegin_app_domain, ref Module1.__onexitend_app_domain, ref Module1.__exit_list_size_app_domain);
  }

  internal static unsafe void RunProcessExitCleanup()
  {
    Module1.RunExitCleanup(null);
  }

  internal static unsafe void OnPluginExit()
  {
    fixed (PluginVariablesVector* store = &Module1._pluginVariables)
      Module1.DestroyPluginVariablesVectorObject(store);
  }

  // The store holds PluginVariables* allocated in native memory.
  internal static unsafe void DestroyPluginVariablesVector(PluginVariablesVector* self)
  {
    // The vector is read as three 64-bit words. Elements run from word 0 to word 1, each an 8-byte
    // pointer that is freed. Zeroing all three leaves an empty vector, and FreeHGlobal ignores a
    // zero pointer, so a repeat call frees nothing.
    long* vector = (long*) self;
    for (long item = vector[0]; item != vector[1]; item += 8L)
      Marshal.FreeHGlobal(new IntPtr(*(long*) item));
    Marshal.FreeHGlobal(new IntPtr(vector[0]));
    vector[0] = vector[1] = vector[2] = 0L;
  }

  // Drops the plug-in variables of a session that FileMaker shuts down.
  internal static unsafe void pluginVariablesCleanup(ulong sessionID)
  {
    fixed (PluginVariablesVector* store = &Module1._pluginVariables)
    {
      PluginVariablesIterator item;
      PluginVariablesIterator kept;
      Module1.CopyPluginVariablesIteratorTo((PluginVariablesStore*) store, &item);
      Module1.CopyPluginVariablesIteratorTo((PluginVariablesStore*) store, &kept);
      // This is a stable compaction: kept trails item, and entries of other sessions shift down in
      // order. For sessions 1, 2, 1 with sessionID 1, only the entry of session 2 is left.
      for (; Module1.IsNotEqualPluginVariablesIterator((PluginVariablesConstIterator*) &item, (PluginVariablesConstIterator*) ((long*) store + 1)); Module1.AdvancePluginVariablesIterator(&item))
      {
        PluginVariables* variables = *Module1.GetPluginVariables(&item);
        if (variables->sessionID == sessionID)
        {
          Marshal.FreeHGlobal(new IntPtr(variables));
        }
        else
        {
          *Module1.GetPluginVariables(&kept) = variables;
          Module1.AdvancePluginVariablesIterator(&kept);
        }
      }
      ((long*) store)[1] = *(long*) &kept;
    }
  }

  // Nothing in the plug-in waits for FileMaker's idle time.
  internal static void pluginFMIdle(byte idleLevel, ulong sessionID)
  {
  }
}

// FileMaker's call block: the fields that the plug-in reads and answers.
public struct FMX_ExternCallStruct
{
  public short extnVersion;
  public byte whichCall;
  public byte parm1;
  public ulong parm2;
  public ulong parm3;
  public long result;
}

public static class DalvaTorPlugin
{
  // The entry FileMaker calls: 0 Init, 1 Idle, 3 Shutdown, 7 SessionShutdown, 8 FileShutdown.
  public static unsafe void FMExternCallProc(FMX_ExternCallStruct* pb)
  {
    // Zeroed first, so calls without a case, 3 Shutdown among them, answer 0.
    pb->result = 0L;
    switch (pb->whichCall)
    {
      case 0:
        Module1._constFMAPIVersion = pb->extnVersion;
        Module1._constFMProduct = pb->parm1;
        pb->result = 57L;
        break;
      case 1:
        Module1.glueIdle(pb->parm1, pb->parm2);
        break;
      case 7:
        Module1.glueSessionShutdown(pb->parm2);
        break;
      case 8:
        Module1.glueFileShutdown(pb->parm2, pb->parm3);
        break;
    }
  }
}
