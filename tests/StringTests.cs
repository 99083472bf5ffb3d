/*
 * Exercises the string and string-list helpers through WideString and NarrowString values filled
 * by SetStringText. Items walks a WideStringVector directly from its first two pointer-sized
 * fields, begin and end, stepping by the size of one WideString. It wraps each item in brackets so
 * empty items stay visible. The same list is refilled by successive splits, which shows that each
 * split replaces the list's contents, while stringlistAppendLines adds to them.
 */
using Xunit;

// The string and string-list helpers, called as the plug-in calls them.
public unsafe class StringTests
{
  private static WideString Wide(string text)
  {
    WideString result = default(WideString);
    Module1.SetStringText(&result, text);
    return result;
  }

  private static NarrowString Narrow(string text)
  {
    NarrowString result = default(NarrowString);
    Module1.SetStringText(&result, text);
    return result;
  }

  private static string Items(WideStringVector* vector)
  {
    string items = "";
    for (long item = *(long*) vector; item != ((long*) vector)[1]; item += sizeof(WideString))
      items += "[" + Module1.GetStringText((void*) item) + "]";
    return items;
  }

  [Fact]
  public void SplitsAndFinds()
  {
    WideStringVector list = default(WideStringVector);
    // Leading and trailing spaces and a quoted comma test trimming and quote handling together.
    WideString text = Wide(" a , \"b,c\" ,D ");
    // With both sides trimmed and the last argument true, the quoted part stays one item with its
    // quotes, giving three items.
    Module1.stringlistSplitString(&list, &text, ',', StringListTrimLineType.SLTLT_Both, true);
    Assert.Equal("[a][\"b,c\"][D]", Items(&list));
    // With the last argument false the comma inside the quotes splits as well, and only leading
    // spaces go, giving four items.
    Module1.stringlistSplitString(&list, &text, ',', StringListTrimLineType.SLTLT_Leading, false);
    Assert.Equal("[a ][\"b][c\" ][D ]", Items(&list));
    WideString byString = Wide("x::y::");
    WideString delimiter = Wide("::");
    // A trailing delimiter yields a final empty item.
    Module1.stringlistSplitStringByString(&list, &byString, &delimiter, StringListTrimLineType.SLTLT_None);
    Assert.Equal("[x][y][]", Items(&list));
    WideString empty = Wide("");
    // An empty text gives an empty list, not a list with one empty item.
    Module1.stringlistSplitString(&list, &empty, ',', StringListTrimLineType.SLTLT_None, false);
    Assert.Equal("", Items(&list));

    WideString pairs = Wide("a=1,Key=2,key");
    Module1.stringlistSplitString(&list, &pairs, ',', StringListTrimLineType.SLTLT_None, false);
    WideString find = Wide("KEY");
    // With false, the search ignores case and matches the third item "key" at index 2; with true
    // it finds none and returns ulong.MaxValue.
    Assert.Equal(2UL, Module1.stringlistIndexOfString(&list, &find, false));
    Assert.Equal(ulong.MaxValue, Module1.stringlistIndexOfString(&list, &find, true));
    // The name search compares only the part before '=', so "Key=2" matches KEY at index 1 when
    // case is ignored, and no item has the name b.
    Assert.Equal(1UL, Module1.stringlistIndexOfName(&list, &find, '=', false));
    WideString name = Wide("b");
    Assert.Equal(ulong.MaxValue, Module1.stringlistIndexOfName(&list, &name, '=', true));
    WideStringVectorIterator found;
    // The iterator form points at the match, and a miss gives an iterator equal to the list's end
    // pointer, as the last assertion compares.
    Module1.stringlistIterOfString(&found, &list, &find, false);
    Assert.Equal("key", Module1.GetStringText(Module1.GetIteratorValue(&found)));
    WideStringVectorConstIterator absent;
    Module1.stringlistIterOfString(&absent, &list, &name, false);
    Assert.Equal(((long*) &list)[1], *(long*) &absent);
  }

  [Fact]
  public void AppendsTheLinesOfAText()
  {
    WideStringVector list = default(WideStringVector);
    WideString first = Wide("x");
    // Appending keeps what the list already holds, so x stays first.
    Module1.stringlistAppendLines(&list, &first);
    // CR LF, CR and LF each end a line. The empty line between two LFs stays as an empty item, a
    // final LF adds no empty item, and the empty text below adds nothing.
    WideString lines = Wide("one\r\ntwo\rthree\n\nfour\n");
    Module1.stringlistAppendLines(&list, &lines);
    WideString empty = Wide("");
    Module1.stringlistAppendLines(&list, &empty);
    Assert.Equal("[x][one][two][three][][four]", Items(&list));
  }

  [Fact]
  public void ReplacesEveryOccurrence()
  {
    WideString wide = Wide("aAbBa");
    // With the last argument true, case is ignored, so both a and A become x.
    Module1.stringReplaceAllInPlace(&wide, 'a', 'x', true);
    Assert.Equal("xxbBx", Module1.GetStringText(&wide));
    WideString find = Wide("XB");
    WideString replacement = Wide("-");
    // The same flag lets XB match xB.
    Module1.stringReplaceAllInPlace(&wide, &find, &replacement, true);
    Assert.Equal("x-Bx", Module1.GetStringText(&wide));
    NarrowString narrow = Narrow("a.b.c");
    Module1.stringReplaceAllInPlace(&narrow, (sbyte) '.', (sbyte) '/', false);
    Assert.Equal("a/b/c", Module1.GetStringText(&narrow));
    NarrowString narrowFind = Narrow("B");
    NarrowString narrowReplacement = Narrow("bee");
    // With false, B does not match the lowercase b, so the text is unchanged.
    Module1.stringReplaceAllInPlace(&narrow, &narrowFind, &narrowReplacement, false);
    Assert.Equal("a/b/c", Module1.GetStringText(&narrow));
    NarrowString nothing = Narrow("");
    // An empty search text changes nothing.
    Module1.stringReplaceAllInPlace(&narrow, &nothing, &narrowReplacement, true);
    Assert.Equal("a/b/c", Module1.GetStringText(&narrow));
  }

  [Fact]
  public void StartsAndEndsWith()
  {
    WideString working = Wide("FileMaker Pro");
    WideString start = Wide("filemaker");
    WideString end = Wide("PRO");
    WideString longer = Wide("FileMaker Pro Advanced");
    Assert.True(Module1.stringStartsWith(&working, &start, true));
    Assert.False(Module1.stringStartsWith(&working, &start, false));
    Assert.True(Module1.stringEndsWith(&working, &end, true));
    Assert.False(Module1.stringEndsWith(&working, &longer, true));
    NarrowString narrow = Narrow("abc");
    NarrowString prefix = Narrow("AB");
    Assert.True(Module1.stringStartsWith(&narrow, &prefix, true));
    Assert.False(Module1.stringStartsWith(&narrow, &prefix, false));
  }

  [Fact]
  public void FindsTheNthOccurrence()
  {
    WideString working = Wide("a.b.c.d");
    // The fourth argument is the start index and the fifth says which occurrence to find. From 0
    // the second dot is at 3, from 4 the first is at 5, and there is no fourth dot.
    Assert.Equal(3UL, Module1.stringFindNth(&working, '.', false, 0UL, (short) 2));
    Assert.Equal(5UL, Module1.stringFindNth(&working, '.', false, 4UL, (short) 1));
    Assert.Equal(ulong.MaxValue, Module1.stringFindNth(&working, '.', false, 0UL, (short) 4));
    WideString text = Wide("xabyABz");
    WideString find = Wide("ab");
    // With true, case is ignored, so ab is found at 1 and AB at 4 and the second match is 4; when
    // case must match there is no second one.
    Assert.Equal(4UL, Module1.stringFindNth(&text, &find, true, 0UL, (short) 2));
    Assert.Equal(ulong.MaxValue, Module1.stringFindNth(&text, &find, false, 0UL, (short) 2));
    NarrowString narrow = Narrow("A-b-C");
    // Start 2 is past the dash at 1, so the first dash found is at 3.
    Assert.Equal(3UL, Module1.stringFindNth(&narrow, (sbyte) '-', false, 2UL, (short) 1));
    WideString empty = Wide("");
    Assert.Equal(ulong.MaxValue, Module1.stringFindNth(&empty, '.', false, 0UL, (short) 1));
  }

  private static bool Numeric(string text, bool decimalOK, bool whitespaceOK, bool allowMultipleDecimals)
  {
    WideString working = Wide(text);
    return Module1.stringIsNumeric(&working, decimalOK, whitespaceOK, allowMultipleDecimals);
  }

  [Fact]
  public void TellsWhetherATextIsNumeric()
  {
    // A leading minus is accepted. A decimal point needs decimalOK, more than one point also needs
    // allowMultipleDecimals, and whitespace around the digits needs whitespaceOK.
    Assert.True(Numeric("-12.5", true, false, false));
    Assert.False(Numeric("12.5", false, false, false));
    Assert.False(Numeric("1.2.3", true, false, false));
    Assert.True(Numeric("1.2.3", true, false, true));
    Assert.True(Numeric(" 42\t", false, true, false));
    Assert.False(Numeric(" 42", false, false, false));
    // Empty text is not numeric even with every option on, and neither a lone minus nor a trailing
    // letter is accepted.
    Assert.False(Numeric("", true, true, true));
    Assert.False(Numeric("-", true, false, false));
    Assert.False(Numeric("4a", true, false, false));
  }
}
