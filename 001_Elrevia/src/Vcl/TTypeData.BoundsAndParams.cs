namespace Elrevia.Vcl
{
  using System;
  using System.Reflection;
  
  public partial class TTypeData
  {
    
    public long MinValue()
    {
      if ((FCachedDataBits & TCachedDataBits.ciMinValue) == 0)
      {
        FMinValue = OrdBound("MinValue");
        FCachedDataBits |= TCachedDataBits.ciMinValue;
      }
      return FMinValue;
    }
    
    public long MaxValue()
    {
      if ((FCachedDataBits & TCachedDataBits.ciMaxValue) == 0)
      {
        FMaxValue = OrdBound("MaxValue");
        FCachedDataBits |= TCachedDataBits.ciMaxValue;
      }
      return FMaxValue;
    }
    
    /// <summary>
    /// Integer, char and subrange types name their bounds in static MinValue and MaxValue fields;
    /// a plain enum spans its declared values and a Boolean 0..1. Other kinds have no bounds.
    /// </summary>
    internal long OrdBound(string AName)
    {
      object valueLocal = null;
      if (FTypeKind == TTypeKind.tkInteger || FTypeKind == TTypeKind.tkInt64 || FTypeKind == TTypeKind.tkChar || 
            FTypeKind == TTypeKind.tkWChar || FTypeKind == TTypeKind.tkEnumeration)
      {
        FieldInfo fieldLocal = FTypeInfo.GetField(AName, BindingFlags.Public | BindingFlags.Static);
        if (fieldLocal != null)
        {
          valueLocal = fieldLocal.GetValue(null);
        }
        else if (FTypeCode == TypeCode.Boolean)
        {
          valueLocal = AName == "MaxValue";
        }
        else if (FTypeInfo.IsEnum && Enum.GetValues(FTypeInfo).Length > 0)
        {
          // GetValues sorts by the unsigned magnitude, so the signed bounds are searched.
          long minLocal = long.MaxValue, maxLocal = long.MinValue;
          foreach (object itemLocal in Enum.GetValues(FTypeInfo))
          {
            minLocal = Math.Min(minLocal, Convert.ToInt64(itemLocal));
            maxLocal = Math.Max(maxLocal, Convert.ToInt64(itemLocal));
          }
          valueLocal = AName == "MinValue" ? minLocal : maxLocal;
        }
      }
      if (valueLocal == null)
      {
        this.InvalidTypeInfoError();
      }
      // UInt64.MaxValue keeps its bits and reads as -1.
      return valueLocal is ulong ? unchecked((long)(ulong)valueLocal) : Convert.ToInt64(valueLocal);
    }
    
    /// <summary>
    /// Only method (delegate) types have parameters: those of their Invoke method, read once.
    /// </summary>
    internal bool GetMethodParams()
    {
      if ((FCachedDataBits & TCachedDataBits.ciParams) == 0 && FTypeKind == TTypeKind.tkMethod)
      {
        FParamsMethod = FTypeInfo.GetMethod("Invoke");
        FParams = FParamsMethod.GetParameters();
        FCachedDataBits |= TCachedDataBits.ciParams;
      }
      return (FCachedDataBits & TCachedDataBits.ciParams) != 0;
    }
  }
}
