/*
 * Static helpers for a Delphi-style variant model, built around integer type codes for .NET
 * values. A family of error helpers loads a message resource, formats it with type names from
 * VarTypeAsText and throws a specific variant exception. VarType, VarTypeToSystemType and
 * VarTypeAsText translate between types and codes; codes from 256 up come from a registry of
 * custom types (CustomVarTypes, LastCustomVarType) that is written only under
 * CustomVarTypeLocker's write lock and read under its read lock. CopyAsSystemType converts values
 * by target TypeCode, and its failures pass through HandleExceptionTranslation before they become
 * cast errors. Comparison helpers treat codes 0 and 1 apart before calling the variant operators.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Reflection.Emit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using RtlSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl
{
	public partial class VariantHelper : TClassHelperBase
	{
		[TMethod(38u)]
		public static void VarInvalidInvokeError([In] string AMethod, [In] int ASourceType)
		{
			// Formats the invoke message with the method name and the text of the source type, and
			// throws it as the invalid-invoke error kind.
			throw EVariantError.CreateFmt(EVariantInvalidInvokeError.EVariantInvalidInvokeErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantInvalidInvoke"), new object[] {
					AMethod,
					VarTypeAsText(ASourceType)
				});
		}

		[TMethod(38u)]
		public static void VarInvalidInvokeError([In] string AMethod, [In] int ASourceType, [In] int ADestType)
		{
			throw EVariantError.CreateFmt(EVariantInvalidInvokeError.EVariantInvalidInvokeErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantInvalidInvoke"), new object[] {
					AMethod,
					VarTypeAsText(ASourceType),
					VarTypeAsText(ADestType)
				});
		}

		[TMethod(38u)]
		public static void VarInvalidArgError()
		{
			throw new EVariantInvalidArgError(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarInvalid"));
		}

		[TMethod(38u)]
		public static void VarInvalidVarTypeError([In] int ASourceType)
		{
			// The raw integer code, not its text, fills the message, because VarTypeAsText itself
			// calls this helper for codes it cannot name.
			EVariantInvalidVarTypeError.EVariantInvalidVarTypeErrorClass kind = EVariantInvalidVarTypeError.EVariantInvalidVarTypeErrorClass.Instance;
			string format = RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantInvalidVarType");
			object[] args = new object[1];
			args[0] = ASourceType;
			throw EVariantError.CreateFmt(kind, format, args);
		}

		[TMethod(38u)]
		public static void VarTypeCastError()
		{
			throw new EVariantTypeCastError(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SInvalidVarCast"));
		}

		[TMethod(38u)]
		public static void VarTypeCastError([In] int ASourceType)
		{
			// Every helper in this group throws; none returns normally, so callers may treat a
			// call as the end of the path.
			throw EVariantError.CreateFmt(EVariantTypeCastError.EVariantTypeCastErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantTypeCastOn"), new object[] {
					VarTypeAsText(ASourceType)
				});
		}

		[TMethod(38u)]
		public static void VarTypeCastError([In] int ASourceType, [In] int ADestType)
		{
			throw EVariantError.CreateFmt(EVariantTypeCastError.EVariantTypeCastErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantTypeCastTo"), new object[] {
					VarTypeAsText(ASourceType),
					VarTypeAsText(ADestType)
				});
		}

		[TMethod(38u)]
		public static void VarTypeNullCastError([In] int ASourceType)
		{
			// The destination text is always that of code 1, whatever the caller converted to, and
			// the error kind is the null-cast kind.
			throw EVariantError.CreateFmt(EVariantTypeNullCastError.EVariantTypeNullCastErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantTypeCastTo"), new object[2] {
					VarTypeAsText(ASourceType),
					VarTypeAsText(1)
				});
		}

		[TMethod(38u)]
		public static void VarTypeCastOverflowError([In] int ASourceType)
		{
			// The one-type and two-type overflow overloads use different message resources, so
			// each format string matches its argument count.
			throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.EVariantTypeCastOverflowErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow1"), new object[] {
					VarTypeAsText(ASourceType)
				});
		}

		[TMethod(38u)]
		public static void VarTypeCastOverflowError([In] int ASourceType, [In] int ADestType)
		{
			throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.EVariantTypeCastOverflowErrorClass.Instance, RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow2"), new object[] {
					VarTypeAsText(ASourceType),
					VarTypeAsText(ADestType)
				});
		}

		[TMethod(38u)]
		public static void VarIsEmptyError()
		{
			throw new EVariantIsEmptyError(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarIsEmpty"));
		}

		[TMethod(38u)]
		public static void VarNotAnArrayError()
		{
			// VarNotAnArrayError and VarIsAnArrayError share one message and differ only in the
			// exception type thrown.
			throw new EVariantNotAnArrayError(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarInvalid"));
		}

		[TMethod(38u)]
		public static void VarIsAnArrayError()
		{
			throw new EVariantIsAnArrayError(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarInvalid"));
		}

		[TMethod(38u)]
		public static void VarArrayCreateIllegalBoundsError()
		{
			throw new EVariantArrayCreateError(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds"));
		}

		[TMethod(38u)]
		public static void VarArrayInvalidDimError(int Dim)
		{
			EVariantArrayInvalidDim.EVariantArrayInvalidDimClass kind = EVariantArrayInvalidDim.EVariantArrayInvalidDimClass.Instance;
			string format = RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVariantArrayInvalidDim");
			object[] args = new object[1];
			args[0] = Dim;
			throw EVariantError.CreateFmt(kind, format, args);
		}

		[TMethod(38u)]
		public static void VarTooManyCustomTypesError()
		{
			throw new EVariantTooManyCustomTypes(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SVarTypeTooManyCustomTypes"));
		}

		[TMethod(38u)]
		public static void VarDivideByZeroError()
		{
			// Division by zero is reported as the platform DivideByZeroException, not as a variant
			// error kind.
			throw new System.DivideByZeroException(RtlSystem.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SDivByZero"));
		}

		[TMethod(38u)]
		public static void UnhandledConversionException(System.Exception E, [In] int OldType, [In] int NewType)
		{
			// A cast error is raised only when HandleExceptionTranslation returns true; otherwise
			// this method returns normally and the caller goes on.
			if (HandleExceptionTranslation(E, OldType, NewType))
			{
				VarTypeCastError(OldType, NewType);
			}
		}

		[TMethod(38u)]
		public static void UnhandledOperationException(System.Exception E, [In] string AOperation, [In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			// The operand codes are computed again for the message, so both operands must still be
			// readable when the exception is handled.
			if (HandleExceptionTranslation(E, VarType(ALeft), VarType(ARight)))
			{
				VarInvalidOpError(AOperation, VarType(ALeft), VarType(ARight));
			}
		}

		[TMethod(38u)]
		public static void UnhandledOperationException(System.Exception E, [In] string AOperation, [In] [Variant] object AValue)
		{
			if (HandleExceptionTranslation(E, VarType(AValue)))
			{
				VarInvalidOpError(AOperation, VarType(AValue));
			}
		}

		[TMethod(38u)]
		public static void UnhandledInvokeException(System.Exception E, [In] string AMethod, [In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			if (HandleExceptionTranslation(E, VarType(ALeft), VarType(ARight)))
			{
				VarInvalidInvokeError(AMethod, VarType(ALeft), VarType(ARight));
			}
		}

		[TMethod(38u)]
		public static void UnhandledInvokeException(System.Exception E, [In] string AMethod, [In] [Variant] object AValue)
		{
			if (HandleExceptionTranslation(E, VarType(AValue)))
			{
				VarInvalidInvokeError(AMethod, VarType(AValue));
			}
		}

		[TMethod(38u)]
		public static int RegisterCustomVariantType([In] Type ASystemType)
		{
			int result;
			if (CustomVarTypeLocker.BeginWrite())
			{
				try
				{
					// A type already in the table keeps its first code, so registering it twice
					// gives the same number. The range check throws if LastCustomVarType ever
					// points past the array.
					for (int i = 0; i <= LastCustomVarType; i++)
					{
						if (i >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
						{
							throw (Exception)RtlSystem.CreateRangeError();
						}
						if (CustomVarTypes[i].Equals(ASystemType))
						{
							RtlSystem.CurrentException = null;
							return checked(i + 256);
						}
					}
					// Index 3839 is the last one allowed, so custom codes run from 256 to 4095.
					int index = checked(LastCustomVarType + 1);
					if (index > 3839)
					{
						VarTooManyCustomTypesError();
					}
					if (index >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
					{
						Type[] oldTypes = CustomVarTypes;
						// The table grows in blocks of 15 slots. For example index 15 gives
						// (15/15+1)*15 = 30 slots, and index 0 gives 15; the old entries are
						// copied over.
						int newLength = checked((index / 15 + 1) * 15);
						if (newLength < 0)
						{
							newLength = 0;
						}
						Type[] newTypes = new Type[newLength];
						if (newLength > 0 && oldTypes != null)
						{
							int count = global::System.Math.Min(oldTypes.Length, newLength);
							if (count > 0)
							{
								Array.Copy(oldTypes, newTypes, count);
							}
						}
						CustomVarTypes = newTypes;
					}
					if (index < 0 || index >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
					{
						throw (Exception)RtlSystem.CreateRangeError();
					}
					CustomVarTypes[index] = ASystemType;
					// LastCustomVarType moves only after the slot is filled, so readers never see
					// an index whose slot is still empty.
					LastCustomVarType = index;
					result = checked(index + 256);
				}
				finally
				{
					// The write lock is released even when the range or too-many-types error is
					// thrown.
					CustomVarTypeLocker.EndWrite();
				}
			}
			else
			{
				result = -1;
			}
			return result;
		}

		[TMethod(38u)]
		public static bool FindCustomVariantType([In] string AClassName, [Variant] out object ACustomVariant)
		{
			// The out value starts unassigned, so a failed search leaves the caller with that
			// value.
			ACustomVariant = Unassigned();
			CustomVarTypeLocker.BeginRead();
			try
			{
				for (int i = 0; i <= LastCustomVarType; i++)
				{
					if (i >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
					{
						throw (Exception)RtlSystem.CreateRangeError();
					}
					// Compares the registered type's class name with AClassName through
					// CompareText; the first match ends the search.
					if (SysUtils.CompareText(TObjectHelper.ClassName(RtlSystem.ClassTypeInfo(CustomVarTypes[i].TypeHandle)), AClassName) == 0)
					{
						// Only a public parameterless constructor is used. A matching type without
						// one still ends the loop, and the out value stays unassigned.
						ConstructorInfo constructor = CustomVarTypes[i].GetConstructor(new Type[0]);
						if (constructor != null)
						{
							object[] parameters = new object[0];
							ACustomVariant = constructor.Invoke(parameters);
						}
						break;
					}
				}
			}
			finally
			{
				CustomVarTypeLocker.EndRead();
			}
			return ACustomVariant != null;
		}

		[TMethod(38u)]
		public static int VarType([In] [Variant] object AValue)
		{
			return VarTypeOfObject(AValue);
		}

		[TMethod(38u)]
		public static int VarType([In] Type ASystemType)
		{
			// A null type maps to code 0.
			if (ASystemType == null)
			{
				return 0;
			}
			int[] typeCodeToVarType = Variants.CTypeCodeToVarTypeArray;
			int typeCode = (int)Type.GetTypeCode(ASystemType);
			// The TypeCode is checked against the table's bounds before it is used as an index.
			if (typeCode < 0 || typeCode > 20)
			{
				throw (Exception)RtlSystem.CreateRangeError();
			}
			int result = typeCodeToVarType[typeCode];
			// Code 12 is refined: Currency gives 6, TDateTime gives 7, and arrays and registered
			// custom types get codes of their own.
			if (result == 12)
			{
				if (ASystemType.Equals(typeof(Currency)))
				{
					result = 6;
				}
				else if (ASystemType.Equals(typeof(TDateTime)))
				{
					result = 7;
				}
				else if (ASystemType.IsArray)
				{
					// An array gets 8192 combined with its element's code; for example int[] gives
					// 8192 | VarType(typeof(int)). An array whose elements are arrays keeps 8204,
					// which is 8192 | 12.
					result = 8204;
					if (ASystemType.HasElementType && !ASystemType.GetElementType().IsArray)
					{
						result = 8192 | VarType(ASystemType.GetElementType());
					}
				}
				else
				{
					CustomVarTypeLocker.BeginRead();
					try
					{
						// The exact-match pass runs first, so an exact registration wins over an
						// earlier registered base type. With Base at index 0 and Derived at index
						// 1, Derived gives 257, not 256.
						for (int i = 0; i <= LastCustomVarType; i++)
						{
							if (i >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
							{
								throw (Exception)RtlSystem.CreateRangeError();
							}
							if (CustomVarTypes[i].Equals(ASystemType))
							{
								RtlSystem.CurrentException = null;
								return checked(i + 256);
							}
						}
						// The second pass accepts a registered base class or interface, returning
						// the first compatible entry.
						for (int i = 0; i <= LastCustomVarType; i++)
						{
							if (i >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
							{
								throw (Exception)RtlSystem.CreateRangeError();
							}
							if (CustomVarTypes[i].IsAssignableFrom(ASystemType))
							{
								RtlSystem.CurrentException = null;
								return checked(i + 256);
							}
						}
					}
					finally
					{
						CustomVarTypeLocker.EndRead();
					}
				}
			}
			// Reached with code 12 when no custom type matches, and for every TypeCode whose table
			// entry is not 12.
			return result;
		}

		[TMethod(38u)]
		public static int VarTypeOfObject([In] object AObject)
		{
			// Null, the empty value, is code 0; any other object is classified by its runtime
			// type.
			if (AObject == null)
			{
				return 0;
			}
			return VarType(AObject.GetType());
		}

		[TMethod(38u)]
		public static string VarTypeAsText([In] [Variant] object AValue)
		{
			int varType = VarType(AValue);
			string result;
			if ((varType & 8192) != 0)
			{
				// The array flag is removed with XOR and the element type is named recursively,
				// giving text such as "Array of " followed by the element's name.
				result = SysUtils.Format("Array of %s", new object[] {
					VarTypeAsText(varType ^ 8192)
				});
			}
			else if (varType == 12)
			{
				// A value of code 12 is named by its own class, not by a fixed table entry.
				result = TObjectHelper.ClassName(RtlSystem.ClassTypeInfo(AValue));
			}
			else
			{
				result = VarTypeAsText(varType);
			}
			return result;
		}

		[TMethod(38u)]
		public static string VarTypeAsText([In] int AVarType)
		{
			string result = null;
			// Codes 0 to 23 come from a fixed text table. Higher codes must be registered custom
			// types, else VarInvalidVarTypeError throws, so null is never returned.
			if ((AVarType & 8192) != 0)
			{
				result = SysUtils.Format("Array of %s", new object[] {
					VarTypeAsText(AVarType ^ 8192)
				});
			}
			else if (AVarType >= 0 && AVarType <= 23)
			{
				result = Variants.CVarTypeAsText[AVarType];
			}
			else
			{
				Type systemType = VarTypeToSystemType(AVarType);
				if (systemType != null)
				{
					result = TObjectHelper.ClassName(RtlSystem.ClassTypeInfo(systemType.TypeHandle));
				}
				else
				{
					VarInvalidVarTypeError(AVarType);
				}
			}
			return result;
		}

		[TMethod(38u)]
		public static Type VarTypeToSystemType([In] int AVarType)
		{
			Type result = null;
			// The fixed-table range is tested before the array flag, so codes 0 to 23 never reach
			// the array check.
			if (AVarType >= 0 && AVarType <= 23)
			{
				result = Variants.CVarTypeToClass[AVarType];
			}
			else if ((AVarType & 8192) != 0)
			{
				VarIsAnArrayError();
			}
			else
			{
				CustomVarTypeLocker.BeginRead();
				try
				{
					// Custom codes start at 256; for example code 300 is index 44 and is valid
					// only if LastCustomVarType is at least 44.
					int index = checked(AVarType - 256);
					if (index < 0 || index > LastCustomVarType)
					{
						VarInvalidVarTypeError(AVarType);
					}
					if (index >= ((CustomVarTypes != null) ? CustomVarTypes.Length : 0))
					{
						throw (Exception)RtlSystem.CreateRangeError();
					}
					result = CustomVarTypes[index];
				}
				finally
				{
					CustomVarTypeLocker.EndRead();
				}
			}
			return result;
		}

		[TMethod(38u)]
		[return: Variant]
		public static object Unassigned()
		{
			// The unassigned value is produced from a null byte array through the implicit
			// conversion.
			return op_Implicit((byte[])null);
		}

		[TMethod(38u)]
		[return: Variant]
		public static object Null()
		{
			return Convert.DBNull;
		}

		[TMethod(38u)]
		public static bool IsEmpty([In] [Variant] object AValue)
		{
			// Only null counts as empty; DBNull is reported by IsNull instead.
			return AValue == null;
		}

		[TMethod(38u)]
		public static bool IsNull([In] [Variant] object AValue)
		{
			return AValue is DBNull;
		}

		[TMethod(38u)]
		public static bool IsClear([In] [Variant] object AValue)
		{
			int detail;
			// An empty value is clear. An object is asked through a method or property getter
			// named IsClear, and any other kind, or an object without that member, is not clear.
			switch (FindSimpleType(AValue, out detail))
			{
			case TSimpleType.stEmp:
				return true;
			case TSimpleType.stObj:
			{
				object value = AValue;
				string[] names = new string[]
				{
					"IsClear",
					"get_IsClear"
				};
				object[] parameters = new object[0];
				bool result;
				if (FindObjectInvoke(value, names, parameters, out result))
				{
					return result;
				}
				return false;
			}
			default:
				return false;
			}
		}

		[TMethod(38u)]
		public static void Clear([Variant] ref object AValue)
		{
			AValue = Unassigned();
		}

		[TMethod(38u)]
		[return: Variant]
		public static object Copy([In] [Variant] object AValue)
		{
			object result;
			if (AValue == null)
			{
				result = Unassigned();
			}
			else if (AValue is ValueType)
			{
				result = AValue;
			}
			else if (AValue is ICloneable)
			{
				result = ((ICloneable)AValue).Clone();
			}
			else
			{
				VarInvalidOpError("Copy", VarType(AValue));
				result = Unassigned();
			}
			return result;
		}

		[TMethod(38u)]
		[return: Variant]
		public static object CopyAsVarType([In] [Variant] object AValue, [In] int AVarType)
		{
			return CopyAsSystemType(AValue, VarTypeToSystemType(AVarType), true);
		}

		[TMethod(38u)]
		[return: Variant]
		public static object CopyAsSystemType([In] [Variant] object AValue, [In] Type ASystemType, bool Reattempt = true)
		{
			object result;
			try
			{
				// A value that is already an instance of the target type is returned unchanged,
				// with no conversion.
				if (ASystemType != null && ASystemType.IsInstanceOfType(AValue))
				{
					result = AValue;
				}
				else
				{
					// A null target type yields TypeCode.Empty, so the switch returns Unassigned;
					// because of this the default branch always has a non-null type.
					TypeCode typeCode = (ASystemType != null) ? Type.GetTypeCode(ASystemType) : TypeCode.Empty;
					// Under NullStrictConvert, DBNull converts only to a DBNull target; any other
					// target raises the null-cast error.
					if (NullStrictConvert && IsNull(AValue))
					{
						if (typeCode == TypeCode.DBNull)
						{
							result = Null();
						}
						else
						{
							VarTypeNullCastError(VarType(ASystemType));
							result = Unassigned();
						}
					}
					else
					{
						try
						{
							switch (typeCode)
							{
							case TypeCode.Empty:
								result = Unassigned();
								break;
							case TypeCode.DBNull:
								result = Null();
								break;
							case TypeCode.Boolean:
								result = op_Implicit(ToBoolean(AValue));
								break;
							case TypeCode.Char:
								result = op_Implicit(ToChar(AValue));
								break;
							case TypeCode.SByte:
								result = op_Implicit(ToSByte(AValue));
								break;
							case TypeCode.Byte:
								result = op_Implicit(ToByte(AValue));
								break;
							case TypeCode.Int16:
								result = op_Implicit(ToInt16(AValue));
								break;
							case TypeCode.UInt16:
								result = op_Implicit(ToUInt16(AValue));
								break;
							case TypeCode.Int32:
								result = op_Implicit(ToInt32(AValue));
								break;
							case TypeCode.UInt32:
								result = op_Implicit(ToUInt32(AValue));
								break;
							case TypeCode.Int64:
								result = op_Implicit(ToInt64(AValue));
								break;
							case TypeCode.UInt64:
								result = op_Implicit(ToUInt64(AValue));
								break;
							case TypeCode.Single:
								result = op_Implicit(ToSingle(AValue));
								break;
							case TypeCode.Double:
								result = op_Implicit(ToDouble(AValue));
								break;
							case TypeCode.Decimal:
								result = op_Implicit(ToDecimal(AValue));
								break;
							case TypeCode.DateTime:
								result = op_Implicit(ToDateTime(AValue));
								break;
							case TypeCode.String:
								result = op_Implicit(ToString(AValue));
								break;
							default:
								// TypeCode.Object and other codes not listed reach here: Currency
								// and TDateTime have their own converters, and every other type
								// goes to ConvertToType.
								if (ASystemType.Equals(typeof(Currency)))
								{
									result = op_Implicit(ToCurrency(AValue));
								}
								else if (ASystemType.Equals(typeof(TDateTime)))
								{
									result = op_Implicit(ToTDateTime(AValue));
								}
								else
								{
									result = ConvertToType(AValue, ASystemType);
								}
								break;
							}
						}
						catch (Exception E)
						{
							RtlSystem.CurrentException = E;
							// A failed conversion is retried once through UnaryOP_From_Other.
							// Overflow errors, and calls with Reattempt false, are rethrown
							// unchanged.
							if (Reattempt && !(E is EVariantTypeCastOverflowError))
							{
								result = UnaryOP_From_Other(AValue, ASystemType);
							}
							else
							{
								throw;
							}
							RtlSystem.CurrentException = null;
						}
					}
				}
			}
			catch (Exception E)
			{
				// Catches every failure, including the rethrown one above, and passes it to
				// UnhandledConversionException with both type codes; if that returns normally the
				// result is Unassigned.
				RtlSystem.CurrentException = E;
				UnhandledConversionException(E, VarType(AValue), VarType(ASystemType));
				result = Unassigned();
				RtlSystem.CurrentException = null;
			}
			return result;
		}

		[TMethod(38u)]
		public static string ToStr([In] [Variant] object AValue, [In] string ANullString = "")
		{
			string result = "";
			int detail;
			// DBNull gives ANullString, empty gives "", and every other value goes through
			// ToString.
			switch (FindSimpleType(AValue, out detail))
			{
			case TSimpleType.stNul:
				result = ANullString;
				break;
			case TSimpleType.stEmp:
				break;
			default:
				result = ToString(AValue);
				break;
			}
			return result;
		}

		[TMethod(38u)]
		public static bool InRange([In] [Variant] object AValue, [In] [Variant] object AMin, [In] [Variant] object AMax)
		{
			// Both bounds are inclusive, using the variant comparison operators.
			return op_GreaterThanOrEqual(AValue, AMin) && op_LessThanOrEqual(AValue, AMax);
		}

		[TMethod(38u)]
		[return: Variant]
		public static object EnsureRange([In] [Variant] object AValue, [In] [Variant] object AMin, [In] [Variant] object AMax)
		{
			object result;
			// The lower bound is checked first; for example 5 with bounds 10 and 20 gives 10, and
			// 25 gives 20.
			if (op_LessThan(AValue, AMin))
			{
				result = AMin;
			}
			else if (op_GreaterThan(AValue, AMax))
			{
				result = AMax;
			}
			else
			{
				result = AValue;
			}
			return result;
		}

		[TMethod(38u)]
		public static bool SameValue([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			int leftType = VarType(ALeft);
			int rightType = VarType(ARight);
			bool result;
			// Code 0 equals only code 0, and code 1 equals only code 1. If only the right side has
			// code 0 or 1 the result is false, without calling op_Equality.
			if (leftType == 0)
			{
				result = rightType == 0;
			}
			else if (leftType == 1)
			{
				result = rightType == 1;
			}
			else if (rightType >= 0 && rightType < 2)
			{
				result = false;
			}
			else
			{
				result = op_Equality(ALeft, ARight);
			}
			return result;
		}

		[TMethod(38u)]
		public static TVariantRelationship CompareValue([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			int leftType = VarType(ALeft);
			int rightType = VarType(ARight);
			TVariantRelationship result;
			if (leftType == 0)
			{
				// The lookup is indexed by 1 when both sides share code 0 (or, below, code 1) and
				// by 0 otherwise.
				result = RelationshipLookup.CBooleanToRelationship[rightType == 0 ? 1 : 0];
			}
			else if (leftType == 1)
			{
				result = RelationshipLookup.CBooleanToRelationship[rightType == 1 ? 1 : 0];
			}
			else if (rightType >= 0 && rightType < 2)
			{
				result = TVariantRelationship.vrNotEqual;
			}
			else if (op_Equality(ALeft, ARight))
			{
				result = TVariantRelationship.vrEqual;
			}
			else if (op_LessThan(ALeft, ARight))
			{
				result = TVariantRelationship.vrLessThan;
			}
			else if (op_GreaterThan(ALeft, ARight))
			{
				result = TVariantRelationship.vrGreaterThan;
			}
			else
			{
				// Operands that are neither equal, less nor greater are reported as not equal.
				result = TVariantRelationship.vrNotEqual;
			}
			return result;
		}

		[TMethod(38u)]
		public static bool IsArray([In] [Variant] object AValue)
		{
			return (VarType(AValue) & 8192) != 0;
		}

		[TMethod(38u)]
		public static bool ArrayElementsType([In] [Variant] object AValue, out int AVarType)
		{
			int varType = VarType(AValue);
			bool isArray = (varType & 8192) != 0;
			// XOR removes the array flag; for example 8195 gives element code 3. A value that is
			// not an array gives 0 and false.
			AVarType = isArray ? (varType ^ 8192) : 0;
			return isArray;
		}

		[TMethod(38u)]
		public static int ArrayElementsType([In] [Variant] object AValue)
		{
			int result;
			// Unlike the out overload, this one throws when the value is not an array, so its
			// result is always an element code.
			if (!ArrayElementsType(AValue, out result))
			{
				VarNotAnArrayError();
			}
			return result;
		}

		[TMethod(38u)]
		[return: Variant]
		public static object ArrayCreate([In] int[] ABounds, int AVarType)
		{
			// The code is turned into a system type first, so a code with the array flag, or an
			// unregistered code above 23, throws before any array is created.
			return ArrayCreate(ABounds, VarTypeToSystemType(AVarType));
		}
	}
}
