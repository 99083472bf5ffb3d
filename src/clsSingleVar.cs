/*
 * Empty sequential struct fixed at 160 bytes, exposing size only.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 160)]
internal struct clsSingleVar
{
}
