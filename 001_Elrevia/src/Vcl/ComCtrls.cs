/*
 * Defines a conversion object whose read and write methods hand buffers straight to a stream. It
 * also defines a class-reference type that can create that object, and a record pairing such a
 * reference with an extension. Each static constructor here leads to the Units.ComCtrls unit
 * initializer, directly or through TConversion, so unit setup runs before these types are used.
 * The remaining members forward to TObjectHelper, passing either this instance or the class
 * reference as Self.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Auto)]
	public struct TConversionFormat
	{
		public TConversion.TConversionClass ConversionClass;
		public string Extension;

		static TConversionFormat()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ComCtrls).TypeHandle);
		}
	}

	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TConversion
	{
		public TConversion() {}

		static TConversion()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ComCtrls).TypeHandle);
		}

		#region --TConversionClass--

		[ComVisible(false), CLSCompliant(false)]
		public class TConversionClass : ClassReference
			{
			public static TConversionClass Instance;
			public TConversionClass()
				{
				// Storing TConversion's type handle is what makes this reference stand for
				// TConversion rather than for some other class.
				FInstanceTypeHandle = typeof(TConversion).TypeHandle;
				}
			static TConversionClass()
				{
				// The shared Instance is created before forcing the TConversion static
				// constructor, so the unit initializer it triggers can already see Instance.
				Instance = new TConversionClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConversion).TypeHandle);
				}
			/// <summary>
			/// Create is virtual, so a derived class reference can override it to build another
			/// converter; this base version always returns a plain TConversion.
			/// </summary>
			public virtual object Create()
				{
				object __result=new TConversion();
				return __result;
				}
			}

		#endregion

		public virtual int ConvertReadStream(TStream Stream, byte[] Buffer, int BufSize)
		{
			// Buffer is passed by ref, so Read may swap in a different array, but the caller never
			// sees that because this method's own parameter is not ref.
			var __result=Stream.Read(ref Buffer, BufSize);
			return __result;
		}

		public virtual int ConvertWriteStream(TStream Stream, byte[] Buffer, int BufSize)
		{
			// The return value is whatever count the stream's Write reports, passed back
			// unchanged.
			var __result=Stream.Write(Buffer, BufSize);
			return __result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static string ClassName(TConversionClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(TConversionClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TConversionClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static System.Type ClassInfo(TConversionClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(TConversionClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(TConversionClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static string MethodName(TConversionClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
