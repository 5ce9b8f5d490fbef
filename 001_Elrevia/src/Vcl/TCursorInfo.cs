/*
 * Holds a cursor list record and a default cursor value, and exposes object-style class services
 * by forwarding every call to TObjectHelper. Instance methods pass this, while the static
 * class-level methods take a CursorInfoMetaclass as Self. The nested metaclass records the
 * instance type handle and builds new instances. Static constructors make sure the Forms unit's
 * static setup has run before either type is used.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    /// <summary>
    /// TCursorInfo
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Forms")]
    public class TCursorInfo
    {
      /// <summary>
      /// TCursorRec declares no members here, so this field carries no data beyond its default
      /// value.
      /// </summary>
      internal TCursorRec FList;
      internal uint FDefaultCursor;

    	static TCursorInfo()
    	{
    		// Forces the Forms unit's type initializer to run before any TCursorInfo member is
    		// used. RunClassConstructor does nothing if that initializer has already run.
    		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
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

    	/// <summary>
    	/// Class-level methods take the metaclass as Self in place of an instance.
    	/// </summary>
    	[TMethod(4u)]
    	public static string ClassName(CursorInfoMetaclass Self)
    	{
    		return TObjectHelper.ClassName(Self);
    	}

    	[TMethod(4u)]
    	public static bool ClassNameIs(CursorInfoMetaclass Self, [In] string Name)
    	{
    		return TObjectHelper.ClassNameIs(Self, Name);
    	}

    	[return: TAliasType(typeof(ClassReference))]
    	[TMethod(4u)]
    	public static ClassReference ClassParent(CursorInfoMetaclass Self)
    	{
    		return TObjectHelper.ClassParent(Self);
    	}

    	[TMethod(4u)]
    	public static Type ClassInfo(CursorInfoMetaclass Self)
    	{
    		return TObjectHelper.ClassInfo(Self);
    	}

    	[TMethod(4u)]
    	public static bool InheritsFrom(CursorInfoMetaclass Self, ClassReference AClass)
    	{
    		return TObjectHelper.InheritsFrom(Self, AClass);
    	}

    	[TMethod(4u)]
    	public static MemberInfo MethodAddress(CursorInfoMetaclass Self, [In] string AName)
    	{
    		return TObjectHelper.MethodAddress(Self, AName);
    	}

    	[TMethod(4u)]
    	public static string MethodName(CursorInfoMetaclass Self, MemberInfo ACode)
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


        [CLSCompliant(false)]
        [ComVisible(false)]
        public class CursorInfoMetaclass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// This initializer runs before the static constructor body below, so the shared
            /// metaclass exists before TCursorInfo's own static setup is triggered.
            /// </summary>
            public static Elrevia.Vcl.TCursorInfo.CursorInfoMetaclass SharedInstance = new Elrevia.Vcl.TCursorInfo.CursorInfoMetaclass();

            static CursorInfoMetaclass()
            {
            	RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCursorInfo).TypeHandle);
            }

            public CursorInfoMetaclass()
            	: base()
            {
            	// The base class stores this handle, which ties the metaclass to TCursorInfo.
            	FInstanceTypeHandle = typeof(Elrevia.Vcl.TCursorInfo).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                // The parameterless constructor leaves FDefaultCursor at 0 and FList at its
                // default.
                object b = new Elrevia.Vcl.TCursorInfo();
                return b;
            }
        }
    }

    /// <summary>An entry of the screen's cursor list (the list itself is kept by TScreen).</summary>
    public struct TCursorRec
    {
    }
}
