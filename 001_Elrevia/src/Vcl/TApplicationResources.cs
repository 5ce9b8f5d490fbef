using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Permissions;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

//-- type declarations -------------------------------------------------------

[TUnitName("Elrevia.Vcl.Forms")]
public class TApplicationResources : global::System.IDisposable {
#pragma warning disable 414
	[CLSCompliant(false)]
	[ComVisible(false)]
  	public class MetaclassRef : ClassReference {
		// Static constructor required to create Class MetaObject and Register RTTI Information
		static MetaclassRef() {
			// Instance is assigned before the outer class constructor runs, so it is set by the
			// time that constructor executes.
			MetaclassRef.Instance = new TApplicationResources.MetaclassRef();
  			// This is executed only the first time the class is referenced
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TApplicationResources).TypeHandle);
		}
  		// Created VMT Instance to Create Instances When Needed 
  		public MetaclassRef()
  		{
			FInstanceTypeHandle = typeof(TApplicationResources).TypeHandle; // Link MetaObject w/Rtti Info
  		}
 		// Static Class Reference for Current Class MetaObject (see class constructor above)
		public static TApplicationResources.MetaclassRef Instance;
		// Method to Create the Instance
		public virtual global::System.Object CreateInstance() {
			// Each call builds a new object through the parameterless constructor and never reuses
			// an existing one.
			global::System.Object Result = new TApplicationResources();
			return Result;
		}
  	}
#pragma warning restore
static TApplicationResources() {
	// Forces the Forms unit's static setup to run before any TApplicationResources member is used.
	global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
}
//-- var, const, procedure ---------------------------------------------------
internal UInt32 FHandle;
internal UInt32 FPopupControlWnd;
internal TFNWndProc FObjectInstance;
protected internal Boolean Disposed_;
protected virtual void FreeHandles() {
    {
    	// GetCapture reports capture for the calling thread whichever window holds it, so capture
    	// is released even when FHandle is not the capturing window.
    	if (Windows.GetCapture() != 0) {
    		Windows.ReleaseCapture();
        }
        if (FHandle != 0) {
        	Windows.DestroyWindow(FHandle);
            // Zeroing the field makes a repeated FreeHandles call skip this handle.
            FHandle = 0;
        }
        if (FPopupControlWnd != 0) {
        	WinUtils.DeallocateHWnd(FPopupControlWnd);
            FPopupControlWnd = 0;
        }
        if (FObjectInstance != null) {
        	// The callback is freed only after both windows are gone. Keep this order if either
        	// window sends its messages through it.
        	WinUtils.FreeObjectInstance(FObjectInstance);
            FObjectInstance = null;
        }
    }
}
public virtual void Dispose() {
	if (!Disposed_) {
        FreeHandles();
        GC.SuppressFinalize(this);
        // The flag is set only after FreeHandles returns, so if it throws, a later Dispose call
        // runs it again. The zeroed fields then keep already-freed handles from being freed twice.
        Disposed_ = true;
	}
}

#pragma warning disable 169
#region Delphi Object Imitation Methods

public void Free() {
	TObjectHelper.Free(this);
}

	// This version lets you call the method from an object reference
	[return: TAliasType(typeof(ClassReference))]
	public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	public static String ClassName(TApplicationResources.MetaclassRef Self) {
			return TObjectHelper.ClassName(Self);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	public static bool ClassNameIs(TApplicationResources.MetaclassRef Self, [In] String Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	[return: TAliasType(typeof(ClassReference))]
	public static ClassReference ClassParent(TApplicationResources.MetaclassRef Self) {
			return TObjectHelper.ClassParent(Self);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	public static Type ClassInfo(TApplicationResources.MetaclassRef Self) {
			return TObjectHelper.ClassInfo(Self);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	public static bool InheritsFrom(TApplicationResources.MetaclassRef Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	public static MemberInfo MethodAddress(TApplicationResources.MetaclassRef Self, [In] String AName) {
			return TObjectHelper.MethodAddress(Self, AName);
	}

	// This version lets you call the method by using the name of the class
	[TMethod(4u)]
	public static String MethodName(TApplicationResources.MetaclassRef Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
	}

#endregion Delphi Object Imitation Methods
#pragma warning restore 169

// Support for inherited OVERLOADED methods
public object FieldAddress([In] string AName) {
	return TObjectHelper.FieldAddress(this, AName);
}
public void Dispatch(ref object Message) {
	TObjectHelper.Dispatch(this, ref Message);
}

} /* TApplicationResources */



}
