namespace Elrevia.Vcl;

// The Classes unit types that components and their streaming need; taken out of __Insfile.cs and
// Cust.Streams.TOwnerDrawState.cs, which join the build only with the visual layer.

/// <summary>
/// A ushort is used because twelve flags need more than 8 bits; the highest, csNotificationSent, is
/// 0x800.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.ComponentStateFlags))]
public enum TComponentState : ushort
{
	csLoading = 0x1,
	csReading = 0x2,
	csWriting = 0x4,
	csDestroying = 0x8,
	csDesigning = 0x10,
	csAncestor = 0x20,
	csUpdating = 0x40,
	csFixups = 0x80,
	csFreeNotification = 0x100,
	csInline = 0x200,
	csDesignInstance = 0x400,
	csNotificationSent = 0x800
}

[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.ComponentStyle))]
public enum TComponentStyle : byte
{
	csInheritable = 0x1,
	csCheckPropAvail = 0x2,
	csSubComponent = 0x4,
	csTransient = 0x8
}

public enum TFilerFlag : byte
{
	ffInherited = 0,
	ffChildPos = 1,
	ffInline = 2
}

/// <summary>
/// Each flag equals 1 &lt;&lt; ordinal of its TFilerFlag member.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TFilerFlag))]
public enum TFilerFlags : byte
{
	ffInherited = 0x1,
	ffChildPos = 0x2,
	ffInline = 0x4
}

public delegate void TGetChildProc(System.ComponentModel.Component Child);

public delegate System.ComponentModel.Component TFindGlobalComponent(string Name);

public enum TOperation : byte
{
	opInsert = (byte) 0,
	opRemove = (byte) 1,
}

public delegate void TReaderProc(Elrevia.Vcl.TReader Reader);

public delegate void TWriterProc(Elrevia.Vcl.TWriter Writer);

public delegate void TStreamProc(Elrevia.Vcl.TStream Stream);

/// <summary>
/// The tag byte in front of each value in a component stream.
/// </summary>
public enum TValueType : byte
{
	vaNull = 0,
	vaList = 1,
	vaInt8 = 2,
	vaInt16 = 3,
	vaInt32 = 4,
	vaExtended = 5,
	vaString = 6,
	vaIdent = 7,
	vaFalse = 8,
	vaTrue = 9,
	vaBinary = 10,
	vaSet = 11,
	vaLString = 12,
	vaNil = 13,
	vaCollection = 14,
	vaSingle = 15,
	vaCurrency = 16,
	vaDate = 17,
	vaWString = 18,
	vaInt64 = 19,
	vaUTF8String = 20
}

/// <summary>
/// The locals a persistent object's DefineProperties shares with the checks it calls.
/// </summary>
public struct FilerContext
{
	public TFiler Filer;
}
