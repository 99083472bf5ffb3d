/*
 * Checks the date-time comparison helpers, including the two extreme tick values, and checks the
 * file-reference copy and move helpers against real files under a temporary folder. Each test
 * instance gets its own root folder from a fresh GUID, and Folder creates subfolders inside it.
 * xUnit calls Dispose after each test, and Dispose removes the whole tree. Ref turns a path into a
 * file reference through a WideString, and CopyOrMove passes the extra source and destination
 * names to the keep-source copy or move call.
 */
using System;
using System.IO;
using Xunit;

// Date-time comparisons and file references on real files.
public unsafe class DateTimeAndFileRefTests : IDisposable
{
  /// <summary>
  /// A new GUID for each test-class instance, formatted with "N" as 32 hex digits without hyphens,
  /// keeps a run from reusing a folder that another run left behind.
  /// </summary>
  private readonly string root = Path.Combine(Path.GetTempPath(), "dalvator-" + Guid.NewGuid().ToString("N"));

  public void Dispose()
  {
    // The check is needed because a test that never calls Folder leaves no root to delete, and the
    // true argument deletes the contents as well.
    if (Directory.Exists(root))
      Directory.Delete(root, true);
  }

  /// <summary>
  /// Builds a date-time whose time field holds the given count by writing a long straight through a
  /// pointer to that field, so the field's first eight bytes are the count and any other bytes stay
  /// zero from default.
  /// </summary>
  private static TELDARADateTime Time(long ticks)
  {
    TELDARADateTime result = default(TELDARADateTime);
    *(long*) &result.time = ticks;
    return result;
  }

  [Fact]
  public void ComparesTimesWithSpecialValuesAtTheEnds()
  {
    // The two times differ only by one unit of the last argument, so each strict comparison
    // between them must still tell them apart.
    TELDARADateTime early = Time(Module1.ToMicroseconds(9, 30, 0, 0L));
    TELDARADateTime late = Time(Module1.ToMicroseconds(9, 30, 0, 1L));
    // long.MinValue and long.MaxValue sit at the two ends of the range, and the last assertion
    // shows GetSpecialValue reads long.MaxValue as pos_infin.
    TELDARADateTime negativeInfinity = Time(long.MinValue);
    TELDARADateTime positiveInfinity = Time(long.MaxValue);
    Assert.True(Module1.IsDateTimeLess(&early, &late));
    Assert.False(Module1.IsDateTimeLess(&late, &early));
    Assert.True(Module1.IsDateTimeGreater(&late, &early));
    Assert.True(Module1.IsDateTimeLessOrEqual(&early, &early));
    Assert.False(Module1.IsDateTimeGreaterOrEqual(&early, &late));
    Assert.True(Module1.IsDateTimeGreaterOrEqual(&late, &late));
    Assert.True(Module1.IsDateTimeLess(&negativeInfinity, &early));
    Assert.True(Module1.IsDateTimeGreater(&positiveInfinity, &late));
    Assert.Equal(boost.date_time.special_values.pos_infin, Module1.GetSpecialValue(&positiveInfinity.time));
  }

  private string Folder(string name)
  {
    return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
  }

  /// <summary>
  /// Asserts that the path was accepted, so a bad path fails the test here instead of at the copy.
  /// </summary>
  private static TELDARAFileRefEx Ref(string path)
  {
    TELDARAFileRefEx result = default(TELDARAFileRefEx);
    WideString text = default(WideString);
    Module1.SetStringText(&text, path);
    Assert.True(Module1.SetFileRefPath(&result.fileRef, &text));
    return result;
  }

  /// <summary>
  /// In the calls below, an empty source name means the reference itself is the item, and an empty
  /// destination name keeps the item's own name.
  /// </summary>
  private static bool CopyOrMove(bool move, TELDARAFileRefEx source, TELDARAFileRefEx destination, string addSrcFileName, string addDestItemName)
  {
    WideString sourceName = default(WideString);
    WideString destinationName = default(WideString);
    Module1.SetStringText(&sourceName, addSrcFileName);
    Module1.SetStringText(&destinationName, addDestItemName);
    return move
      ? Module1.MoveFileRefKeepSource(&source, &destination.fileRef, &sourceName, &destinationName)
      : Module1.CopyFileRefKeepSource(&source, &destination.fileRef, &sourceName, &destinationName);
  }

  [Fact]
  public void CopiesAndMovesFilesAndFolders()
  {
    string source = Folder("source");
    string destination = Folder("destination");
    File.WriteAllText(Path.Combine(source, "a.txt"), "A");
    Directory.CreateDirectory(Path.Combine(source, "sub", "deep"));
    File.WriteAllText(Path.Combine(source, "sub", "deep", "b.txt"), "B");

    // The file name is added to a folder reference and no destination name is given, so the file
    // lands under its own name in the destination folder and the source copy stays.
    Assert.True(CopyOrMove(false, Ref(source), Ref(destination), "a.txt", ""));
    Assert.Equal("A", File.ReadAllText(Path.Combine(destination, "a.txt")));
    Assert.True(File.Exists(Path.Combine(source, "a.txt")));

    // Here the source reference is the file itself, so no source name is added and the destination
    // name renames it, and the move removes the source.
    Assert.True(CopyOrMove(true, Ref(Path.Combine(source, "a.txt")), Ref(destination), "", "moved.txt"));
    Assert.Equal("A", File.ReadAllText(Path.Combine(destination, "moved.txt")));
    Assert.False(File.Exists(Path.Combine(source, "a.txt")));

    // A folder copy takes its whole subtree, down to sub/deep/b.txt.
    Assert.True(CopyOrMove(false, Ref(source), Ref(destination), "sub", ""));
    Assert.Equal("B", File.ReadAllText(Path.Combine(destination, "sub", "deep", "b.txt")));
    Assert.True(Directory.Exists(Path.Combine(source, "sub")));

    // A missing source gives false instead of an exception.
    Assert.False(CopyOrMove(false, Ref(source), Ref(destination), "missing.txt", ""));
    // The copy fails where the destination already holds the item.
    Assert.False(CopyOrMove(false, Ref(destination), Ref(destination), "moved.txt", ""));

    // SetFileRefPath refuses an empty path.
    TELDARAFileRef fileRef = default(TELDARAFileRef);
    WideString empty = default(WideString);
    Assert.False(Module1.SetFileRefPath(&fileRef, &empty));
  }
}
