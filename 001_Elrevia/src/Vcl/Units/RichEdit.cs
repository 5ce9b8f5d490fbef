/*
 * Only forces the System, Messages, Windows and Types units' static constructors to run, then
 * calls the empty Initialize.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed class RichEdit
	{
		static RichEdit() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle); Initialize(); }

		public static void Initialize()
		{
		}
	}
}
