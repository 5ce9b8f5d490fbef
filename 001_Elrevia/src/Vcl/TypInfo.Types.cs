namespace Elrevia.Vcl;

// The TypInfo unit types; the ordinal, float, method and cache types are taken out of __Insfile.cs
// and Cust.Streams.TOwnerDrawState.cs, which join the build only with the visual layer.

/// <summary>
/// Kind of a type as KindOf reports it. GetPropInfo tests a kind against TTypeKinds by its
/// ordinal, so the order must not change.
/// </summary>
public enum TTypeKind : byte
{
	tkUnknown = 0,
	tkInteger = 1,
	tkChar = 2,
	tkEnumeration = 3,
	tkFloat = 4,
	tkString = 5,
	tkSet = 6,
	tkClass = 7,
	tkMethod = 8,
	tkWChar = 9,
	tkLString = 10,
	tkWString = 11,
	tkVariant = 12,
	tkArray = 13,
	tkRecord = 14,
	tkInterface = 15,
	tkInt64 = 16
}

/// <summary>
/// Each flag equals 1 &lt;&lt; ordinal of its TTypeKind member.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TTypeKind))]
public enum TTypeKinds : uint
{
	tkMethod = 0x100
}

public enum TCachedDataBit : byte
{
	ciMinValue = 0,
	ciMaxValue = 1,
	ciParams = 2
}

/// <summary>
/// Each flag equals 1 &lt;&lt; ordinal of its TCachedDataBit member.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TCachedDataBit))]
public enum TCachedDataBits : byte
{
	ciMinValue = 0x1,
	ciMaxValue = 0x2,
	ciParams = 0x4
}

public enum TFloatType : byte
{
	ftSingle = 0,
	ftDouble = 1,
	ftExtended = 2,
	ftComp = 3,
	ftCurr = 4
}

public enum TMethodKind : byte
{
	mkProcedure = 0,
	mkFunction = 1,
	mkConstructor = 2,
	mkDestructor = 3,
	mkClassProcedure = 4,
	mkClassFunction = 5,
	mkClassConstructor = 6,
	mkOperatorOverload = 7,
	mkSafeProcedure = 8,
	mkSafeFunction = 9
}

public enum TOrdType : byte
{
	otSByte = (byte) 0,
	otUByte = (byte) 1,
	otSWord = (byte) 2,
	otUWord = (byte) 3,
	otSLong = (byte) 4,
	otULong = (byte) 5,
}

/// <summary>
/// Ordinal form of TParamFlags: ordinal n corresponds to bit 1 &lt;&lt; n. For example pfOut is
/// ordinal 5 and bit 32.
/// </summary>
public enum TParamFlag : byte
{
	pfVar = (byte) 0,
	pfConst = (byte) 1,
	pfArray = (byte) 2,
	pfAddress = (byte) 3,
	pfReference = (byte) 4,
	pfOut = (byte) 5,
}

/// <summary>
/// Bit values must stay 1 &lt;&lt; ordinal of the matching TParamFlag member. The six flags use
/// bits up to 32, so a byte base is enough.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TParamFlag))]
public enum TParamFlags : byte
{
	pfVar = 1,
	pfConst = 2,
	pfArray = 4,
	pfAddress = 8,
	pfReference = 16,
	pfOut = 32,
}
