namespace Elrevia.Vcl;

// The Variants unit types that VariantHelper reads; taken out of __Insfile.cs, which joins the build
// only with the visual layer.

public enum TBooleanToStringRule : byte
{
	bsrAsIs = 0,
	bsrLower = 1,
	bsrUpper = 2
}

public enum TNullCompareRule : byte
{
	ncrError = 0,
	ncrStrict = 1,
	ncrLoose = 2
}
