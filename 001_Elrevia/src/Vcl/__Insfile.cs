/*
 * Declares enums and event delegate types for Elrevia.Vcl, modelled on Delphi types through
 * attributes. Flags enums act as sets whose element type is named by TSetElementType, and subrange
 * enums carry their bounds in TUInt32Subrange. The void delegates return results to the caller
 * through ref parameters, so a handler reports by assigning them.
 */
namespace Elrevia.Vcl;

[Elrevia.Delphi.TUInt32Subrange(1, 2147483647, typeof(uint))]
[Elrevia.Delphi.TSubrange]
public enum NaturalNumber : uint
{
	/// <summary>
	/// MinValue and MaxValue only name the bounds 1 and 2147483647 given in the attribute, and
	/// 2147483647 is int.MaxValue, so any value in range also fits a signed 32-bit int.
	/// </summary>
	MinValue = 1,
	MaxValue = 2147483647
}

/// <summary>
/// Component is passed by ref so a handler can supply or replace the instance the reader uses.
/// </summary>
public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);

public enum TCollectionNotification : byte
{
	cnAdded = 0,
	cnExtracting = 1,
	cnDeleting = 2
}

public delegate void TCreateComponentEvent(TReader Reader, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);

internal enum TDragOperation : byte
{
	dopNone = 0,
	dopDrag = 1,
	dopDock = 2
}

public enum TEdgeBorder : byte
{
	ebLeft = 0,
	ebTop = 1,
	ebRight = 2,
	ebBottom = 3
}

[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TEdgeBorder))]
public enum TEdgeBorders : byte
{
	/// <summary>
	/// Each bit is 1 shifted left by the TEdgeBorder ordinal of the same name: ebRight has ordinal
	/// 2, giving 0x4, so the set {ebLeft, ebBottom} is 0x1 | 0x8 = 0x9.
	/// </summary>
	ebLeft = 0x1,
	ebTop = 0x2,
	ebRight = 0x4,
	ebBottom = 0x8
}

public enum TEdgeStyle : byte
{
	esNone = 0,
	esRaised = 1,
	esLowered = 2
}

public enum TEllipsisPosition : byte
{
	epNone = 0,
	epPathEllipsis = 1,
	epEndEllipsis = 2,
	epWordEllipsis = 3
}

public delegate void TFindAncestorEvent(TWriter Writer, System.ComponentModel.Component Component, string Name, ref System.ComponentModel.Component Ancestor, ref System.ComponentModel.Component RootAncestor);

public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] ref Elrevia.Delphi.ClassReference ComponentClass);

public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);

/// <summary>
/// Address and Error are both by ref, so a handler can hand back a member and also set the error
/// flag.
/// </summary>
public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref System.Reflection.MemberInfo Address, ref bool Error);

public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref Elrevia.Delphi.TMethod Method, ref bool Error);

public delegate void TFindMethodNameEvent(TWriter Writer, Elrevia.Delphi.TMethod Method, ref string MethodName);

public delegate void TGetLookupInfoEvent(ref System.MarshalByRefObject Ancestor, ref System.ComponentModel.Component Root, ref System.ComponentModel.Component LookupRoot, ref System.ComponentModel.Component RootAncestor);

public delegate bool TIsUniqueGlobalComponentName(string Name);

[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TUInt32Subrange(0, 1, typeof(Elrevia.Vcl.TAlignment))]
public enum TLeftRight : byte
{
	/// <summary>
	/// The attribute limits this type to ordinals 0 and 1 of the type it names.
	/// </summary>
	taLeftJustify = 0,
	taRightJustify = 1
}

[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TLoadResource))]
public enum TLoadResources : byte
{
	lrDefaultColor = 0x1,
	lrDefaultSize = 0x2,
	lrFromFile = 0x4,
	lrMap3DColors = 0x8,
	lrTransparent = 0x10,
	lrMonoChrome = 0x20
}

[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TMenuAnimations))]
public enum TMenuAnimation : byte
{
	/// <summary>
	/// The attribute names TMenuAnimations as this set's element type, and each bit here is 1
	/// shifted by that type's ordinal, so maNone with ordinal 4 becomes 0x10.
	/// </summary>
	maLeftToRight = 0x1,
	maRightToLeft = 0x2,
	maTopToBottom = 0x4,
	maBottomToTop = 0x8,
	maNone = 0x10
}

public enum TMenuAnimations : byte
{
	maLeftToRight = 0,
	maRightToLeft = 1,
	maTopToBottom = 2,
	maBottomToTop = 3,
	maNone = 4
}

