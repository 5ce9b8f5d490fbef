using System;
using System.ComponentModel;
using System.Resources;
using Elrevia.Delphi;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The Classes unit: identifier maps for integer constants, the hooks by which the application
	/// takes over exception handling and main-thread wake-ups.
	/// </summary>
	public sealed class Classes
	{
		internal static InternalSenderHandler ApplicationHandleException;
		internal static InternalExceptionHandler ApplicationShowException;
		public static TNotifyEvent WakeMainThread;

		/// <summary>
		/// The integer types whose values have identifiers, in the order registered.
		/// </summary>
		internal static TThreadList IntConstList = new TThreadList();

		internal static TRegGroups RegGroups = new TRegGroups();

		/// <summary>
		/// TFileStream mode that creates the file (or empties an existing one) for reading and
		/// writing.
		/// </summary>
		public const ushort fmCreate = 0xFFFF;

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

		/// <summary>
		/// The group whose base classes fit AClass most closely, or null when none does.
		/// </summary>
		internal static TGroupList FindGroup(ClassReference AClass)
		{
			TGroupList Result = null;
			for (int I = 0; I < RegGroups.FGroups.Count; I++)
				Result = TGroupList.BestGroup(TGroupList.TGroupListClass.Instance, Result, RegGroups.FGroups[I] as TGroupList, AClass);
			return Result;
		}

		/// <summary>
		/// Registering a class again is harmless; another class of the same name is an error.
		/// </summary>
		public static void RegisterClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			RegGroups.Lock();
			try
			{
				TGroupList LGroup = FindGroup(AClass);
				if (LGroup == null)
					throw new EFilerError(SysUtils.Format(DelphiSystem.LoadResString(typeof(RTLConsts), RTLConsts.SUnknownGroup), new object[] { TObjectHelper.ClassName(AClass) }));
				if (!object.Equals(LGroup.GetClass(TObjectHelper.ClassName(AClass)), AClass))
					LGroup.RegisterClass(AClass);
			}
			finally
			{
				RegGroups.Unlock();
			}
		}

		public static void UnRegisterClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			RegGroups.Lock();
			try
			{
				for (int I = 0; I < RegGroups.FGroups.Count; I++)
					(RegGroups.FGroups[I] as TGroupList).UnregisterClass(AClass);
			}
			finally
			{
				RegGroups.Unlock();
			}
		}

		/// <summary>
		/// Only the active groups are searched; null when none knows the name.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference GetClass(string AClassName)
		{
			RegGroups.Lock();
			try
			{
				for (int I = 0; I < RegGroups.FGroups.Count; I++)
				{
					TGroupList LGroup = RegGroups.FGroups[I] as TGroupList;
					ClassReference Result = LGroup.Active ? LGroup.GetClass(AClassName) : null;
					if (Result != null)
						return Result;
				}
			}
			finally
			{
				RegGroups.Unlock();
			}
			return null;
		}

		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference FindClass(string ClassName)
		{
			ClassReference Result = GetClass(ClassName);
			if (Result == null)
				throw EClassNotFound.Create(ClassName);
			return Result;
		}

		/// <summary>
		/// AClass and its descendants join the group AClassGroup belongs to.
		/// </summary>
		public static void GroupDescendentsWith([TAliasType(typeof(ClassReference))] ClassReference AClass, [TAliasType(typeof(ClassReference))] ClassReference AClassGroup)
		{
			RegGroups.Lock();
			try
			{
				TGroupList LGroup = FindGroup(AClassGroup);
				if (LGroup == null)
					throw new EFilerError(SysUtils.Format(DelphiSystem.LoadResString(typeof(RTLConsts), RTLConsts.SUnknownGroup), new object[] { TObjectHelper.ClassName(AClassGroup) }));
				LGroup.AddClass(AClass);
			}
			finally
			{
				RegGroups.Unlock();
			}
		}

		internal static System.Collections.Generic.List<TFindGlobalComponent> FindGlobalComponentProcs = new System.Collections.Generic.List<TFindGlobalComponent>();

		public static void RegisterFindGlobalComponentProc(TFindGlobalComponent AFindGlobalComponent)
		{
			if (!FindGlobalComponentProcs.Contains(AFindGlobalComponent))
				FindGlobalComponentProcs.Add(AFindGlobalComponent);
		}

		/// <summary>
		/// A root component (a form, a data module) by name, as the registered finders know it.
		/// </summary>
		internal static Component FindGlobalComponent(string Name)
		{
			foreach (TFindGlobalComponent LFind in FindGlobalComponentProcs)
			{
				Component Result = LFind(Name);
				if (Result != null)
					return Result;
			}
			return null;
		}

		/// <summary>
		/// Reads the layouts stored for Instance's class and its ancestors below RootAncestor,
		/// ancestors first; true when at least one was found.
		/// </summary>
		public static bool InitInheritedComponent(Component Instance, [TAliasType(typeof(ClassReference))] ClassReference RootAncestor)
		{
			return InitComponent(Instance, RootAncestor, TObjectHelper.ClassType(Instance));
		}

		internal static bool InitComponent(Component Instance, ClassReference RootAncestor, ClassReference ClassType)
		{
			bool Result = false;
			if (ClassType != null && !object.Equals(ClassType, DelphiSystem.ClassTypeInfo(typeof(Component).TypeHandle)) && !object.Equals(ClassType, RootAncestor))
			{
				Result = InitComponent(Instance, RootAncestor, TObjectHelper.ClassParent(ClassType));
				Result = ReadComponentRes(ClassType, Instance) | Result;
			}
			return Result;
		}

		/// <summary>
		/// A layout is a component stream kept in the "_VCLForms" resources of the class's
		/// assembly under the class name in upper case.
		/// </summary>
		internal static bool ReadComponentRes(ClassReference ClassType, Component Instance)
		{
			byte[] LData;
			try
			{
				LData = new System.Resources.ResourceManager("_VCLForms", TObjectHelper.ClassInfo(ClassType).Assembly).GetObject(TObjectHelper.ClassName(ClassType).ToUpper()) as byte[];
			}
			catch (MissingManifestResourceException)
			{
				LData = null;
			}
			if (LData == null)
				return false;
			TMemoryStream LStream = new TMemoryStream();
			try
			{
				LStream.Write(LData, LData.Length);
				LStream.Seek(0L, TSeekOrigin.soBeginning);
				LStream.ReadComponent(Instance);
			}
			finally
			{
				LStream.Free();
			}
			return true;
		}
	}
}
