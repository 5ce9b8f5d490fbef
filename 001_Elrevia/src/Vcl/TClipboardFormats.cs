/*
 * Keeps a registry that maps clipboard format codes to graphic class references, held as two
 * parallel lists in which index i of FFormats is the code for the class at index i of FClasses.
 * The constructor seeds three pairs. Add appends a pair and rolls back the class entry if the
 * format append throws. FindFormat scans from the end, so the most recent registration for a code
 * wins. Remove drops every pair whose class inherits from a given class. The remaining members
 * forward class-reference queries to TObjectHelper, and the nested TClipboardFormatsClass acts as
 * the class reference that can construct instances.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	internal class TClipboardFormats : IDisposable
	{
		/// <summary>
		/// Graphic class references, kept index-aligned with FFormats, so every insert or delete
		/// has to touch both lists at the same index.
		/// </summary>
		internal TList FClasses;
		
		internal TList FFormats;
		
		/// <summary>
		/// Guards Dispose so the two lists are freed once; a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		public TClipboardFormats() : base()
		{
			this.FClasses = new TList();
			this.FFormats = new TList();
			// Codes 3 and 14 both resolve to the metafile class, and code 2 resolves to the bitmap
			// class; a later Add for the same code takes precedence in FindFormat.
			this.Add(3, TMetafile.TMetafileClass.Instance);
			this.Add(14, TMetafile.TMetafileClass.Instance);
			this.Add(2, TBitmap.TBitmapClass.Instance);
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				this.FClasses.Free();
				this.FFormats.Free();
				Disposed_ = true;
			}
		}
		
		public void Add(System.UInt16 Fmt, [TAliasType(typeof(TGraphic.GraphicClass))] TGraphic.GraphicClass AClass)
		{
			System.Int32 Ai;
			
			// The class goes in first and its index is kept, so that the catch block can delete it
			// if the format append fails and leave both lists the same length.
			Ai = this.FClasses.Add(AClass);
			System.Object AError = null;
			try
			{
				this.FFormats.Add((System.Int32)Fmt);
			}
			catch (System.Exception ZE1)
			{
				// Unwraps a non-CLS exception and records it in ExceptObject; the bare throw
				// rethrows the original exception with its stack intact.
				AError = ZE1 is System.Runtime.CompilerServices.RuntimeWrappedException ? (ZE1 as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ZE1;
				Elrevia.Delphi.Units.System.ExceptObject = AError;
				this.FClasses.Delete(Ai);
				throw;
			}
		}
		
		[return: TAliasType(typeof(TGraphic.GraphicClass))]
		public TGraphic.GraphicClass FindFormat(System.UInt16 Fmt)
		{
			System.Int32 Ai;
			
			TGraphic.GraphicClass Result = default(TGraphic.GraphicClass);
			// Searches from the last index down, so after Add(14, A) and then Add(14, B),
			// FindFormat(14) returns B; an unknown code falls through to null.
			for (Ai = this.FFormats.Count - 1; Ai >= 0; Ai += -1)
			{
				if (((System.Int32)this.FFormats[Ai] == (System.Int32)Fmt))
				{
					Result = Elrevia.Delphi.Units.System.ClassTypeInfo(this.FClasses[Ai]) as TGraphic.GraphicClass;
					return Result;
				}
			}
			Result = null;
			return Result;
		}
		
		public void Remove([TAliasType(typeof(TGraphic.GraphicClass))] TGraphic.GraphicClass AClass)
		{
			System.Int32 Ai;
			
			// Walks backward so that deleting at Ai does not shift entries not yet visited; a
			// class and all its descendants are removed together with their formats at the same
			// index.
			for (Ai = this.FClasses.Count - 1; Ai >= 0; Ai += -1)
			{
				if (TGraphic.InheritsFrom(Elrevia.Delphi.Units.System.ClassTypeInfo(this.FClasses[Ai]) as TGraphic.GraphicClass, AClass))
				{
					this.FClasses.Delete(Ai);
					this.FFormats.Delete(Ai);
				}
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		public static System.String ClassName(TClipboardFormatsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		public static System.Boolean ClassNameIs(TClipboardFormatsClass Self, [In] System.String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TClipboardFormatsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		public static System.Type ClassInfo(TClipboardFormatsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		public static System.Boolean InheritsFrom(TClipboardFormatsClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		public static System.Reflection.MemberInfo MethodAddress(TClipboardFormatsClass Self, [In] System.String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute((System.UInt32)4)]
		public static System.String MethodName(TClipboardFormatsClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public System.Object FieldAddress([In] System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TClipboardFormats()
		{
			// Runs the Graphics unit's static constructor before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TClipboardFormatsClass : Elrevia.Delphi.ClassReference
		{
			public static TClipboardFormatsClass Instance;
			
			public TClipboardFormatsClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TClipboardFormats).TypeHandle;
			}
			
			static TClipboardFormatsClass()
			{
				Instance = new TClipboardFormatsClass();
				// Instance is assigned before the outer type's static constructor runs.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClipboardFormats).TypeHandle);
			}
			
			public virtual System.Object Create()
			{
				System.Object _Result = new TClipboardFormats();
				return _Result;
			}
		}
	}
}
