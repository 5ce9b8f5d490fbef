/*
 * Defines an abstract base for graphic images: subclasses supply drawing, size, emptiness, stream
 * and clipboard I/O, and the base builds file loading and saving, filer persistence, equality and
 * change tracking on those members. File methods wrap a file stream around LoadFromStream or
 * SaveToStream, and the filer's "Data" property reaches the same pair through ReadData and
 * WriteData. Equality serializes both graphics through WriteData and compares the bytes, and
 * persistence uses that comparison to skip writing data an ancestor already holds. Changes flow
 * through Changed, which sets the modified flag and then raises the single OnChange handler.
 * Persistent and class-reference members delegate to TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Graphics")]
	public abstract class TGraphic : MarshalByRefObject, IStreamPersist, IPersistentObject
	{
		
		/// <summary>
		/// Holds at most one handler; the OnChange accessors replace it rather than combining
		/// delegates.
		/// </summary>
		internal TNotifyEvent FOnChange;
		
		internal TProgressEvent FOnProgress;
		
		/// <summary>
		/// Set by Changed and cleared only through Modified = false.
		/// </summary>
		internal System.Boolean FModified;
		
		internal System.Boolean FTransparent;
		
		internal System.Boolean FPaletteModified;
		
		protected internal abstract void Draw(TCanvas ACanvas, [In] TRect Rect);
		
		public virtual void LoadFromFile([In] System.String Filename)
		{
			// The stream is freed in the finally block even when LoadFromStream throws, so a
			// failed load doesn't leave the file open.
			TStream vS = new TFileStream(Filename, 32);
			try
			{
				this.LoadFromStream(vS);
			}
			finally
			{
				vS.Free();
			}
		}
		
		public virtual void SaveToFile([In] System.String Filename)
		{
			// Like LoadFromFile, the stream is released in finally whether or not SaveToStream
			// succeeds.
			TStream vS = new TFileStream(Filename, 65535);
			try
			{
				this.SaveToStream(vS);
			}
			finally
			{
				vS.Free();
			}
		}
		
		protected internal abstract System.Boolean GetEmpty();
		
		protected internal abstract System.Int32 GetHeight();
		
		protected internal abstract System.Int32 GetWidth();
		
		public virtual void SetSize(System.Int32 AWidth, System.Int32 AHeight)
		{
			// Width is set before Height, each through its own abstract setter.
			this.Width = AWidth;
			this.Height = AHeight;
		}
		
		protected internal abstract void SetHeight(System.Int32 Value);
		
		protected internal abstract void SetWidth(System.Int32 Value);
		
		public abstract void LoadFromStream(TStream Stream);
		
		public abstract void SaveToStream(TStream Stream);
		
		public abstract void LoadFromClipboardFormat(System.UInt16 AFormat, System.Int32 AData, [HPALETTE] System.UInt32 APalette);
		
		public abstract void SaveToClipboardFormat(ref System.UInt16 AFormat, ref System.Int32 AData, [HPALETTE] ref System.UInt32 APalette);
		
		internal void SetModified(System.Boolean Value)
		{
			// Setting true goes through Changed, so it both flags the graphic and raises OnChange;
			// setting false clears the flag without notifying anyone.
			if (Value)
			{
				this.Changed(this);
			}
			else
			{
				this.FModified = false;
			}
		}
		
		protected internal virtual void Changed(System.Object Sender)
		{
			// The flag is set before the handler runs, so a handler reading Modified already sees
			// true.
			this.FModified = true;
			if (this.FOnChange != null)
			{
				this.FOnChange(this);
			}
		}
		

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			FilerContext Context = new FilerContext();
			Context.Filer = Filer;
			// Registers a binary "Data" property read through ReadData and written through
			// WriteData; NeedsWriteData decides whether the filer writes it at all.
			Context.Filer.DefineBinaryProperty("Data", new TStreamProc(this.ReadData), new TStreamProc(this.WriteData), TGraphic.NeedsWriteData(this, ref Context));
		}
		
		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.Boolean Equals(TGraphic Graphic)
		{
			// Graphics of different class types are never equal, even when their bytes would
			// match.
			System.Boolean _result = Graphic != null && System.Object.Equals(this.ClassType(), Graphic.ClassType());
			// Emptiness overrides the class check: two empty graphics count as equal here whatever
			// their types, and an empty graphic never equals a non-empty one.
			if (this.Empty || Graphic.Empty)
			{
				_result = this.Empty && Graphic.Empty;
			}
			else
			if (_result)
			{
				TMemoryStream Stream1 = new TMemoryStream();
				try
				{
					this.WriteData(Stream1);
					TMemoryStream Stream2 = new TMemoryStream();
					try
					{
						Graphic.WriteData(Stream2);
						// Sizes are compared first so CompareBuffer only runs on equal lengths;
						// for example, serializations of 10 and 12 bytes are unequal without any
						// byte comparison.
						_result = Stream1.Size == Stream2.Size && Elrevia.Vcl.Units.Graphics.CompareBuffer(Stream1.Memory, Stream2.Memory, (System.Int32)Stream1.Size);
					}
					finally
					{
						Stream2.Free();
					}
				}
				finally
				{
					Stream1.Free();
				}
			}
			return _result;
		}
		
		[return: HPALETTE]
		protected internal virtual System.UInt32 GetPalette()
		{
			// The base class has no palette and reports 0; subclasses with palettes override this
			// and SetPalette.
			System.UInt32 _result = 0;
			return _result;
		}
		
		protected internal virtual System.Boolean GetTransparent()
		{
			System.Boolean _result;
			_result = this.FTransparent;
			return _result;
		}
		
		/// <summary>
		/// Forwards every argument unchanged to the OnProgress handler and does nothing when none
		/// is assigned.
		/// </summary>
		protected internal virtual void Progress(System.Object Sender, TProgressStage Stage, System.Byte PercentDone, System.Boolean RedrawNow, [In] TRect R, [In] System.String Msg)
		{
			if (this.FOnProgress != null)
			{
				this.FOnProgress(Sender, Stage, PercentDone, RedrawNow, R, Msg);
			}
		}
		
		protected internal virtual void ReadData(TStream Stream)
		{
			this.LoadFromStream(Stream);
		}
		
		protected internal virtual void SetPalette([HPALETTE] System.UInt32 Value)
		{
		}
		
		protected internal virtual void SetTransparent(System.Boolean Value)
		{
			// Assigning the current value is a no-op, so repeated sets don't mark the graphic
			// modified or raise OnChange.
			if (Value != this.FTransparent)
			{
				this.FTransparent = Value;
				this.Changed(this);
			}
		}
		
		protected internal virtual void WriteData(TStream Stream)
		{
			this.SaveToStream(Stream);
		}
		
		public TGraphic()
		{
			TPersistentHelper.Create(this);
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Boolean Empty
		{
			get
			{
				return this.GetEmpty();
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Int32 Height
		{
			get
			{
				return this.GetHeight();
			}
			set
			{
				this.SetHeight(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnChange
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				// Adding a handler replaces any existing one instead of chaining it.
				this.set_OnChange(value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the handler only when the given delegate is the one stored;
				// removing any other delegate leaves it in place.
				if (System.Object.ReferenceEquals(this.get_OnChange(), value))
				{
					this.set_OnChange(null);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public event TProgressEvent OnProgress
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				// As with OnChange, only one progress handler is kept and a new one replaces the
				// old.
				this.set_OnProgress(value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				if (System.Object.ReferenceEquals(this.get_OnProgress(), value))
				{
					this.set_OnProgress(null);
				}
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Boolean Modified
		{
			get
			{
				return this.FModified;
			}
			set
			{
				this.SetModified(value);
			}
		}
		
		[HPALETTE]
		[System.ComponentModel.Browsable(false)]
		public System.UInt32 Palette
		{
			[return: HPALETTE]
			get
			{
				return this.GetPalette();
			}
			[param: HPALETTE]
			set
			{
				this.SetPalette(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Boolean PaletteModified
		{
			get
			{
				return this.FPaletteModified;
			}
			// Unlike Transparent or Modified, this setter stores the flag without calling Changed.
			set
			{
				this.FPaletteModified = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Boolean Transparent
		{
			get
			{
				return this.GetTransparent();
			}
			set
			{
				this.SetTransparent(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Int32 Width
		{
			get
			{
				return this.GetWidth();
			}
			set
			{
				this.SetWidth(value);
			}
		}
		
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent _result;
			_result = this.FOnChange;
			return _result;
		}
		
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			this.FOnChange = Value;
		}
		
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TProgressEvent get_OnProgress()
		{
			TProgressEvent _result;
			_result = this.FOnProgress;
			return _result;
		}
		
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnProgress(TProgressEvent Value)
		{
			this.FOnProgress = Value;
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		

		public virtual System.String GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String ClassName(TGraphic.GraphicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Boolean ClassNameIs(TGraphic.GraphicClass Self, [In] System.String Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TGraphic.GraphicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TGraphic.GraphicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Boolean InheritsFrom(TGraphic.GraphicClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TGraphic.GraphicClass Self, [In] System.String AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String MethodName(TGraphic.GraphicClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public System.Object FieldAddress([In] System.String AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref System.Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class GraphicClass : Elrevia.Delphi.ClassReference
		{
			
			/// <summary>
			/// Shared metaclass instance for TGraphic, created by the static constructor below.
			/// </summary>
			public static TGraphic.GraphicClass Instance2;
			
			public GraphicClass()
			{
				// Binds this class reference to TGraphic; Create builds instances of whatever
				// InstanceType reports.
				this.FInstanceTypeHandle = typeof(TGraphic).TypeHandle;
			}
			
			public virtual System.Object CreateInstance()
			{
				return System.Activator.CreateInstance(typeof(TGraphic), true);
			}

			/// <summary>
			/// The virtual constructor: a new graphic of the class this metaclass stands for.
			/// </summary>
			public virtual System.Object Create()
			{
				return System.Activator.CreateInstance(this.InstanceType(), true);
			}
			
			static GraphicClass()
			{
				TGraphic.GraphicClass.Instance2 = new TGraphic.GraphicClass();
				// Forces TGraphic's static constructor to run, which in turn initializes the
				// Graphics unit.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphic).TypeHandle);
			}
		}
		
		static TGraphic()
		{
			// Runs the Graphics unit's class constructor before any TGraphic is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}


		/// <summary>
		/// Decides whether the "Data" property must be written for this graphic.
		/// </summary>
		private static System.Boolean NeedsWriteData([In] TGraphic Self, [In] ref FilerContext Context)
		{
			System.Boolean result;
			if (Context.Filer.Ancestor != null)
			{
				// With an ancestor, data is written unless the ancestor is a TGraphic equal to
				// this one, so an inherited, unchanged image isn't stored again; an ancestor of
				// another type always forces a write.
				result = !(Context.Filer.Ancestor is TGraphic && Self.Equals(Context.Filer.Ancestor as TGraphic));
			}
			else
			{
				// Without an ancestor only non-empty graphics are written; an empty graphic stores
				// no "Data".
				result = !Self.Empty;
			}
			return result;
		}
	}
}
