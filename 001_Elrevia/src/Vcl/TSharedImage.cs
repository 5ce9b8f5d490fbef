using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Image data that several graphics share after Assign. Each holder references it once; the
  /// last Release frees the handles and the data.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public abstract class TSharedImage : IDisposable
  {
    internal int FRefCount;
    protected internal bool Disposed_;

    protected internal abstract void FreeHandle();

    protected internal void Reference()
    {
      FRefCount++;
    }

    protected internal void Release()
    {
      FRefCount--;
      if (FRefCount == 0)
      {
        FreeHandle();
        Free();
      }
    }

    public virtual void Dispose()
    {
      Disposed_ = true;
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }
  }
}
