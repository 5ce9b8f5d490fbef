/*
 * GlyphListPool shares image lists between callers by keeping one SizedImageList per width and
 * height pair. GetList returns the matching list in GlyphLists, or creates one and stores it
 * there. Callers hand a list back through ReturnList, which frees it and drops it from the pool
 * only once it holds no glyphs, and Empty reports when no lists remain. The remaining members
 * forward class-reference queries to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;


namespace Elrevia.Vcl {
	internal class GlyphListPool : IDisposable {
		/// <summary>
		/// Items are added only by GetList, so each one is a SizedImageList that is looked up by
		/// its size.
		/// </summary>
		internal TList GlyphLists;
		
		/// <summary>
		/// Lets Dispose free GlyphLists only once, even when it is called again.
		/// </summary>
		protected internal bool Disposed_;
	
		public GlyphListPool () {
			this.GlyphLists = new TList ();
		}

		public virtual void Dispose () {
			if (!Disposed_) {
				GlyphLists.Free ();
				Disposed_ = true;
			};
		}
		
		public SizedImageList GetList (int AWidth, int AHeight) {
			SizedImageList Result;
			int I;
			// Scans from the last item down. For example, with a 16x16 list at index 0 and a 24x24
			// list at index 1, GetList(24, 24) matches on its first check.
			I = (this.GlyphLists.Count - 1);
			while (I >= 0) {
				Result = this.GlyphLists [I] as SizedImageList;
				if (((AWidth == Result.Width)) && ((AHeight == Result.Height))) {
					return Result;
				}
				I = (I - 1);
			}
			// No list matched, so a new one is appended and later requests for the same size share
			// it.
			Result = new SizedImageList (AWidth, AHeight, SizedImageList.ListInitMode.Default);
			this.GlyphLists.Add (Result);
			return Result;
		}
		
		public void ReturnList (SizedImageList List) {
			// A null list, or one still holding glyphs, stays in the pool. An empty list is both
			// removed and freed, so the caller must not use it afterwards.
			if (((List != null)) && ((List.Count == 0))) {
				this.GlyphLists.Remove (List);
				List.Free ();
			}
			;	
		}

		/// <summary>
		/// True when no list has been created yet or every list has been returned empty.
		/// </summary>
		public bool Empty () {
			return (((this.GlyphLists.Count == 0)));
		}
		
		public void Free () {
			TObjectHelper.Free (this);
		}
		
		[return : TAliasType (typeof (ClassReference))]
		public ClassReference ClassType () {
			return TObjectHelper.ClassType (this);
		}
		
		[TMethodAttribute (4)]
		public static string ClassName (GlyphListPool.GlyphListPoolClass Self) {
			return TObjectHelper.ClassName (Self);
		}
		
		[TMethodAttribute (4)]
		public static bool ClassNameIs (GlyphListPool.GlyphListPoolClass Self, [In] string Name) {
			return TObjectHelper.ClassNameIs (Self, Name);
		}
		
		[TMethodAttribute (4)]
		[return : TAliasType (typeof (ClassReference))]
		public static ClassReference ClassParent (GlyphListPool.GlyphListPoolClass Self) {
			return TObjectHelper.ClassParent (Self);
		}
		
		[TMethodAttribute (4)]
		public static System.Type ClassInfo (GlyphListPool.GlyphListPoolClass Self) {
			return TObjectHelper.ClassInfo (Self);
		}
		
		[TMethodAttribute (4)]
		public static bool InheritsFrom (GlyphListPool.GlyphListPoolClass Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom (Self, AClass);
		}
		
		[TMethodAttribute (4)]
		public static MemberInfo MethodAddress (GlyphListPool.GlyphListPoolClass Self, [In] string AName) {
			return TObjectHelper.MethodAddress (Self, AName);
		}
		
		[TMethodAttribute (4)]
		public static string MethodName (GlyphListPool.GlyphListPoolClass Self, MemberInfo ACode) {
			return TObjectHelper.MethodName (Self, ACode);
		}
		
		public Object FieldAddress ([In] string AName) {
			return TObjectHelper.FieldAddress (this, AName);
		}
		
		public void Dispatch (ref Object Message) {
			TObjectHelper.Dispatch (this, ref Message);
		}

		/// <summary>
		/// Runs the Buttons type's class constructor before this type's own members are used.
		/// </summary>
		static GlyphListPool () {
			RuntimeHelpers.RunClassConstructor (typeof (Elrevia.Vcl.Units.Buttons).TypeHandle);
		}
		
		[ComVisible (false)]
		[CLSCompliant (false)]
		public class GlyphListPoolClass : ClassReference {
			public static GlyphListPool.GlyphListPoolClass Instance;
			
			public GlyphListPoolClass () {
			    this.FInstanceTypeHandle = typeof (GlyphListPool).TypeHandle;
			}

			static GlyphListPoolClass () {
				// Creates the single shared Instance, then runs GlyphListPool's class constructor.
				GlyphListPoolClass.Instance = new GlyphListPool.GlyphListPoolClass (); 
				RuntimeHelpers.RunClassConstructor (typeof (GlyphListPool).TypeHandle);
			}

			public virtual Object CreateInstance () {
				object Result =  new GlyphListPool ();
				return Result;
			}
		}
	}
}
