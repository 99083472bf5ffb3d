/*
 * Empty sequential struct fixed at 28 bytes, exposing size only.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size= 28)]
internal struct ucstring_CaseInsensitiveCompare_Equal
{
}
