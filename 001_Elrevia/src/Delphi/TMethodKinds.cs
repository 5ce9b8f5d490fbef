namespace Elrevia.Delphi
{
	/// <summary>Flags passed to TMethodAttribute to tell how a Pascal method was mapped.</summary>
	[System.Flags]
	public enum TMethodKinds : uint
	{
		/// <summary>Class method: static, with the metaclass as first parameter Self.</summary>
		mkClassProcedure = 0x4,
		/// <summary>Helper method: static, with the helped instance as first parameter Self.</summary>
		mkFunction = 0x20,
		/// <summary>Helper instance member that acts on FInstance.</summary>
		mkPropertyGetter = 0x81
	}
}
