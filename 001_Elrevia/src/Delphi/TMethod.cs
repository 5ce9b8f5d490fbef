using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi.Units;
using SystemUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Delphi
{
	/// <summary>
	/// <para>TMethod defines the address of a method along with an optional binding to
	/// an object instance. The Data and Code fields hold collectively the address
	/// of a method.</para>
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct TMethod
	{
		public Object Data;
		/// <summary>
		/// Either field may be null. The value counts as empty only when both are null.
		/// </summary>
		public MemberInfo Code;

		static TMethod()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SystemUnit).TypeHandle);
		}

		/// <summary>
		/// Initializes a new instance of the TMethod record with the specified AData 
		/// and ACode values.
		/// </summary>
		public TMethod(Object AData, MemberInfo ACode)
		{
			Data = AData;
			Code = ACode;
		}

		/// <summary>
		/// Initializes a new instance of the TMethod record with the specified AData 
		/// and AName values.
		/// </summary>
		public TMethod(Object AData, string AName)
		{
			Data = AData;
			// Looks up the method by name on the class of AData.
			Code = TObjectHelper.MethodAddress(SystemUnit.ClassTypeInfo(AData), AName);
		}

		/// <summary>
		/// Returns a copy of a method pointer.
		/// </summary>
		public TMethod Clone()
		{
			TMethod result = new TMethod(Data, Code);
			return result;
		}

		/// <summary>
		/// Returns whethers a method pointer can invoke.
		/// </summary>
		public bool CanInvoke()
		{
			// Code must be a MethodInfo; other MemberInfo kinds, such as constructors, cannot be
			// invoked. Null Data with non-null Code is allowed, as used for static methods.
			return (((IsEmpty() == false) && (Code is MethodInfo)) ? true : false);
		}

		/// <summary>
		/// Invokes a method pointer.
		/// </summary>
		public Object Invoke(params Object[] AParams)
		{
			Object result;
			if (CanInvoke())
				result = (Code as MethodInfo).Invoke(Data, AParams);
			else
				throw new EMethodInvokeError(SystemUnit.LoadResString(typeof(SystemUnit), "Elrevia.Delphi.System:SMethodInvokeError"));
			return result;
		}

		public override string ToString()
		{
			string result;
			if (Data == null)
			{
				if (Code == null)
					result = "{Empty}";
				else
				{
					result = TObjectHelper.MethodName(SystemUnit.ClassTypeInfo(typeof(Object).TypeHandle), Code);
					if (SystemUnit.DynStringCmp(result, "") == 0)
						result = "{NIL}";
					// Shown as "{NIL}.Name" for a method without an object; when no name is found
					// the text is "{NIL}.{NIL}".
					result = "{NIL}." + result;
				}
			}
			else
				result = TObjectHelper.ClassInfo(SystemUnit.ClassTypeInfo(Data)).FullName + "." + TObjectHelper.MethodName(SystemUnit.ClassTypeInfo(typeof(Object).TypeHandle), Code);
			return result;
		}

		/// <summary>
		/// Returns wether the current instance is empty.
		/// </summary>
		public bool IsEmpty()
		{
			return ((Data == null) && (Code == null)) ? true : false;
		}

		/// <summary>
		/// <para>Returns a <see cref="TMethod"/> instance that does not point to any procedure or method.</para>
		/// </summary>
		public static TMethod Empty()
		{
			TMethod result = new TMethod(null, (MemberInfo)null);
			return result;
		}

		public static implicit operator TMethod(Delegate ADelegate)
		{
			TMethod result;
			if (ADelegate == null)
				result = Empty();
			else
			{
				// A multicast delegate has several targets but a TMethod holds only one, so more
				// than one entry is rejected.
				Delegate[] LInvocationList = ADelegate.GetInvocationList();
				switch ((LInvocationList != null) ? LInvocationList.Length : 0)
				{
					case 0:
						result = Empty();
						break;
					case 1:
						result = new TMethod(LInvocationList[0].Target, LInvocationList[0].Method);
						break;
					default:
						throw new EMethodMultiError(SystemUnit.LoadResString(typeof(SystemUnit), "Elrevia.Delphi.System:SMethodMultiError"));
				}
			}
			return result;
		}

		public static bool operator ==(TMethod ALeft, TMethod ARight)
		{
			// Uses object.Equals, so two nulls are equal and the bound objects are compared by
			// their own Equals.
			bool result = ((object.Equals(ALeft.Data, ARight.Data)) && (object.Equals(ALeft.Code, ARight.Code))) ? true : false;
			return result;
		}
		
		public static bool operator !=(TMethod ALeft, TMethod ARight)
		{ 
			bool result = ((!object.Equals(ALeft.Data, ARight.Data)) || (!object.Equals(ALeft.Code, ARight.Code))) ? true : false;
			return result;
		} 
	}
}
