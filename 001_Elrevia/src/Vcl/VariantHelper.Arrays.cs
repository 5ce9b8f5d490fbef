/*
 * Creates variant arrays as .NET arrays with a lower bound for each dimension, and reads or writes
 * their elements by a list of indices. ArrayCreate decodes flat low/high bound pairs. The item
 * accessors take any object and report a non-array through VarNotAnArrayError.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class VariantHelper : TClassHelperBase
	{
		// Index 1 when both sides are of the same empty/null kind.
		private static class RelationshipLookup
		{
			internal static readonly TVariantRelationship[] CBooleanToRelationship = { TVariantRelationship.vrNotEqual, TVariantRelationship.vrEqual };
		}

		private static bool IsFinite(double AValue)
		{
			return !double.IsInfinity(AValue) && !double.IsNaN(AValue);
		}

		// ABounds holds a low and a high bound for each dimension.
		[TMethod(38u)]
		[return: Variant]
		public static object ArrayCreate([In] int[] ABounds, Type ASystemType)
		{
			int count = (ABounds != null) ? ABounds.Length : 0;
			if (count == 0 || (count & 1) != 0)
			{
				VarArrayCreateIllegalBoundsError();
			}
			int[] lengths = new int[count / 2], lowBounds = new int[count / 2];
			for (int i = 0; i < count / 2; i++)
			{
				lowBounds[i] = ABounds[2 * i];
				// Length is high minus low plus one. Bounds {1, 3, 0, 9} give lower bounds 1 and 0
				// and lengths 3 and 10. A pair such as {5, 4} gives length 0, an empty dimension.
				lengths[i] = ABounds[2 * i + 1] - ABounds[2 * i] + 1;
				if (lengths[i] < 0)
				{
					VarArrayCreateIllegalBoundsError();
				}
			}
			return Array.CreateInstance(ASystemType, lengths, lowBounds);
		}

		[TMethod(38u)]
		[return: Variant]
		public static object get_Items([In] [Variant] object Self, [In] params int[] AIndices)
		{
			if (!(Self is Array))
			{
				VarNotAnArrayError();
			}
			// Each index is absolute against its dimension's lower bound, with one index per rank.
			return ((Array)Self).GetValue(AIndices);
		}

		[TMethod(38u)]
		public static void set_Items([In] [Variant] object Self, [In] int[] AIndices, [In] [Variant] object AValue)
		{
			if (!(Self is Array))
			{
				VarNotAnArrayError();
			}
			((Array)Self).SetValue(AValue, AIndices);
		}
	}
}
