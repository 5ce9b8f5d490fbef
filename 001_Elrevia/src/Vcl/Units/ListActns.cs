/*
 * Contains no members besides a static constructor and an empty Initialize. The static constructor
 * forces the static constructors of the listed units to run, in the listed order, before
 * Initialize is called.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed class ListActns
	{
		static ListActns() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle); Initialize(); }

		public static void Initialize()
		{
		}
	}
}
