/*
 * Four byte-sized outcomes that a comparison of two values can report.
 */
namespace Elrevia.Vcl
{
	/// <summary>Result of VariantHelper.CompareValue.</summary>
	public enum TVariantRelationship : byte
	{
		/// <summary>
		/// Values are 0 to 3 in the order declared.
		/// </summary>
		vrEqual, vrLessThan, vrGreaterThan, vrNotEqual
	}
}
