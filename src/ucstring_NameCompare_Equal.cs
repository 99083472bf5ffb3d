/*
 * Empty sequential struct fixed at 32 bytes, exposing size only.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size= 32)]
internal struct ucstring_NameCompare_Equal
{
}
