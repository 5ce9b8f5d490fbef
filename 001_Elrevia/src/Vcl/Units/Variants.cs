/*
 * Declares numeric variant type codes and lookup tables, builds the tables in a static
 * constructor, and offers variant queries and factory values that pass straight through to
 * VariantHelper. The static constructor fills every table, then forces the System, SysUtils and
 * SysConst type initializers, then calls InitializeUnit. Any first use of a non-constant member
 * therefore finds the tables set. The simple-type, class and text arrays run in parallel over
 * codes 0 to 23, while the coercion matrix is a separate 13 by 13 grid.
 */
namespace Elrevia.Vcl.Units
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units ;
	using Elrevia.Vcl;

	
	public  sealed class Variants
	{		
		#region Constants sections
		/// <summary>
		/// These codes index the parallel tables below; varBoolean, 11, selects stBoo, typeof(bool)
		/// and "Boolean". varArray, 0x2000, lies far outside the 0 to 23 range those tables cover.
		/// </summary>
		public const int varEmpty = 0, varNull = 1, varSmallint = 2, varInteger = 3, varSingle = 4, varDouble = 5,
			varCurrency = 6, varDate = 7, varOleStr = 8, varBoolean = 11, varVariant = 12, varDecimal = 14,
			varShortInt = 16, varByte = 17, varWord = 18, varLongWord = 19, varInt64 = 20, varUInt64 = 21,
			varArray = 0x2000;
		internal static readonly int[] /* of Integer */ CTypeCodeToVarTypeArray;
		/// <summary>
		/// Folds 24 codes onto fewer simple types: varSingle 4 and varDouble 5 both give stDbl,
		/// varCurrency 6 gives stDec, varByte 17 gives stU32, and the unnamed codes 9, 13 and 15
		/// give stErr.
		/// </summary>
		internal static readonly TSimpleType[] /* of TSimpleType */ CVarTypeToSimpleTypeArray;
		/// <summary>
		/// Indexed by two integers from 0 to 12, not by variant type codes.
		/// </summary>
		internal static readonly TSimpleType[,] /* Of TSimpleType */ CCoercionMatrix;
		/// <summary>
		/// The same index as in the simple-type array gives the CLR type here and the display name
		/// below; for example, code 22 maps to Char and "Char", and code 10 to Exception and
		/// "Error".
		/// </summary>
		internal static readonly Type[] CVarTypeToClass;
		/// <summary>
		/// Empty strings sit at codes 9, 13 and 15, where the class entry is null; code 0 is also
		/// null there but reads "Empty" here.
		/// </summary>
		internal static readonly string[] /* of String */ CVarTypeAsText;
		#endregion
		
		#region Constructor
		static Variants()
		{
			// Entries are variant type codes as declared above, or 22 and 23, which have no named
			// constant but index Char and DateTime in the parallel tables; three slots hold -1 for
			// no mapping.
			CTypeCodeToVarTypeArray = new int[]{0, 12, 1, 11, 22, 16, 17, 2, 18, 3, 19, 20, 21, 4, 5, 14, 23, -1, 8, -1, -1};
			// Order must match CVarTypeToClass and CVarTypeAsText entry by entry; inserting or
			// dropping one shifts every later code.
			CVarTypeToSimpleTypeArray = new TSimpleType[]{TSimpleType.stEmp, TSimpleType.stNul, TSimpleType.stI32, TSimpleType.stI32, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stStr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stBoo, TSimpleType.stObj, TSimpleType.stErr, TSimpleType.stDec, TSimpleType.stErr, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stStr, TSimpleType.stDtm};
			{
				// The grid is symmetric, since every f[a,b] equals f[b,a], so operand order never
				// changes the result. Row and column 0 are stErr throughout, and index 2 yields
				// stNul with any partner but 0.
				TSimpleType[,] f = new TSimpleType[13,13];
				f[0,0] = TSimpleType.stErr;
				f[0,1] = TSimpleType.stErr;
				f[0,2] = TSimpleType.stErr;
				f[0,3] = TSimpleType.stErr;
				f[0,4] = TSimpleType.stErr;
				f[0,5] = TSimpleType.stErr;
				f[0,6] = TSimpleType.stErr;
				f[0,7] = TSimpleType.stErr;
				f[0,8] = TSimpleType.stErr;
				f[0,9] = TSimpleType.stErr;
				f[0,10] = TSimpleType.stErr;
				f[0,11] = TSimpleType.stErr;
				f[0,12] = TSimpleType.stErr;
				f[1,0] = TSimpleType.stErr;
				// For each column k, row 1 equals the diagonal cell f[k,k], so pairing 1 with k
				// leaves k's type unchanged.
				f[1,1] = TSimpleType.stEmp;
				f[1,2] = TSimpleType.stNul;
				f[1,3] = TSimpleType.stBoo;
				f[1,4] = TSimpleType.stI32;
				f[1,5] = TSimpleType.stU32;
				f[1,6] = TSimpleType.stI64;
				f[1,7] = TSimpleType.stU64;
				f[1,8] = TSimpleType.stDec;
				f[1,9] = TSimpleType.stDtm;
				f[1,10] = TSimpleType.stDbl;
				f[1,11] = TSimpleType.stStr;
				f[1,12] = TSimpleType.stObj;
				f[2,0] = TSimpleType.stErr;
				f[2,1] = TSimpleType.stNul;
				f[2,2] = TSimpleType.stNul;
				f[2,3] = TSimpleType.stNul;
				f[2,4] = TSimpleType.stNul;
				f[2,5] = TSimpleType.stNul;
				f[2,6] = TSimpleType.stNul;
				f[2,7] = TSimpleType.stNul;
				f[2,8] = TSimpleType.stNul;
				f[2,9] = TSimpleType.stNul;
				f[2,10] = TSimpleType.stNul;
				f[2,11] = TSimpleType.stNul;
				f[2,12] = TSimpleType.stNul;
				f[3,0] = TSimpleType.stErr;
				f[3,1] = TSimpleType.stBoo;
				f[3,2] = TSimpleType.stNul;
				f[3,3] = TSimpleType.stBoo;
				f[3,4] = TSimpleType.stI32;
				f[3,5] = TSimpleType.stU32;
				f[3,6] = TSimpleType.stI64;
				f[3,7] = TSimpleType.stU64;
				f[3,8] = TSimpleType.stDec;
				f[3,9] = TSimpleType.stDtm;
				f[3,10] = TSimpleType.stDbl;
				f[3,11] = TSimpleType.stBoo;
				f[3,12] = TSimpleType.stObj;
				// Indices 3 to 7 widen when paired: f[4,5] is stU32, f[4,6] stI64 and f[5,6]
				// stU64. Pairing any of them with 10 gives stDbl, and pairing with 8 gives stDec.
				f[4,0] = TSimpleType.stErr;
				f[4,1] = TSimpleType.stI32;
				f[4,2] = TSimpleType.stNul;
				f[4,3] = TSimpleType.stI32;
				f[4,4] = TSimpleType.stI32;
				f[4,5] = TSimpleType.stU32;
				f[4,6] = TSimpleType.stI64;
				f[4,7] = TSimpleType.stU64;
				f[4,8] = TSimpleType.stDec;
				f[4,9] = TSimpleType.stDtm;
				f[4,10] = TSimpleType.stDbl;
				f[4,11] = TSimpleType.stI32;
				f[4,12] = TSimpleType.stObj;
				f[5,0] = TSimpleType.stErr;
				f[5,1] = TSimpleType.stU32;
				f[5,2] = TSimpleType.stNul;
				f[5,3] = TSimpleType.stU32;
				f[5,4] = TSimpleType.stU32;
				f[5,5] = TSimpleType.stU32;
				f[5,6] = TSimpleType.stU64;
				f[5,7] = TSimpleType.stU64;
				f[5,8] = TSimpleType.stDec;
				f[5,9] = TSimpleType.stDtm;
				f[5,10] = TSimpleType.stDbl;
				f[5,11] = TSimpleType.stU32;
				f[5,12] = TSimpleType.stObj;
				f[6,0] = TSimpleType.stErr;
				f[6,1] = TSimpleType.stI64;
				f[6,2] = TSimpleType.stNul;
				f[6,3] = TSimpleType.stI64;
				f[6,4] = TSimpleType.stI64;
				f[6,5] = TSimpleType.stU64;
				f[6,6] = TSimpleType.stI64;
				f[6,7] = TSimpleType.stU64;
				f[6,8] = TSimpleType.stDec;
				f[6,9] = TSimpleType.stDtm;
				f[6,10] = TSimpleType.stDbl;
				f[6,11] = TSimpleType.stI64;
				f[6,12] = TSimpleType.stObj;
				f[7,0] = TSimpleType.stErr;
				f[7,1] = TSimpleType.stU64;
				f[7,2] = TSimpleType.stNul;
				f[7,3] = TSimpleType.stU64;
				f[7,4] = TSimpleType.stU64;
				f[7,5] = TSimpleType.stU64;
				f[7,6] = TSimpleType.stU64;
				f[7,7] = TSimpleType.stU64;
				f[7,8] = TSimpleType.stDec;
				f[7,9] = TSimpleType.stDtm;
				f[7,10] = TSimpleType.stDbl;
				f[7,11] = TSimpleType.stU64;
				f[7,12] = TSimpleType.stObj;
				f[8,0] = TSimpleType.stErr;
				f[8,1] = TSimpleType.stDec;
				f[8,2] = TSimpleType.stNul;
				f[8,3] = TSimpleType.stDec;
				f[8,4] = TSimpleType.stDec;
				f[8,5] = TSimpleType.stDec;
				f[8,6] = TSimpleType.stDec;
				f[8,7] = TSimpleType.stDec;
				f[8,8] = TSimpleType.stDec;
				f[8,9] = TSimpleType.stDtm;
				f[8,10] = TSimpleType.stDec;
				f[8,11] = TSimpleType.stDec;
				f[8,12] = TSimpleType.stObj;
				// Row 9 is stDtm for every partner except 0, 2 and 12, so it prevails over every
				// other index from 3 to 11.
				f[9,0] = TSimpleType.stErr;
				f[9,1] = TSimpleType.stDtm;
				f[9,2] = TSimpleType.stNul;
				f[9,3] = TSimpleType.stDtm;
				f[9,4] = TSimpleType.stDtm;
				f[9,5] = TSimpleType.stDtm;
				f[9,6] = TSimpleType.stDtm;
				f[9,7] = TSimpleType.stDtm;
				f[9,8] = TSimpleType.stDtm;
				f[9,9] = TSimpleType.stDtm;
				f[9,10] = TSimpleType.stDtm;
				f[9,11] = TSimpleType.stDtm;
				f[9,12] = TSimpleType.stObj;
				f[10,0] = TSimpleType.stErr;
				f[10,1] = TSimpleType.stDbl;
				f[10,2] = TSimpleType.stNul;
				f[10,3] = TSimpleType.stDbl;
				f[10,4] = TSimpleType.stDbl;
				f[10,5] = TSimpleType.stDbl;
				f[10,6] = TSimpleType.stDbl;
				f[10,7] = TSimpleType.stDbl;
				f[10,8] = TSimpleType.stDec;
				f[10,9] = TSimpleType.stDtm;
				f[10,10] = TSimpleType.stDbl;
				f[10,11] = TSimpleType.stDbl;
				f[10,12] = TSimpleType.stObj;
				// With indices 3 to 10, index 11 takes the partner's type, so f[11,4] is stI32; it
				// stays stStr only with 1 or itself.
				f[11,0] = TSimpleType.stErr;
				f[11,1] = TSimpleType.stStr;
				f[11,2] = TSimpleType.stNul;
				f[11,3] = TSimpleType.stBoo;
				f[11,4] = TSimpleType.stI32;
				f[11,5] = TSimpleType.stU32;
				f[11,6] = TSimpleType.stI64;
				f[11,7] = TSimpleType.stU64;
				f[11,8] = TSimpleType.stDec;
				f[11,9] = TSimpleType.stDtm;
				f[11,10] = TSimpleType.stDbl;
				f[11,11] = TSimpleType.stStr;
				f[11,12] = TSimpleType.stObj;
				f[12,0] = TSimpleType.stErr;
				f[12,1] = TSimpleType.stObj;
				f[12,2] = TSimpleType.stNul;
				f[12,3] = TSimpleType.stObj;
				f[12,4] = TSimpleType.stObj;
				f[12,5] = TSimpleType.stObj;
				f[12,6] = TSimpleType.stObj;
				f[12,7] = TSimpleType.stObj;
				f[12,8] = TSimpleType.stObj;
				f[12,9] = TSimpleType.stObj;
				f[12,10] = TSimpleType.stObj;
				f[12,11] = TSimpleType.stObj;
				f[12,12] = TSimpleType.stObj;
				CCoercionMatrix = f;
			}
			CVarTypeToClass = new Type[]{null, typeof(global::System.DBNull), typeof(short), typeof(int), typeof(float), typeof(double), typeof(Elrevia.Delphi.Currency), typeof(Elrevia.Delphi.TDateTime), typeof(string), null, typeof(global::System.Exception), typeof(bool), typeof(object), null, typeof(decimal), null, typeof(sbyte), typeof(byte), typeof(ushort), typeof(uint), typeof(Int64), typeof(global::System.UInt64), typeof(global::System.Char), typeof(global::System.DateTime)};
			CVarTypeAsText = new string[]{"Empty", "Null", "SmallInt", "Integer", "Single", "Double", "Currency", "TDateTime", "String", "", "Error", "Boolean", "Object", "", "Decimal", "", "ShortInt", "Byte", "Word", "LongWord", "Int64", "UInt64", "Char", "DateTime"};
			// Dependency initializers run only after every table is assigned.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysConst).TypeHandle);
			InitializeUnit();
		}
		#endregion
		
		#region Defined methods
		/// <summary>
		/// Like the other queries and factories below, it stores VariantHelper's answer in a local
		/// and returns it unchanged, adding no checks, so empty, null and array handling rests
		/// entirely there.
		/// </summary>
		public static int /* alias:integer */ VarType(/* Variant */ [In]  [Variant]  Object /* of object */  AValue)
		{
			int b = VariantHelper.VarType(AValue);
			return b;
		}
		
		public static bool /* alias:boolean */ VarIsClear(/* Variant */ [In]  [Variant]  Object /* of object */  AValue)
		{
			bool b = VariantHelper.IsClear(AValue);
			return b;
		}
		
		public static bool /* alias:boolean */ VarSameValue(/* Variant */ [In]  [Variant]  Object /* of object */  ALeft, /* Variant */ [In]  [Variant]  Object /* of object */  ARight)
		{
			bool b = VariantHelper.SameValue(ALeft, ARight);
			return b;
		}
		
		public static bool /* alias:boolean */ VarIsArray(/* Variant */ [In]  [Variant]  Object /* of object */  AValue)
		{
			bool b = VariantHelper.IsArray(AValue);
			return b;
		}
		
		[return: Variant]
		public static Object /* of object */  Unassigned()
		{
			Object /* of object */ b = VariantHelper.Unassigned();
			return b;
		}
		
		[return: Variant]
		public static Object /* of object */  Null()
		{
			Object /* of object */ b = VariantHelper.Null();
			return b;
		}
		
		/// <summary>
		/// Empty; an outside call triggers the static constructor, which calls this first, so the
		/// body runs twice.
		/// </summary>
		public static  void  InitializeUnit()
		{
		}
		#endregion
		
		#region Nested type: TypeReferences
		/// <summary>
		/// Declares one private field per variant-related type, each named after its type; nothing
		/// in the class reads or writes them.
		/// </summary>
		private  class TypeReferences 
		{
			private TVariantRelationship TVariantRelationship;
			private EVariantError EVariantError;
			private EVariantInvalidOpError EVariantInvalidOpError;
			private EVariantInvalidNullOpError EVariantInvalidNullOpError;
			private EVariantInvalidInvokeError EVariantInvalidInvokeError;
			private EVariantInvalidArgError EVariantInvalidArgError;
			private EVariantInvalidVarTypeError EVariantInvalidVarTypeError;
			private EVariantTypeCastError EVariantTypeCastError;
			private EVariantTypeNullCastError EVariantTypeNullCastError;
			private EVariantTypeCastOverflowError EVariantTypeCastOverflowError;
			private EVariantIsEmptyError EVariantIsEmptyError;
			private EVariantArrayError EVariantArrayError;
			private EVariantNotAnArrayError EVariantNotAnArrayError;
			private EVariantIsAnArrayError EVariantIsAnArrayError;
			private EVariantArrayCreateError EVariantArrayCreateError;
			private EVariantArrayInvalidDim EVariantArrayInvalidDim;
			private EVariantTooManyCustomTypes EVariantTooManyCustomTypes;
			private TNullCompareRule TNullCompareRule;
			private TBooleanToStringRule TBooleanToStringRule;
			private TSimpleType TSimpleType;
			private VariantHelper VariantHelper;
		}
		#endregion
		
	}
}
