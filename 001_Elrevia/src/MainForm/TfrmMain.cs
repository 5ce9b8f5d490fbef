/*
 * Main window of the sample application. Its menu and button handlers close the form, load a
 * picture chosen in a file dialog into Image1, switch the UI language, and show two forms held by
 * other units. The public fields are the form's controls and menu items, and they start as null.
 * The nested TfrmMainClass is the form's single shared class object: it records the type and
 * parent class and builds new TfrmMain objects through either constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Threading;

namespace MainForm
{
	[Elrevia.Delphi.TUnitName("MainForm")]
	public class TfrmMain : TForm
	{
		public TMainMenu MainMenu = null;
		public TMenuItem Samples1 = null;
		public TMenuItem Options1 = null;
		public TMenuItem CangeLanguage1 = null;
		public TMenuItem Exit1 = null;
		public TPanel Panel1 = null;
		public TPanel Panel2 = null;
		public TSplitter Splitter1 = null;
		public TImage Image1 = null;
		public TBitBtn BitBtn1 = null;
		public TOpenDialog OpenDialog = null;
		public TLabel Label1 = null;
		public TMenuItem AlignmentForm1 = null;
		public TMenuItem N1 = null;
		public TMenuItem CommonControlsFrom1 = null;

		public void Exit1Click(object Sender)
		{
			Close();
		}

		public void BitBtn1Click(object Sender)
		{
			// The picture is replaced only when Execute returns true; otherwise Image1 keeps what
			// it already showed.
			if (OpenDialog.Execute())
			{
				Image1.Picture.LoadFromFile(OpenDialog.FileName);
			}
		}

		public void CangeLanguage1Click(object Sender)
		{
			if (LangDlg.Units.LangDlg.LangSelectionDlg.Execute())
			{
				// The thread's UI culture is set before ReinitializeForms runs, so that call
				// already sees the newly chosen culture.
				Thread.CurrentThread.CurrentUICulture = LangDlg.Units.LangDlg.LangSelectionDlg.Culture;
				LangUtil.Units.LangUtil.ReinitializeForms();
			}
		}

		public void AlignmentForm1Click(object Sender)
		{
			AlignForm.Units.AlignForm.frmAlign.Show();
		}

		public void CommonControlsFrom1Click(object Sender)
		{
			ControlsForm.Units.ControlsForm.frmControls.Show();
		}

		static TfrmMain()
		{
			// Forces the class constructor of MainForm.Units.MainForm to run before any TfrmMain
			// member is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainForm.Units.MainForm).TypeHandle);
		}

		public TfrmMain(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TfrmMain(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode b) : base(AOwner, Dummy, b)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TfrmMainClass : TForm.TFormClass
		{
			public static new TfrmMain.TfrmMainClass Instance;
			public TfrmMainClass()
			{
				FInstanceTypeHandle = typeof(MainForm.TfrmMain).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.TFormClass.Instance;
			}

			static TfrmMainClass()
			{
				// Instance is assigned before TfrmMain's own static constructor is forced, so it
				// is already set when that runs.
				Instance = new MainForm.TfrmMain.TfrmMainClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainForm.TfrmMain).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				object instance = new TfrmMain(AOwner);
				return instance;
			}

			public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] Elrevia.Vcl.TCustomForm.TCreateMode b)
			{
				object instance = new TfrmMain(AOwner, Dummy, b);
				return instance;
			}
		}
	}
}
