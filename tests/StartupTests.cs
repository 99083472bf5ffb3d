/*
 * Checks the module's start and exit handling and the calls that FileMaker makes through
 * FMExternCallProc. Call builds an FMX_ExternCallStruct, passes it by pointer and hands the struct
 * back so a test can read result. One test fills the plug-in's variable store with native memory
 * laid out as a vector of pointers, then sends calls that drop variables by session ID. The exit
 * tests run the module constructor inside a separate AppDomain, because the exit functions
 * registered there run only when that domain unloads. A copy of the binaries with a broken library
 * map shows how a failed start is reported.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// The module's start and exit, and FileMaker's calls through FMExternCallProc.
public unsafe class StartupTests
{
  /// <summary>
  /// Only the fields named here are filled and the rest start at their defaults; the struct comes
  /// back after the call so its result field can be read.
  /// </summary>
  private static FMX_ExternCallStruct Call(byte whichCall, short extnVersion = 0, byte parm1 = 0, ulong parm2 = 0, ulong parm3 = 0)
  {
    FMX_ExternCallStruct pb = new FMX_ExternCallStruct { whichCall = whichCall, extnVersion = extnVersion, parm1 = parm1, parm2 = parm2, parm3 = parm3 };
    DalvaTorPlugin.FMExternCallProc(&pb);
    return pb;
  }

  [Fact]
  public void InitRecordsTheVersionThatTheEnvironmentChecksRead()
  {
    // Call 0 with version 56 returns 57 and records parm1 as the value constFMProduct reads;
    // version 56 passes the 15.0 check and fails the 16.0 one.
    Assert.Equal(57L, Call(0, 56, 1).result);
    Assert.Equal((byte) 1, Module1.constFMProduct());
    Assert.True(Module1.envIsFM_15_0_Plus());
    Assert.False(Module1.envIsFM_16_0_Plus());
    // A second init overwrites the recorded values, so the checks follow the latest call.
    Call(0, 57, 3);
    Assert.True(Module1.envIsFM_16_0_Plus());
    Assert.Equal((byte) 3, Module1.constFMProduct());
  }

  [Fact]
  public void ASessionsShutdownDropsOnlyItsOwnVariables()
  {
    // Session 1 appears twice to show that all of its entries go, not only the first.
    ulong[] sessions = { 1, 2, 1, 3 };
    fixed (g.PluginVariablesVector* store = &Module1._pluginVariables)
    {
      // The store as the plug-in holds it: a vector of PluginVariables* in native memory.
      long* vector = (long*) store;
      // The first long is the buffer start, and the next two are both set to its end four
      // pointer-sized slots later, so the vector starts exactly full.
      vector[0] = (long) Marshal.AllocHGlobal(sessions.Length * 8);
      vector[1] = vector[2] = vector[0] + sessions.Length * 8;
      for (int index = 0; index < sessions.Length; ++index)
      {
        g.PluginVariables* variables = (g.PluginVariables*) Marshal.AllocHGlobal(sizeof(g.PluginVariables));
        variables->sessionID = sessions[index];
        ((long*) vector[0])[index] = (long) variables;
      }
      // Of these three calls, only call 7 removes entries: it drops both entries of session 1,
      // while calls 1 and 8 naming session 2 leave its entry in place.
      Call(7, parm2: 1);
      Call(1, parm2: 2);
      Call(8, parm2: 2, parm3: 5);
      string kept = "";
      // Walks from begin to end in eight-byte steps, one pointer each, reading the session IDs in
      // their order in the store.
      for (long item = vector[0]; item != vector[1]; item += 8)
        kept += ((g.PluginVariables*) *(long*) item)->sessionID + " ";
      Assert.Equal("2 3 ", kept);
      // The store is destroyed with the module's own function once the check is done.
      Module1.DestroyPluginVariablesVector(store);
    }
  }

  // Runs in a domain of its own: the start there has registered OnPluginExit; two exit functions
  // registered after it run first, the last registered first, when the domain unloads.
  private static void RegisterInAnotherDomain()
  {
    // Running the module constructor performs the module start in this domain, and that start is
    // what registers OnPluginExit.
    Start();
    // The list bounds are held encoded and must be decoded before use. A list with exactly one
    // entry equal to OnPluginExit is the result stored for the other domain to read.
    void** begin = (void**) Module1.DecodePointer(Module1.ExitListBegin);
    void** end = (void**) Module1.DecodePointer(Module1.ExitListEnd);
    AppDomain.CurrentDomain.SetData("registered", end - begin == 1 && *begin == (void*) (delegate*<void>) &Module1.OnPluginExit);
    Module1._atexit_m(&RecordFirst);
    Module1._atexit_m(&RecordSecond);
  }

  /// <summary>
  /// The exit functions write to an environment variable because it is process-wide, so the main
  /// domain can still read it after the other domain is gone.
  /// </summary>
  private static void RecordFirst() => Environment.SetEnvironmentVariable("DALVATOR_EXIT", Environment.GetEnvironmentVariable("DALVATOR_EXIT") + "first ");

  private static void RecordSecond() => Environment.SetEnvironmentVariable("DALVATOR_EXIT", Environment.GetEnvironmentVariable("DALVATOR_EXIT") + "second ");

  [Fact]
  public void TheStartRegistersTheExitFunctionAndTheUnloadRunsIt()
  {
    // The new domain gets the current setup information, so it loads the same binaries.
    AppDomain domain = AppDomain.CreateDomain("exit", null, AppDomain.CurrentDomain.SetupInformation);
    domain.DoCallBack(RegisterInAnotherDomain);
    Assert.Equal(true, domain.GetData("registered"));
    // Nothing has run before the unload.
    Assert.Null(Environment.GetEnvironmentVariable("DALVATOR_EXIT"));
    AppDomain.Unload(domain);
    // "second" before "first" shows that the last function registered runs first.
    Assert.Equal("second first ", Environment.GetEnvironmentVariable("DALVATOR_EXIT"));
  }

  private static void Start()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunModuleConstructor(typeof(Module1).Module.ModuleHandle);
  }

  [Fact]
  public void AFailingStartSurfacesAsModuleLoadException()
  {
    string folder = Path.Combine(Path.GetTempPath(), "dalvator-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(folder);
    // Copies the binaries to a fresh folder so the config file written next applies only to the
    // domain started there.
    foreach (string file in new[] { "DalvaTor.dll", "DalvaTor.Tests.dll" })
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
    // KERNEL32.dll mapped to a library that is not there.
    File.WriteAllText(Path.Combine(folder, "DalvaTor.dll.config"), "<configuration><dllmap dll=\"KERNEL32.dll\" target=\"libkernel32absent.so\" /></configuration>");
    AppDomain domain = AppDomain.CreateDomain("failing", null, new AppDomainSetup { ApplicationBase = folder });
    // The start throws out of DoCallBack, and the exception's inner exception carries the module
    // load failure.
    Exception failure = Assert.ThrowsAny<Exception>(() => domain.DoCallBack(Start));
    AppDomain.Unload(domain);
    Directory.Delete(folder, true);
    CrtImplementationDetails.ModuleLoadException loadFailure = Assert.IsType<CrtImplementationDetails.ModuleLoadException>(failure.InnerException);
    Assert.Equal("The C++ module failed to load.\n", loadFailure.Message);
    Assert.IsType<DllNotFoundException>(loadFailure.InnerException);

    // Built directly, without any load, to check how the handler exception prints both its primary
    // and its nested exception.
    string text = new CrtImplementationDetails.ModuleLoadExceptionHandlerException("nested", new InvalidOperationException("primary"), new ArgumentException("second")).ToString();
    Assert.Contains("--- Start of primary exception ---\nSystem.InvalidOperationException: primary", text);
    Assert.Contains("--- Start of nested exception ---\nSystem.ArgumentException: second", text);
  }
}
