/*
 * Declares resource-key constants for tab, level, index, insert and page error messages, each
 * marked with TResourceKeyString. Each value is built as the unit's qualified name, a colon, then
 * the constant's own name. The static constructor only forces the System unit's initialization and
 * then calls the empty Initialize.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed class ComStrs
	{
		static ComStrs() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle); Initialize(); }


		/// <summary>
		/// Follows the key pattern "Elrevia.Vcl.ComStrs:" plus the constant name; a new entry
		/// should keep that form.
		/// </summary>
		[TResourceKeyString]
		public const string sTabFailClear = "Elrevia.Vcl.ComStrs:sTabFailClear";
		[TResourceKeyString]
		public const string sTabFailDelete = "Elrevia.Vcl.ComStrs:sTabFailDelete";
		[TResourceKeyString]
		public const string sTabFailRetrieve = "Elrevia.Vcl.ComStrs:sTabFailRetrieve";
		[TResourceKeyString]
		public const string sTabFailSet = "Elrevia.Vcl.ComStrs:sTabFailSet";
		[TResourceKeyString]
		public const string sTabMustBeMultiLine = "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine";
		[TResourceKeyString]
		public const string sInvalidLevel = "Elrevia.Vcl.ComStrs:sInvalidLevel";
		[TResourceKeyString]
		public const string sInvalidLevelEx = "Elrevia.Vcl.ComStrs:sInvalidLevelEx";
		[TResourceKeyString]
		public const string sInvalidIndex = "Elrevia.Vcl.ComStrs:sInvalidIndex";
		[TResourceKeyString]
		public const string sInsertError = "Elrevia.Vcl.ComStrs:sInsertError";
		[TResourceKeyString]
		public const string sPageIndexError = "Elrevia.Vcl.ComStrs:sPageIndexError";

		public static void Initialize()
		{
		}
	}
}
