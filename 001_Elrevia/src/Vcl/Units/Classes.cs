using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The Classes unit: identifier maps for integer constants, the hooks by which the application
	/// takes over exception handling and main-thread wake-ups.
	/// </summary>
	public sealed partial class Classes
	{
		internal static InternalSenderHandler ApplicationHandleException;
		internal static InternalExceptionHandler ApplicationShowException;
		public static TNotifyEvent WakeMainThread;

		/// <summary>
		/// The integer types whose values have identifiers, in the order registered.
		/// </summary>
		internal static TThreadList IntConstList = new TThreadList();

		static Classes()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
		}

		/// <summary>
		/// Two delegates are equal when they call the same method on the same object, whatever their
		/// delegate types.
		/// </summary>
		public static bool DelegatesEqual(Delegate A, Delegate B)
		{
			if (A == null || B == null)
				return A == B;
			return A.Target == B.Target && A.Method == B.Method;
		}

		/// <summary>
		/// Runs the work other threads queued for the main thread and tells whether there was any.
		/// Nothing in the program queues such work, so there never is.
		/// </summary>
		public static bool CheckSynchronize(int Timeout)
		{
			return false;
		}

		/// <summary>
		/// Identifiers match without regard to case.
		/// </summary>
		public static bool IdentToInt(string Ident, ref int Int, TIdentMapEntry[] Map)
		{
			for (int I = 0; I < Map.Length; I++)
				if (SysUtils.SameText(Map[I].Name, Ident, TLocaleOptions.loInvariantLocale))
				{
					Int = Map[I].Value;
					return true;
				}
			return false;
		}

		public static bool IntToIdent(int Int, ref string Ident, TIdentMapEntry[] Map)
		{
			for (int I = 0; I < Map.Length; I++)
				if (Map[I].Value == Int)
				{
					Ident = Map[I].Name;
					return true;
				}
			return false;
		}

		public static void RegisterIntegerConsts(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
		{
			IntConstList.Add(new TIntIdentMapping(AIntegerType, AIdentToInt, AIntToIdent));
		}
	}
}
