using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Printers")]
  public class EPrinter : Exception
  {
    public EPrinter(string Msg) : base(Msg)
    {
    }
  }

  /// <summary>
  /// The default printer of the spooler, with an information context for measuring or a device
  /// context while printing.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Printers")]
  public class TPrinter : IDisposable
  {
    internal string FDevice;
    internal uint FDC;
    internal TPrinterState FState;
    internal bool FAborted;
    internal bool FPrinting;
    protected internal bool Disposed_;

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        if (FDC != 0) Windows.DeleteDC(FDC);
        FDC = 0;
        Disposed_ = true;
      }
    }

    internal static void RaiseError(string Id)
    {
      throw new EPrinter(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Id));
    }

    /// <summary>
    /// Takes the name of the spooler's default printer (PRINTER_INFO_4 starts with it).
    /// </summary>
    internal void SetToDefaultPrinter()
    {
      uint Needed, Returned;
      WinSpool.EnumPrinters(1, IntPtr.Zero, 4, IntPtr.Zero, 0, out Needed, out Returned);
      if (Needed == 0) RaiseError(Consts.SNoDefaultPrinter);
      IntPtr Buffer = Marshal.AllocHGlobal((int) Needed);
      try
      {
        if (WinSpool.EnumPrinters(1, IntPtr.Zero, 4, Buffer, Needed, out Needed, out Returned) == 0 || Returned == 0) RaiseError(Consts.SNoDefaultPrinter);
        FDevice = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(Buffer));
      }
      finally
      {
        Marshal.FreeHGlobal(Buffer);
      }
    }

    /// <summary>
    /// Moves between no handle, an information context and a device context; a device context is
    /// kept until printing is over.
    /// </summary>
    public void SetState(TPrinterState Value)
    {
      if (Value == FState || (Value == TPrinterState.psHandleIC && FState == TPrinterState.psHandleDC)) return;
      uint DC = 0;
      if (Value != TPrinterState.psNoHandle)
      {
        if (FDevice == null) SetToDefaultPrinter();
        DC = Value == TPrinterState.psHandleIC ? Windows.CreateIC(null, FDevice, IntPtr.Zero, IntPtr.Zero) : Windows.CreateDC(null, FDevice, IntPtr.Zero, IntPtr.Zero);
        if (DC == 0) RaiseError(Consts.SInvalidPrinter);
      }
      else
        CheckPrinting(false);
      if (FDC != 0) Windows.DeleteDC(FDC);
      FDC = DC;
      FState = Value;
    }

    /// <summary>
    /// Raises EPrinter unless a print job is running (Value true) or not running (Value false).
    /// </summary>
    public void CheckPrinting(bool Value)
    {
      if (FPrinting != Value) RaiseError(Value ? Consts.SNotPrinting : Consts.SPrinting);
    }

    [HDC]
    public uint DC
    {
      [return: HDC]
      get { return FDC; }
    }

    public bool Aborted
    {
      get { return FAborted; }
    }

    public bool Printing
    {
      get { return FPrinting; }
    }
  }
}
