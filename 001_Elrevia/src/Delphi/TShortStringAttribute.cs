/*
 * An attribute for structs that records a byte-sized Size, with a nested class reference that can
 * create it from a size.
 */
namespace Elrevia.Delphi
{
	[System.AttributeUsage(System.AttributeTargets.Struct)]
	[Elrevia.Delphi.TUnitName("Elrevia.Delphi.System")]
	public class TShortStringAttribute : System.Attribute
		{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.ClassReference 
			{
			/// <summary>
			/// Built when MetaClass is first used; its static constructor then runs this
			/// attribute's class constructor, which in turn runs the System unit's.
			/// </summary>
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			FInstanceTypeHandle = typeof(TShortStringAttribute).TypeHandle;
				}
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TShortStringAttribute).TypeHandle);
				}
			/// <summary>
			/// Virtual, so a derived metaclass can override how the attribute is built from the
			/// size.
			/// </summary>
			public virtual System.Object Create(byte Size)
 				{
				System.Object Result;
				Result = (System.Object)new TShortStringAttribute(Size); 
				return Result;
				}
 			}
		/// <summary>
		/// Being a byte, Size ranges from 0 to 255.
		/// </summary>
		private byte FSize;
		public TShortStringAttribute(byte Size) 
			{
			FSize = Size;
			}
		[System.ComponentModel.Browsable(false)]
		public byte Size { get { byte result; 
			{
			result = FSize;
			return result;
			}} }
		static TShortStringAttribute()
			{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Delphi
