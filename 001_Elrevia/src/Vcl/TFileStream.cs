using System;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Mode is Classes.fmCreate, or an access (low nibble: 0 read, 1 write, 2 both) or-ed with a
  /// sharing mode (0x10 exclusive, 0x20 deny write, 0x30 deny read, 0x40 deny none; 0 denies
  /// write). Example: 0x20 opens for reading and lets others read too. Free closes the file.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TFileStream : TCLRStreamWrapper, IDisposable
  {
    public TFileStream(string FileName, ushort Mode) : base(Open(FileName, Mode))
    {
    }
    internal static FileStream Open(string FileName, ushort Mode)
    {
      if (Mode == Classes.fmCreate)
        return new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
      FileAccess Access = (Mode & 3) == 1 ? FileAccess.Write : (Mode & 3) == 2 ? FileAccess.ReadWrite : FileAccess.Read;
      FileShare Share;
      switch (Mode & 0xF0)
      {
        case 0x10: Share = FileShare.None; break;
        case 0x30: Share = FileShare.Write; break;
        case 0x40: Share = FileShare.ReadWrite; break;
        default: Share = FileShare.Read; break;
      }
      return new FileStream(FileName, FileMode.Open, Access, Share);
    }
    public void Dispose()
    {
      FHandle.Close();
    }
  }
}
