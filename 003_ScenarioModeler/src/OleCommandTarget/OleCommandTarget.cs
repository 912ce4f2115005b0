/*
 * Declares the COM IOleCommandTarget interface with its standard GUID as an IUnknown-based
 * interface, plus the OLECMD and OLECMDTEXT structures. Managed code can query and run commands of
 * a command group on a COM object through it. PreserveSig keeps each HRESULT as an int return
 * value instead of an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace OleCommandTarget
{
  [ComImport]
  [Guid("B722BCCB-4E68-101B-A2BC-00AA00404770")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IOleCommandTarget
  {
    [PreserveSig]
    int QueryStatus(
      [In, MarshalAs(UnmanagedType.Struct)] ref Guid pguidCmdGroup,
      [MarshalAs(UnmanagedType.U4)] int cCmds,
      [In, Out] IntPtr prgCmds,
      [In, Out] IntPtr pCmdText);
    [PreserveSig]
    int Exec(
      ref Guid pguidCmdGroup,
      uint nCmdID,
      uint nCmdExecOpt,
      [In] [MarshalAs(UnmanagedType.LPArray)] object[] pvaIn,
      [In, Out] [MarshalAs(UnmanagedType.LPArray)] object[] pvaOut);
  }

  public struct OLECMD
  {
    public uint cmdID;
    public uint cmdf;
  }

  public struct OLECMDTEXT
  {
    public uint cmdtextf;
    public uint cwActual;
    public uint cwBuf;
    public char rgwz;
  }
}
