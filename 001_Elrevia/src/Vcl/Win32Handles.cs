/*
 * Each marker's integer storage type is stated twice, once in its TAlias attribute and once in its
 * GetImplType. In every class the two name the same type. Twelve markers store as uint; HINST,
 * HMODULE, HRESULT and HMONITOR store as int. Code that reads either source gets the same answer,
 * so a change to one must be made to the other.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  // Handle markers of the Windows unit, used as [HWND] uint and the like: each names the runtime
  // type it stands for and carries no data, like HMENU and HRGN.
  [TAlias(typeof(uint))]
  public class HWND : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HDC : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HICON : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HBITMAP : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HBRUSH : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HPALETTE : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HPEN : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HENHMETAFILE : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HACCEL : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HKEY : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  [TAlias(typeof(uint))]
  public class HKL : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  /// <summary>
  /// Instance handles are signed here. This matches the int hInstance fields of tagWNDCLASS,
  /// TWndClassInfo and tagCREATESTRUCT.
  /// </summary>
  [TAlias(typeof(int))]
  public class HINST : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(int);
    }
  }
  [TAlias(typeof(int))]
  public class HMODULE : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(int);
    }
  }
  /// <summary>
  /// An HRESULT is a status code read as a signed value: negative results mean failure, zero or
  /// positive mean success.
  /// </summary>
  [TAlias(typeof(int))]
  public class HRESULT : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(int);
    }
  }
    /// <summary>
    /// Hook handles stay unsigned like window handles. Unlike most markers here, HHOOK has an
    /// explicit public constructor.
    /// </summary>
    [TAlias(typeof(uint))]
    public class HHOOK : TUniqueTypeModifier
    {
        public new static Type GetImplType()
        {
            Type Result = typeof(uint);
            return Result;
        }
        public HHOOK()
        {
        }
    }
    #region HMONITOR = Integer

    /// <summary>
    /// Int32 is the same type as int, so HMONITOR is signed like HINST, HMODULE and HRESULT.
    /// </summary>
    [TAlias(typeof(Int32))]
    public class HMONITOR : TUniqueTypeModifier
    {
        public static System.Type GetImplType()
        {
            return typeof(Int32);
        }

        public HMONITOR() { }
    }

    #endregion HMONITOR = Integer
}
