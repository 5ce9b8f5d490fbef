/*
 * Abstract base for reference-counted GDI resource records. Subclasses expose and clear their
 * handle through GetHandle and ClearHandle. Dispose deletes a nonzero handle once, and Clone
 * yields a copy with no handle and RefCount zero, ready to be edited and registered.
 */
#pragma warning disable 109
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	
	[TUnitName("Elrevia.Vcl.Graphics")]
	public abstract class TResData: System.IDisposable
	{
		/// <summary>
		/// Class-reference object: the static constructor creates Instance and runs TResData's
		/// static constructor.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public class ResDataClass: Elrevia.Delphi.ClassReference
		{
			public static TResData.ResDataClass Instance;
			
			public ResDataClass()
			{
				FInstanceTypeHandle = typeof(TResData).TypeHandle;
			}
			
			static ResDataClass()
			{
				Instance = new TResData.ResDataClass();
				RuntimeHelpers.RunClassConstructor(typeof(TResData).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{ 
			  System.Object result;
			  result = System.Activator.CreateInstance(typeof(TResData));
			  return result;
			}
			
		}
		
		/// <summary>
		/// Count of users of this record; TFont frees a fresh clone whose count is still 0 after
		/// handing it to FontManager.
		/// </summary>
		public int RefCount;
		
		/// <summary>
		/// Set by Dispose, so a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		protected internal abstract int GetHandle();
		
		protected internal abstract void ClearHandle();
		
		/// <summary>
		/// Deletes the GDI object with DeleteObject and then clears the handle, so it is not
		/// deleted again; because of Disposed_, the body runs once per object.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				GC.SuppressFinalize(this);
				uint handle = (System.UInt32) Handle;
				if (handle != 0)
				{
					Elrevia.Vcl.Units.Windows.DeleteObject(handle);
					ClearHandle();
				}
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// MemberwiseClone is shallow, so the copy would share the GDI handle. Clearing it keeps
		/// the original as the only owner of that handle, and RefCount restarts at 0 because
		/// nothing references the copy yet.
		/// </summary>
		public TResData Clone()
		{
			TResData result = default(TResData);
			result = (TResData) base.MemberwiseClone();
			result.ClearHandle();
			result.RefCount = 0;
			return result;
		}
		
		/// <summary>
		/// Read-only; the value comes from the subclass's GetHandle, for example TFontData's
		/// FontHandle cast to int.
		/// </summary>
		[BrowsableAttribute(false)]
		public int Handle
		{
			get
			{
				int result = 0;
				result = GetHandle();
				return result;
			}
			
		}
		
		public void Free()
		{ 
		  TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof (Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{ 
		  return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static string ClassName(TResData.ResDataClass Self)
		{ 
		  return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(TResData.ResDataClass Self, [In] string Name)
		{ 
		  return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		[return: TAliasType(typeof (Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TResData.ResDataClass Self)
		{ 
		  return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static System.Type ClassInfo(TResData.ResDataClass Self)
		{ 
		  return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(TResData.ResDataClass Self, Elrevia.Delphi.ClassReference AClass)
		{ 
		  return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(TResData.ResDataClass Self, [In] string AName)
		{ 
		  return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static string MethodName(TResData.ResDataClass Self, System.Reflection.MemberInfo ACode)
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
		
		/// <summary>
		/// Runs the Graphics unit's class constructor before this type is first used.
		/// </summary>
		static TResData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
		
		public TResData()
		{
		}
	}
}
