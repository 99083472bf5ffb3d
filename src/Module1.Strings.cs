/*
 * Keeps the text of native std::wstring and std::string objects in managed strings reached through
 * a GC handle stored at each object's start. The helpers copy, append, split, trim, search,
 * replace and check numbers on that text. GetStringText, SetStringText and FreeStringText are the
 * only code that touches the handle slot, and every other helper goes through them, so a zeroed
 * slot always reads as string.Empty. String vectors are raw begin, end and capacity-end triples
 * that PushBackWideString grows in unmanaged memory, and the split and line helpers fill them
 * through it.
 */
using System;
using System.Runtime.InteropServices;

// std::wstring, std::string and std::vector<std::wstring>, and the string and string-list cores
// that the stringlist.../string... helpers hand their work to.
internal static partial class Module1
{
  // A WideString or NarrowString holds its text through the GC handle in its first eight bytes, none while empty.
  internal static unsafe string GetStringText(void* self)
  {
    // A zero slot is the empty state, so a freshly zeroed string reads as string.Empty without any
    // handle being allocated.
    return *(long*) self == 0L ? string.Empty : (string) ((GCHandle) new IntPtr(*(long*) self)).Target;
  }

  internal static unsafe void SetStringText(void* self, string text)
  {
    // A zero slot gets a new handle. A slot that already holds one is retargeted, so repeated
    // assignments to one string reuse its handle instead of allocating again.
    if (*(long*) self == 0L)
    {
      *(long*) self = ((IntPtr) GCHandle.Alloc(text)).ToInt64();
      return;
    }
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) self);
    gcHandle.Target = text;
  }

  internal static unsafe void FreeStringText(void* self)
  {
    // Zeroing the slot after the free makes a second call a no-op, and the string reads as empty
    // afterwards.
    if (*(long*) self == 0L)
      return;
    ((GCHandle) new IntPtr(*(long*) self)).Free();
    *(long*) self = 0L;
  }

  // A vector holds begin, end and capacity end; its items are 40-byte WideStrings.
  internal static unsafe void PushBackWideString(WideStringVector* self, string text)
  {
    long* vector = (long*) self;
    // Growth happens only when end has reached capacity end. An empty vector gets room for 4 items
    // and a full one doubles: 4 items in 160 bytes become room for 8 in 320 bytes.
    if (vector[1] == vector[2])
    {
      long count = (vector[1] - vector[0]) / sizeof (WideString);
      long capacity = count == 0L ? 4L : count * 2L;
      IntPtr block = vector[0] == 0L ? Marshal.AllocHGlobal((IntPtr) (capacity * sizeof (WideString))) : Marshal.ReAllocHGlobal(new IntPtr(vector[0]), (IntPtr) (capacity * sizeof (WideString)));
      // ReAllocHGlobal may move the block, so end and capacity end are rebuilt from the new begin
      // and the old count rather than kept.
      vector[0] = block.ToInt64();
      vector[1] = vector[0] + count * sizeof (WideString);
      vector[2] = vector[0] + capacity * sizeof (WideString);
    }
    // The new slot is zeroed first, so SetStringText allocates a fresh handle instead of treating
    // leftover memory as a live handle.
    WideString* item = (WideString*) vector[1];
    *item = default(WideString);
    Module1.SetStringText(item, text);
    vector[1] += sizeof (WideString);
  }

  internal static unsafe void ClearWideStringVector(WideStringVector* self)
  {
    // Each item's handle is freed, but the block and capacity stay, so a later refill needs no
    // reallocation. Setting end back to begin is what empties the vector.
    long* vector = (long*) self;
    for (long item = vector[0]; item != vector[1]; item += sizeof (WideString))
      Module1.FreeStringText((void*) item);
    vector[1] = vector[0];
  }

  internal static unsafe NarrowString* AssignNarrowStringCore(NarrowString* self, NarrowString* _Right, ulong _Roff, ulong _Count)
  {
    Module1.SetStringText(self, Module1.SubText(Module1.GetStringText(_Right), _Roff, _Count));
    return self;
  }

  internal static unsafe NarrowString* AssignNarrowStringCore(NarrowString* self, NarrowString* _Right)
  {
    Module1.SetStringText(self, Module1.GetStringText(_Right));
    return self;
  }

  internal static unsafe NarrowString* AppendNarrowCharsCore(NarrowString* self, ulong _Count, sbyte _Ch)
  {
    // (char)(byte) maps each byte straight to the code point 0 to 255, so -1 becomes U+00FF.
    // _Count is cut to int.
    Module1.SetStringText(self, Module1.GetStringText(self) + new string((char) (byte) _Ch, (int) _Count));
    return self;
  }

  internal static unsafe WideString* AssignWideStringCore(WideString* self, WideString* _Right, ulong _Roff, ulong _Count)
  {
    Module1.SetStringText(self, Module1.SubText(Module1.GetStringText(_Right), _Roff, _Count));
    return self;
  }

  internal static unsafe WideString* AssignWideStringCore(WideString* self, WideString* _Right)
  {
    Module1.SetStringText(self, Module1.GetStringText(_Right));
    return self;
  }

  internal static unsafe WideString* AppendWideStringCore(WideString* self, WideString* _Right, ulong _Roff, ulong _Count)
  {
    Module1.SetStringText(self, Module1.GetStringText(self) + Module1.SubText(Module1.GetStringText(_Right), _Roff, _Count));
    return self;
  }

  internal static unsafe WideString* AppendWideStringCore(WideString* self, ulong _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
  {
    Module1.SetStringText(self, Module1.GetStringText(self) + new string(_Ch, (int) _Count));
    return self;
  }

  internal static string SubText(string text, ulong offset, ulong count)
  {
    // Math.Min clamps count to what is left after offset, so an oversized count such as
    // ulong.MaxValue takes the rest: "hello" from offset 1 gives "ello".
    return text.Substring((int) offset, (int) Math.Min(count, (ulong) text.Length - offset));
  }

  internal static string TrimLine(string line, StringListTrimLineType trimLineType)
  {
    // Both is 3, the union of Leading and Trailing, so it passes both bit tests. The trailing loop
    // stops at first, so an all-space line comes out empty: "  ab " trimmed with Both gives "ab".
    int first = 0;
    int last = line.Length;
    if ((trimLineType & StringListTrimLineType.SLTLT_Leading) != StringListTrimLineType.SLTLT_None)
    {
      while (first < last && Module1.charIsSpace(line[first]))
        ++first;
    }
    if ((trimLineType & StringListTrimLineType.SLTLT_Trailing) != StringListTrimLineType.SLTLT_None)
    {
      while (last > first && Module1.charIsSpace(line[last - 1]))
        --last;
    }
    return line.Substring(first, last - first);
  }

  internal static unsafe void SplitStringCore(
    WideStringVector* outResult,
    WideString* working,
    [MarshalAs(UnmanagedType.U2)] char delimiter,
    StringListTrimLineType trimLineType,
    [MarshalAs(UnmanagedType.U1)] bool checkForQuotedDelimiters)
  {
    Module1.ClearWideStringVector(outResult);
    string text = Module1.GetStringText(working);
    // Empty text yields no items at all, not one empty item.
    if (text.Length == 0)
      return;
    // When checkForQuotedDelimiters is set, each '"' flips quoted, a delimiter inside quotes
    // doesn't split, and the quote marks stay in the item. With ',' the text a,"b,c",d gives a,
    // "b,c" and d.
    bool quoted = false;
    int start = 0;
    // The loop runs one past the end so the last field is pushed even without a trailing
    // delimiter: "a," yields "a" and one empty item.
    for (int index = 0; index <= text.Length; ++index)
    {
      if (index < text.Length && checkForQuotedDelimiters && text[index] == '"')
        quoted = !quoted;
      if (index == text.Length || !quoted && text[index] == delimiter)
      {
        Module1.PushBackWideString(outResult, Module1.TrimLine(text.Substring(start, index - start), trimLineType));
        start = index + 1;
      }
    }
  }

  internal static unsafe void SplitStringByStringCore(
    WideStringVector* outResult,
    WideString* working,
    WideString* delimiter,
    StringListTrimLineType trimLineType)
  {
    Module1.ClearWideStringVector(outResult);
    string text = Module1.GetStringText(working);
    if (text.Length == 0)
      return;
    // There is no quote handling here. The whole delimiter string must match, and adjacent
    // delimiters give empty items.
    foreach (string line in text.Split(new string[1] { Module1.GetStringText(delimiter) }, StringSplitOptions.None))
      Module1.PushBackWideString(outResult, Module1.TrimLine(line, trimLineType));
  }

  internal static unsafe void AppendLinesCore(WideStringVector* ioResult, WideString* lines)
  {
    // Lines are appended after whatever ioResult already holds, untrimmed.
    string text = Module1.GetStringText(lines);
    if (text.Length == 0)
      return;
    // "\r\n" is listed first so that a CR LF pair counts as one break, not two.
    string[] items = text.Split(new string[3] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
    // A final break doesn't add an empty last line: "a\nb\n" splits into a, b and an empty string,
    // and only 2 are pushed.
    int count = items[items.Length - 1].Length == 0 ? items.Length - 1 : items.Length;
    for (int index = 0; index < count; ++index)
      Module1.PushBackWideString(ioResult, items[index]);
  }

  internal static StringComparison TextComparison(bool caseSensitive)
  {
    // Ordinal either way, so culture never affects a match. Callers holding a caseInsensitive flag
    // pass its negation.
    return caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
  }

  internal static unsafe void FindStringIterator(WideStringVectorIterator* result, WideStringVector* working, WideString* find, [MarshalAs(UnmanagedType.U1)] bool caseSensitive)
  {
    string text = Module1.GetStringText(find);
    Module1.CopyIteratorTo(working, result);
    // The scan is linear and stops at the first equal item or at the vector's end slot, so a miss
    // leaves result equal to end.
    while (*(long*) result != ((long*) working)[1] && !string.Equals(Module1.GetStringText(Module1.GetIteratorValue(result)), text, Module1.TextComparison(caseSensitive)))
      Module1.AdvanceIterator(result);
  }

  // A const iterator is the same item pointer.
  internal static unsafe void FindStringIterator(WideStringVectorConstIterator* result, WideStringVector* working, WideString* find, [MarshalAs(UnmanagedType.U1)] bool caseSensitive)
  {
    Module1.FindStringIterator((WideStringVectorIterator*) result, working, find, caseSensitive);
  }

  internal static unsafe ulong FindStringIndex(WideStringVector* working, WideString* find, [MarshalAs(UnmanagedType.U1)] bool caseSensitive, ulong notFound)
  {
    WideStringVectorIterator found;
    Module1.FindStringIterator(&found, working, find, caseSensitive);
    // The index is the byte distance from begin divided by the 40-byte item size, so an item at
    // begin + 80 is index 2. A miss returns the caller's notFound.
    return *(long*) &found == ((long*) working)[1] ? notFound : (ulong) ((*(long*) &found - *(long*) working) / sizeof (WideString));
  }

  internal static unsafe ulong FindNameIndex(WideStringVector* working, WideString* name, [MarshalAs(UnmanagedType.U2)] char delimiter, [MarshalAs(UnmanagedType.U1)] bool caseSensitive, ulong notFound)
  {
    string text = Module1.GetStringText(name);
    ulong count = (ulong) ((((long*) working)[1] - *(long*) working) / sizeof (WideString));
    for (ulong position = 0; position < count; ++position)
    {
      string line = Module1.GetStringText(Module1.GetIteratorAtPosition(working, position));
      // Only the part before the first delimiter is compared, or the whole line when there is
      // none. With '=', "Name=5" matches "name" when not case sensitive, and the first match wins.
      int end = line.IndexOf(delimiter);
      if (string.Equals(end < 0 ? line : line.Substring(0, end), text, Module1.TextComparison(caseSensitive)))
        return position;
    }
    return notFound;
  }

  internal static unsafe void ReplaceAllText(void* ioWorking, string find, string replacement, bool caseInsensitive)
  {
    string text = Module1.GetStringText(ioWorking);
    // An empty find leaves the text unchanged. IndexOf would otherwise match it at start every
    // time, and start would never advance.
    if (find.Length == 0)
      return;
    System.Text.StringBuilder result = new System.Text.StringBuilder();
    int start = 0;
    // Matches are taken left to right without overlap in the original text, so the replacement is
    // never rescanned: "aaa" with "aa" replaced by "X" gives "Xa".
    for (int found = text.IndexOf(find, Module1.TextComparison(!caseInsensitive)); found >= 0; found = text.IndexOf(find, start, Module1.TextComparison(!caseInsensitive)))
    {
      result.Append(text, start, found - start).Append(replacement);
      start = found + find.Length;
    }
    Module1.SetStringText(ioWorking, result.Append(text, start, text.Length - start).ToString());
  }

  internal static unsafe void ReplaceAllNarrow(NarrowString* ioWorking, sbyte find, sbyte replacement, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    // Single bytes become chars the same way as in AppendNarrowCharsCore, so a byte above 127
    // matches the char with that code point.
    Module1.ReplaceAllText(ioWorking, ((char) (byte) find).ToString(), ((char) (byte) replacement).ToString(), caseInsensitive);
  }

  internal static unsafe void ReplaceAllNarrow(NarrowString* ioWorking, NarrowString* find, NarrowString* replacement, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllText(ioWorking, Module1.GetStringText(find), Module1.GetStringText(replacement), caseInsensitive);
  }

  internal static unsafe void ReplaceAllWide(WideString* ioWorking, [MarshalAs(UnmanagedType.U2)] char find, [MarshalAs(UnmanagedType.U2)] char replacement, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllText(ioWorking, find.ToString(), replacement.ToString(), caseInsensitive);
  }

  internal static unsafe void ReplaceAllWide(WideString* ioWorking, WideString* find, WideString* replacement, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    Module1.ReplaceAllText(ioWorking, Module1.GetStringText(find), Module1.GetStringText(replacement), caseInsensitive);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool StartsWithNarrow(NarrowString* working, NarrowString* search, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    // An empty search always matches, and the flag is inverted into TextComparison's
    // case-sensitive form.
    return Module1.GetStringText(working).StartsWith(Module1.GetStringText(search), Module1.TextComparison(!caseInsensitive));
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool StartsWithWide(WideString* working, WideString* search, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    return Module1.GetStringText(working).StartsWith(Module1.GetStringText(search), Module1.TextComparison(!caseInsensitive));
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool EndsWithWide(WideString* working, WideString* search, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive)
  {
    return Module1.GetStringText(working).EndsWith(Module1.GetStringText(search), Module1.TextComparison(!caseInsensitive));
  }

  // The position of the occurrence-th find at or after start; ulong.MaxValue where there is none.
  internal static unsafe ulong FindNthText(void* working, string find, bool caseInsensitive, ulong start, short occurrence)
  {
    string text = Module1.GetStringText(working);
    ulong found = ulong.MaxValue;
    // Each round searches from one past the previous hit, so hits may overlap, and an occurrence
    // of 0 or less returns ulong.MaxValue. For "a,b,c" with ',' from 0 and occurrence 2, the first
    // hit is 1, then the search from 2 finds 3.
    for (int count = 0; count < (int) occurrence; ++count)
    {
      // A start beyond the length would make IndexOf throw, so it counts as no match. A start
      // equal to the length is still searched.
      if (start > (ulong) text.Length)
        return ulong.MaxValue;
      int index = text.IndexOf(find, (int) start, Module1.TextComparison(!caseInsensitive));
      if (index < 0)
        return ulong.MaxValue;
      found = (ulong) index;
      start = found + 1UL;
    }
    return found;
  }

  internal static unsafe ulong FindNthNarrow(NarrowString* working, sbyte find, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive, ulong start, short occurrence)
  {
    return Module1.FindNthText(working, ((char) (byte) find).ToString(), caseInsensitive, start, occurrence);
  }

  internal static unsafe ulong FindNthWide(WideString* working, [MarshalAs(UnmanagedType.U2)] char find, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive, ulong start, short occurrence)
  {
    return Module1.FindNthText(working, find.ToString(), caseInsensitive, start, occurrence);
  }

  internal static unsafe ulong FindNthWide(WideString* working, WideString* find, [MarshalAs(UnmanagedType.U1)] bool caseInsensitive, ulong start, short occurrence)
  {
    return Module1.FindNthText(working, Module1.GetStringText(find), caseInsensitive, start, occurrence);
  }

  // Digits with an optional sign, decimal points as the options allow, and surrounding white space where it is OK.
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNumericCore(
    WideString* working,
    [MarshalAs(UnmanagedType.U1)] bool emptyOK,
    [MarshalAs(UnmanagedType.U1)] bool signOK,
    [MarshalAs(UnmanagedType.U1)] bool whitespaceOK,
    [MarshalAs(UnmanagedType.U1)] bool decimalOK,
    [MarshalAs(UnmanagedType.U1)] bool allowMultipleDecimals)
  {
    // Trimming uses TrimLine with Both and happens only when whitespaceOK, so all-space text then
    // falls to the emptyOK check.
    string text = whitespaceOK ? Module1.TrimLine(Module1.GetStringText(working), StringListTrimLineType.SLTLT_Both) : Module1.GetStringText(working);
    if (text.Length == 0)
      return emptyOK;
    // A leading sign is skipped only when signOK. Otherwise it fails the digit test below like any
    // other char.
    int first = signOK && (text[0] == '-' || text[0] == '+') ? 1 : 0;
    int digits = 0;
    int decimals = 0;
    for (int index = first; index < text.Length; ++index)
    {
      // A '.' passes only when decimalOK, and ++decimals runs only for such a '.'. A second '.'
      // needs allowMultipleDecimals. With signOK and decimalOK, "-1.5" is true, while "1.2.3"
      // fails at its second '.'.
      if (text[index] >= '0' && text[index] <= '9')
        ++digits;
      else if (text[index] != '.' || !decimalOK || ++decimals > 1 && !allowMultipleDecimals)
        return false;
    }
    // At least one digit is needed, so "-" or "." alone is false even when the sign and decimals
    // are allowed.
    return digits > 0;
  }
}
