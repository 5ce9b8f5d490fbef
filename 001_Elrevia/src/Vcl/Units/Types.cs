/*
 * Offers free-function forms of rectangle and point operations, each passing its arguments to a
 * TRect, TPoint or TSmallPoint method and returning that result. A static constructor sets
 * EmptyRect before any member of Types is first used.
 */
namespace Elrevia.Vcl.Units { 
using Boolean = System.Boolean;
using Integer = System.Int32;
    public sealed class Types
    {static Types() {
        {
        // TRect is filled field by field with no constructor call, so all four edges must be
        // assigned before the copy into EmptyRect compiles; each one is set to zero.
        TRect __v;
        __v.Left = 0;
        __v.Right = 0;
        __v.Top = 0;
        __v.Bottom = 0;
        EmptyRect=__v;
        }
      }
      public static TRect EmptyRect;
    public static Boolean EqualRect([System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2) {
      bool Result = R1.Equals(R2);
      return Result;
    }
    public static TRect Rect(Integer ALeft, Integer ATop, Integer ARight, Integer ABottom) {
      TRect Result = TRect.Create(ALeft, ATop, ARight, ABottom);
      return Result;
    }
    public static Boolean PtInRect([System.Runtime.InteropServices.In] TRect ARect, [System.Runtime.InteropServices.In] TPoint P) {
      bool Result = ARect.Contains(P);
      return Result;
    }
    /// <summary>
    /// The out rectangle is whatever GetIntersect writes, and the Boolean comes straight from
    /// GetIntersect.
    /// </summary>
    public static Boolean IntersectRect(out TRect ARect, [System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2) {
      bool Result = R1.GetIntersect(R2, out ARect);
      return Result;
    }
    public static Boolean IsRectEmpty([System.Runtime.InteropServices.In] TRect ARect) {
      bool Result = ARect.IsEmpty();
      return Result;
    }
    /// <summary>
    /// ARect is overwritten with the copy from GetOffset, and the result is always true, so it
    /// tells the caller nothing.
    /// </summary>
    public static Boolean OffsetRect(ref TRect ARect, Integer DX, Integer DY) {
      ARect = ARect.GetOffset(DX, DY);
      bool Result = true;
      return Result;
    }
    /// <summary>
    /// Its last two arguments are a width and a height, where Rect takes right and bottom edges.
    /// </summary>
    public static TRect Bounds(Integer ALeft, Integer ATop, Integer AWidth, Integer AHeight) {
      TRect Result = TRect.Bounds(ALeft, ATop, AWidth, AHeight);
      return Result;
    }
    public static TPoint CenterPoint([System.Runtime.InteropServices.In] TRect ARect) {
      TPoint Result = ARect.GetCenterPoint();
      return Result;
    }
    public static TPoint Point(Integer AX, Integer AY) {
      TPoint Result = TPoint.Create(AX, AY);
      return Result;
    }
    public static TSmallPoint SmallPoint(short AX, short AY) {
      TSmallPoint Result = TSmallPoint.Create(AX, AY);
      return Result;
    }
    /// <summary>
    /// The two overloads share one name so either point type can be tested, each through its own
    /// IsInvalid.
    /// </summary>
    public static Boolean InvalidPoint([System.Runtime.InteropServices.In] TPoint At) {
      bool Result = At.IsInvalid();
      return Result;
    }
    public static Boolean InvalidPoint([System.Runtime.InteropServices.In] TSmallPoint At) {
      bool Result = At.IsInvalid();
      return Result;
    }
  }  // Types
}
