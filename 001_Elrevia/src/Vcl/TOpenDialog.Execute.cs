/*
 * Runs the file-open dialog by building an OPENFILENAME record in unmanaged memory from the
 * dialog's properties. The record is passed to TaskModalDialog, and on success the results are
 * read back from that same memory. OpenFlags turns each set bit of FOptions, by position, into a
 * dialog flag. The record's block and the strings it points to are freed in the finally block on
 * success, cancel or exception.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  public partial class TOpenDialog
  {
    /// <summary>The OFN_ flag of each TOpenOptions member, by its ordinal; ofOldStyleDialog has none.</summary>
    private static readonly uint[] OpenFlags = { 0x1, 0x2, 0x4, 0x8, 0x10, 0x100, 0x200, 0x400, 0x800, 0x1000, 0x2000, 0x4000,
      0x8000, 0x10000, 0x20000, 0x40000, 0, 0x100000, 0x400000, 0x800000, 0x2000000, 0x10000000 };

    /// <summary>
    /// Fills an OPENFILENAME block from the properties and runs the dialog. On success FileName,
    /// Files, FilterIndex and ofReadOnly come back from the block; a cancel leaves them as they were.
    /// </summary>
    public override bool Execute()
    {
      int CharSize = Marshal.SystemDefaultCharSize;
      // Multi-select returns a directory and several names in one buffer, so it gets 0xFFFF
      // characters instead of MAX_PATH.
      uint MaxFile = (FOptions & TOpenOptions.ofAllowMultiSelect) != 0 ? 0xFFFFu : MAX_PATH;
      tagOFN OFN = new tagOFN();
      OFN.lStructSize = (uint)Marshal.SizeOf(typeof(tagOFN));
      OFN.hWndOwner = Windows.GetActiveWindow();
      OFN.nFilterIndex = (uint)FFilterIndex;
      OFN.nMaxFile = MaxFile;
      OFN.lpstrFile = Marshal.AllocHGlobal((int)MaxFile * CharSize);
      // The buffer starts zeroed and the current name is copied in, always leaving one zero
      // character. With MaxFile 260 and 2-byte characters, a name fills at most 518 of the 520
      // bytes.
      byte[] Zero = new byte[MaxFile * CharSize];
      byte[] Name = CharSize == 1 ? global::System.Text.Encoding.UTF8.GetBytes(FFileName ?? "") : global::System.Text.Encoding.Unicode.GetBytes(FFileName ?? "");
      Array.Copy(Name, Zero, global::System.Math.Min(Name.Length, Zero.Length - CharSize));
      Marshal.Copy(Zero, 0, OFN.lpstrFile, Zero.Length);
      OFN.lpstrFilter = Marshal.StringToHGlobalAuto(BuildFilterStrings(FFilter));
      // An empty string leaves a zero pointer, which the finally block skips.
      OFN.lpstrInitialDir = string.IsNullOrEmpty(FInitialDir) ? IntPtr.Zero : Marshal.StringToHGlobalAuto(FInitialDir);
      OFN.lpstrTitle = string.IsNullOrEmpty(FTitle) ? IntPtr.Zero : Marshal.StringToHGlobalAuto(FTitle);
      OFN.lpstrDefExt = string.IsNullOrEmpty(FDefaultExt) ? IntPtr.Zero : Marshal.StringToHGlobalAuto(FDefaultExt);
      for (int I = 0; I < OpenFlags.Length; I++)
        if (((uint)FOptions & (1u << I)) != 0) OFN.Flags |= OpenFlags[I];
      if ((FOptions & TOpenOptions.ofOldStyleDialog) == 0)
      {
        OFN.Flags |= 0x80020; // OFN_EXPLORER | OFN_ENABLEHOOK
        OFN.lpfnHook = Marshal.GetFunctionPointerForDelegate(FExplorerHookDelegate);
      }
      IntPtr Data = Marshal.AllocHGlobal((int)OFN.lStructSize);
      try
      {
        Marshal.StructureToPtr(OFN, Data, false);
        // Files is emptied before the dialog runs.
        FFiles.Clear();
        bool Result = TaskModalDialog(Data);
        if (Result)
        {
          // The dialog writes into the unmanaged block, so the record is read back from it before
          // any field is used.
          OFN = (tagOFN)Marshal.PtrToStructure(Data, typeof(tagOFN));
          GetFileNames(ref OFN);
          FFilterIndex = (int)OFN.nFilterIndex;
          // The returned flags decide ofReadOnly: bit 0x1 set adds it, and bit 0x1 clear removes
          // it.
          FOptions = (OFN.Flags & 0x1) != 0 ? FOptions | TOpenOptions.ofReadOnly : FOptions & ~TOpenOptions.ofReadOnly;
        }
        return Result;
      }
      finally
      {
        Marshal.FreeHGlobal(Data);
        // The strings allocated above are freed after the record's block.
        foreach (IntPtr P in new IntPtr[] { OFN.lpstrFile, OFN.lpstrFilter, OFN.lpstrInitialDir, OFN.lpstrTitle, OFN.lpstrDefExt })
          if (P != IntPtr.Zero) Marshal.FreeHGlobal(P);
      }
    }
  }
}
