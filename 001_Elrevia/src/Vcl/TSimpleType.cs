namespace Elrevia.Vcl
{
	/// <summary>
	/// The kind a variant operand is combined as; the ordinals index Variants.CCoercionMatrix.
	/// </summary>
	public enum TSimpleType : byte
	{
		stErr, stEmp, stNul, stBoo, stI32, stU32, stI64, stU64, stDec, stDtm, stDbl, stStr, stObj,
		stUnknown = stErr
	}
}
