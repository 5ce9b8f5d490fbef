/*
 * Reloads a component's stored form data from resources embedded in the executing assembly. It
 * walks the component's class chain from just below a given root ancestor down to its own class,
 * and applies each level's resource in that order. ReinitializeForms does this for every form on
 * the screen, keeping each form's position, and keeping its size only when the form is sizeable.
 * ReloadInfo carries the instance and the stopping class through the recursion.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace LangUtil.Units
{
	public sealed class LangUtil
	{
		internal struct ReloadInfo
		{
			public ClassReference RootAncestor;
			public Component Instance;
		}

		/// <summary>
		/// Forces the static constructors of the listed units to run before this class's own
		/// Initialize is called.
		/// </summary>
		static LangUtil() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle); Initialize(); }

		internal static bool InternalReloadComponentRes(string ResName, ref Component Instance)
		{
			bool result;
			// All lookups go through one resource set named "_VCLForms" in the executing assembly.
			global::System.Resources.ResourceManager resources = new global::System.Resources.ResourceManager("_VCLForms", Assembly.GetExecutingAssembly());
			string name;
			// A null or empty name becomes the empty key; any other name is looked up upper-cased,
			// so a class named TMyForm is read from the key "TMYFORM".
			if (!string.IsNullOrEmpty(ResName))
			{
				name = ResName.ToUpper();
			}
			else
			{
				name = "";
			}
			// ResourceManager.GetObject returns null for a missing key; in that case zero bytes
			// are written and the reader gets an empty stream.
			byte[] data = (byte[])resources.GetObject(name);
			TMemoryStream stream = new TMemoryStream();
			stream.Write(data, data != null ? data.Length : 0);
			// Rewinds after writing so the reader starts at the first byte.
			stream.Seek(0L, TSeekOrigin.soBeginning);
			try
			{
				TAsInheritedReader reader = new TAsInheritedReader(stream, 4096);
				try
				{
					// The reader may hand back a different object, so the caller's reference is
					// replaced through ref.
					Instance = reader.ReadRootComponent(Instance);
				}
				finally
				{
					reader.Free();
				}
			}
			finally
			{
				stream.Free();
			}
			// Returns true whenever no exception was thrown.
			result = true;
			return result;
		}

		internal static bool InternalReloadInheritedComponent(ref ReloadInfo b, ClassReference ClassType)
		{
			bool result;
			result = false;
			// Recursion stops at Component or at RootAncestor, and neither is reloaded. For
			// TDerived : TMyForm : TForm with root TForm, the recursion bottoms out at TForm, then
			// loads TMYFORM, then TDERIVED, so ancestors load before descendants.
			if (!object.Equals(ClassType, Elrevia.Delphi.Units.System.ClassTypeInfo(typeof(Component).TypeHandle)) && !object.Equals(ClassType, b.RootAncestor))
			{
				result = InternalReloadInheritedComponent(ref b, TObjectHelper.ClassParent(ClassType));
				// The non-short-circuit | makes the load run even when an ancestor already
				// returned true.
				result = InternalReloadComponentRes(TObjectHelper.ClassName(ClassType), ref b.Instance) | result;
			}
			return result;
		}

		public static bool ReloadInheritedComponent(Component Instance, ClassReference RootAncestor)
		{
			bool result;
			var b = new ReloadInfo();
			b.RootAncestor = RootAncestor;
			b.Instance = Instance;
			result = InternalReloadInheritedComponent(ref b, TObjectHelper.ClassType(b.Instance));
			return result;
		}

		public static void ReinitializeForms()
		{
			TForm Form;
			int Left;
			int Top;
			int Width;
			int Height;
			int count = Elrevia.Vcl.Units.Forms.Screen.FormCount;
			for (int i = 0; i < count; i++)
			{
				Form = Elrevia.Vcl.Units.Forms.Screen.get_Forms(i);
				Left = Form.Left;
				Top = Form.Top;
				Width = Form.Width;
				Height = Form.Height;
				// Passing TForm as the root means the TForm level itself is never reloaded.
				ReloadInheritedComponent(Form, Elrevia.Delphi.Units.System.ClassTypeInfo(typeof(TForm).TypeHandle));
				Form.Left = Left;
				Form.Top = Top;
				// Non-sizeable forms keep whatever width and height the reload gave them.
				if (Form.BorderStyle == TFormBorderStyle.bsSizeable)
				{
					Form.Width = Width;
					Form.Height = Height;
				}
			}
		}

		public static void Initialize()
		{
		}
	}
}
