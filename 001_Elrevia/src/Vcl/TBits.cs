using System;
using System.Collections;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A growable array of bits, all false when added. Setting a bit past the end grows the array
	/// to hold it; reading past the end, or any negative index or size, raises EBitsError.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TBits
	{
		internal BitArray FBits = new BitArray(0);

		private static void Error()
		{
			throw new EBitsError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SBitsIndexError));
		}

		/// <summary>
		/// The index of the first false bit, or Size when every bit is set.
		/// </summary>
		public int OpenBit()
		{
			int Result = 0;
			while (Result < FBits.Length && FBits[Result])
				Result++;
			return Result;
		}

		public int Size
		{
			get { return FBits.Length; }
			set
			{
				if (value < 0)
					Error();
				FBits.Length = value;
			}
		}

		public bool this[int Index]
		{
			get
			{
				if (Index < 0 || Index >= FBits.Length)
					Error();
				return FBits[Index];
			}
			set
			{
				if (Index < 0)
					Error();
				if (Index >= FBits.Length)
					FBits.Length = Index + 1;
				FBits[Index] = value;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	[TUnitName("Elrevia.Vcl.Classes")]
	public class EBitsError : Exception
	{
		public EBitsError(string message) : base(message)
		{
		}
	}
}
