/*
 * Reads a date-time's raw 64-bit value, resolves and stores a file ref's full path, and copies or
 * moves files and whole folder trees with System.IO, reporting failure as false.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

// TELDARADateTime's ticks and TELDARAFileRef's path, copy and move.
internal static partial class Module1
{
  // The posix time's count of microseconds, special values included.
  internal static unsafe long GetDateTimeTicks(TELDARADateTime* self)
  {
    // Reinterprets the eight bytes of time as a long, whatever its declared type.
    return *(long*) &self->time;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SetFileRefPathCore(TELDARAFileRef* self, WideString* newPath)
  {
    string path;
    try
    {
      // A relative path resolves against the current directory. A path GetFullPath rejects returns
      // false and leaves the ref's path as it was.
      path = Path.GetFullPath(Module1.GetStringText(newPath));
    }
    catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
    {
      return false;
    }
    Module1.SetStringText(&self->path, path);
    return true;
  }

  // Copies, or moves, the file or folder at the ref's path (joined with addSrcFileName) into
  // destRef's folder, under addDestItemName where that is not empty.
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CopyOrMoveFileRef(
    TELDARAFileRefEx* self,
    TELDARAFileRef* destRef,
    WideString* addSrcFileName,
    WideString* addDestItemName,
    [MarshalAs(UnmanagedType.U1)] bool move)
  {
    string source = Path.Combine(Module1.GetStringText(&self->fileRef.path), Module1.GetStringText(addSrcFileName));
    string name = Module1.GetStringText(addDestItemName);
    // Trimming a trailing separator makes a folder path like C:\a\b\ give b as the name instead of
    // an empty string.
    string destination = Path.Combine(Module1.GetStringText(&destRef->path), name.Length != 0 ? name : Path.GetFileName(source.TrimEnd(Path.DirectorySeparatorChar)));
    try
    {
      if (File.Exists(source))
      {
        // Neither copy nor move overwrites, so an existing destination throws IOException and the
        // method returns false.
        if (move)
          File.Move(source, destination);
        else
          File.Copy(source, destination);
        return true;
      }
      if (!Directory.Exists(source))
        return false;
      if (move)
        Directory.Move(source, destination);
      else
        Module1.CopyFolder(new DirectoryInfo(source), destination);
      return true;
    }
    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
    {
      return false;
    }
  }

  /// <summary>
  /// Recurses folder by folder. A failure partway leaves whatever was already copied in place.
  /// </summary>
  internal static void CopyFolder(DirectoryInfo source, string destination)
  {
    Directory.CreateDirectory(destination);
    foreach (FileInfo file in source.GetFiles())
      file.CopyTo(Path.Combine(destination, file.Name));
    foreach (DirectoryInfo folder in source.GetDirectories())
      Module1.CopyFolder(folder, Path.Combine(destination, folder.Name));
  }
}
