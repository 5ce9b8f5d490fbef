using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace LangDlg
{
	/// <summary>
	/// Lets the user choose the language of the forms: the program's own language, and each
	/// language whose satellite file stands beside the program.
	/// </summary>
	[Elrevia.Delphi.TUnitName("LangDlg")]
	public class TLangSelectionDlg : TForm
	{
		public TLabel Label1 = null;
		public TListBox ListBox1 = null;
		public TButton OKBtn = null;
		public TButton CancelBtn = null;
		internal CultureInfo[] FCultures;

		/// <summary>The language chosen the last time the dialog was confirmed.</summary>
		public CultureInfo Culture;

		/// <summary>
		/// Lists the languages with the current one selected and shows the dialog modally; true when
		/// it is closed with OK and a language is selected.
		/// </summary>
		public bool Execute()
		{
			var cultures = new global::System.Collections.Generic.List<CultureInfo>();
			cultures.Add(CultureInfo.GetCultureInfo("en"));
			foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
				if (ci.Name != "" && ci.Name != "en" && File.Exists(LangDlg.Units.LangDlg.GetSatelliteAssemblyName(ci)))
					cultures.Add(ci);
			FCultures = cultures.ToArray();
			ListBox1.Items.Clear();
			foreach (CultureInfo ci in FCultures)
				ListBox1.Items.Add(ci.EnglishName);
			ListBox1.ItemIndex = Math.Max(0, cultures.FindIndex(ci => ci.Name == global::System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));
			if (ShowModal() != 1 || ListBox1.ItemIndex < 0) // mrOk
				return false;
			Culture = FCultures[ListBox1.ItemIndex];
			return true;
		}

		static TLangSelectionDlg()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LangDlg.Units.LangDlg).TypeHandle);
		}

		public TLangSelectionDlg(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TLangSelectionDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode b) : base(AOwner, Dummy, b)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TLangSelectionDlgClass : TForm.TFormClass
		{
			public static new TLangSelectionDlg.TLangSelectionDlgClass Instance;
			public TLangSelectionDlgClass()
			{
				FInstanceTypeHandle = typeof(LangDlg.TLangSelectionDlg).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.TFormClass.Instance;
			}

			static TLangSelectionDlgClass()
			{
				Instance = new LangDlg.TLangSelectionDlg.TLangSelectionDlgClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LangDlg.TLangSelectionDlg).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				return new TLangSelectionDlg(AOwner);
			}

			public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] Elrevia.Vcl.TCustomForm.TCreateMode b)
			{
				return new TLangSelectionDlg(AOwner, Dummy, b);
			}
		}
	}
}
