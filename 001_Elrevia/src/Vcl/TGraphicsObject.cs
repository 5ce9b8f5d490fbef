/*
 * Base for graphics objects that point at a shared TResData resource, with an optional owner lock
 * and a single change handler. Subclasses call Lock and Unlock around resource updates and call
 * Changed after edits, which invokes whichever handler was last attached through OnChange.
 * Persistence and class-reference members forward to TPersistentHelper and TObjectHelper.
 * IPersistentObject is mapped onto protected virtual methods so subclasses can override them.
 */
#pragma warning disable 109
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	
	[TUnitName("Elrevia.Vcl.Graphics")]
	public class TGraphicsObject: System.MarshalByRefObject, IPersistentObject
	{
		/// <summary>
		/// Class-reference object: the static constructor creates Instance and runs
		/// TGraphicsObject's static constructor; CreateInstance builds a plain TGraphicsObject.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class GraphicsObjectClass: Elrevia.Delphi.ClassReference
		{
			public static TGraphicsObject.GraphicsObjectClass Instance;
			
			public GraphicsObjectClass()
			{
				FInstanceTypeHandle = typeof(TGraphicsObject).TypeHandle;
			}
			
			static GraphicsObjectClass()
			{
				Instance = new TGraphicsObject.GraphicsObjectClass();
				RuntimeHelpers.RunClassConstructor(typeof(TGraphicsObject).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{ 
			  System.Object result;
			  result = new TGraphicsObject();
			  return result;
			}
			
		}
		
		/// <summary>
		/// Holds at most one handler; see OnChange for how add and remove treat it.
		/// </summary>
		internal TNotifyEvent FOnChange;
		
		/// <summary>
		/// Shared resource record; it may be null, which HandleAllocated and GetHashCode both
		/// check.
		/// </summary>
		internal TResData FResource;
		
		/// <summary>
		/// When null, Lock and Unlock do nothing, so objects without an owner run unsynchronized.
		/// </summary>
		internal object FOwnerLock;
		
		protected internal virtual void Changed()
		{
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}
		
		/// <summary>
		/// Enters the monitor of the owner lock. Each Lock must be matched by an Unlock on the same
		/// thread, as TFont does with try/finally.
		/// </summary>
		protected internal void Lock()
		{
			System.Object fOwnerLock_ = FOwnerLock;
			if (fOwnerLock_ != null)
			{
				Monitor.Enter(fOwnerLock_);
			}
		}
		
		protected internal void Unlock()
		{
			System.Object fOwnerLock_ = FOwnerLock;
			if (fOwnerLock_ != null)
			{
				Monitor.Exit(fOwnerLock_);
			}
		}
		
		/// <summary>
		/// Reports true only when a resource exists and already has a nonzero handle; unlike
		/// reading TFont.Handle, it never creates one.
		/// </summary>
		public bool HandleAllocated()
		{
			bool result = false;
			int Allocated;
			if ((FResource == null || FResource.Handle == 0))
			{
				Allocated = 0;
			}
			else
			{
				Allocated = 1;
			}
			result = Allocated != 0;
			return result;
		}
		
		/// <summary>
		/// Starts from the object's own hash and, when a resource is attached, XORs in the resource
		/// hash shifted left one bit.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 0;
			result = base.GetHashCode();
			if (FResource != null)
			{
				result = result ^ (FResource.GetHashCode() << 1);
			}
			return result;
		}
		
		/// <summary>
		/// Synchronized accessors lock on this instance, which is separate from OwnerLock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{ 
		  TNotifyEvent result_;
		  result_ = FOnChange;
		  return result_;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{ 
		  FOnChange = Value;
		}
		
		/// <summary>
		/// Behaves as a single slot: add replaces any existing handler rather than chaining, and
		/// remove clears the slot only when given the handler currently stored.
		/// </summary>
		[BrowsableAttribute(false)]
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
			  set_OnChange(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{ 
			  if ((object) get_OnChange() == (object) value)
			  {
			    set_OnChange(null);
			  }
			}
		}
		
		[BrowsableAttribute(false)]
		public object OwnerLock
		{
			get
			{
				object result = default(object);
				result = FOwnerLock;
				return result;
			}
			
			set
			{
				FOwnerLock = value;
			}
			
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{ 
		  TPersistentHelper.AssignTo(this, Dest);
		}
		
		/// <summary>
		/// Explicit interface members forward to the protected virtual versions, so subclass
		/// overrides also take effect through the interface.
		/// </summary>
		void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{ 
		  this.AssignTo(Dest);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{ 
		  TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentObject.DefineProperties(TFiler Filer)
		{ 
		  this.DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{ 
		  return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject IPersistentObject.GetOwner()
		{ 
		  return this.GetOwner();
		}
		
		public TGraphicsObject()
		{ 
		  TPersistentHelper.Create(this);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{ 
		  TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{ 
		  return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{ 
		  return TPersistentHelper.GetRootDesigner(this);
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
		public static string ClassName(TGraphicsObject.GraphicsObjectClass Self)
		{ 
		  return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(TGraphicsObject.GraphicsObjectClass Self, [In] string Name)
		{ 
		  return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		[return: TAliasType(typeof (Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TGraphicsObject.GraphicsObjectClass Self)
		{ 
		  return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static System.Type ClassInfo(TGraphicsObject.GraphicsObjectClass Self)
		{ 
		  return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(TGraphicsObject.GraphicsObjectClass Self, Elrevia.Delphi.ClassReference AClass)
		{ 
		  return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(TGraphicsObject.GraphicsObjectClass Self, [In] string AName)
		{ 
		  return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(TMethodKinds.mkClassProcedure)]
		public static string MethodName(TGraphicsObject.GraphicsObjectClass Self, System.Reflection.MemberInfo ACode)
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
		static TGraphicsObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
	}
}
