/*
 * Sends five calls to the plug-in in a fixed order: init, idle, session shutdown, file shutdown,
 * then shutdown. Send builds a fresh parameter block for each call and prints its result.
 */
using System;

// Plays FileMaker Pro: loads the plug-in and sends it FileMaker's calls, printing each answer.
internal static class Program
{
  private static unsafe void Send(string name, byte whichCall, byte parm1, ulong parm2, ulong parm3)
  {
    // Fields not set here start at zero.
    FMX_ExternCallStruct pb = new FMX_ExternCallStruct { extnVersion = 57, whichCall = whichCall, parm1 = parm1, parm2 = parm2, parm3 = parm3 };
    DalvaTorPlugin.FMExternCallProc(&pb);
    Console.WriteLine(name + " -> " + pb.result);
  }

  private static void Main()
  {
    const ulong session = 1, file = 2;
    Send("Init (FileMaker Pro, API version 57)", 0, 1, 0, 0);
    Send("Idle (user idle)", 1, 0, session, 0);
    Send("SessionShutdown", 7, 0, session, 0);
    Send("FileShutdown", 8, 0, session, file);
    Send("Shutdown", 3, 0, 0, 0);
  }
}
