using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>
	/// <para>The record associates a value and a string.  (DIV)</para>
	/// </summary>
	/// <remarks>
	/// <para>The <c>TIdentMapEntry</c> record associates a value and a string. (DIV)</para>
	/// </remarks>
	[StructLayout(LayoutKind.Auto)]
	public struct TIdentMapEntry
	{
		#region Fields
		/// <value>Value to map.</value>
		public int Value;

		/// <value>String to map.</value>
		public string Name;

		#endregion Fields

		/// <summary>
		/// Touching this record first triggers its static constructor, which forces the shared
		/// Classes unit's static initialization so its setup has run before use.
		/// </summary>
		static TIdentMapEntry()
		{
			// RunClassConstructor runs that type's static constructor at most once, so repeated
			// calls here are harmless.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	} // TIdentMapEntry
}
