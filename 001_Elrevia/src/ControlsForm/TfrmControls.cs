/*
 * Defines a form holding a list box, combo box, two labels, two group boxes, a tree view, a button
 * and two check boxes as public fields, and closes itself when Button1Click runs. The nested
 * class-reference type creates instances through either constructor, so callers holding only the
 * reference can build the form. Static constructors force unit initialization before the form type
 * is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ControlsForm.Units;


namespace ControlsForm
{
	[TUnitName("ControlsForm")]
	public class TfrmControls : TForm
	{
		public TListBox ListBox1;
		public TComboBox ComboBox1;
		public TLabel Label1;
		public TLabel Label2;
		public TGroupBox GroupBox1;
		public TGroupBox GroupBox2;
		public TTreeView TreeView1;
		public TButton Button1;
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox2;
		public void Button1Click(object Sender)
		{
			// Sender is ignored; the handler does nothing but close this form.
			this.Close();
		}

		/// <summary>
		/// For internal use only, not intended to be used directly by applications.
		/// </summary>
		static TfrmControls()
		{
			// Forcing the unit's class constructor here guarantees its initialization has run
			// before any TfrmControls member is used.
			RuntimeHelpers.RunClassConstructor(typeof(ControlsForm.Units.ControlsForm).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class TfrmControlsClass: TForm.TFormClass
		{
			public static new TfrmControlsClass Instance;
			public TfrmControlsClass() : 
				base()
			{
				// These two assignments link the reference to the concrete form type and to the
				// TForm reference as its parent.
				FInstanceTypeHandle = typeof(TfrmControls).TypeHandle;
				FClassParent = TForm.TFormClass.Instance;
			}

			public override object Create(Component AOwner)
			{
				object result;
				result = new TfrmControls(AOwner);
				return result;
			}

			public override object CreateNew(Component AOwner, int Dummy, TCustomForm.TCreateMode ACreateMode)
			{
				object result;
				result = new TfrmControls(AOwner, (int)Dummy, (TCustomForm.TCreateMode)ACreateMode);
				return result;
			}

			/// <summary>
			/// For internal use only, not intended to be used directly by applications.
			/// </summary>
			static TfrmControlsClass()
			{
				// Instance is assigned before TfrmControls' static constructor is forced, so the
				// singleton exists once that constructor's chain runs.
				Instance = new TfrmControlsClass();
				RuntimeHelpers.RunClassConstructor(typeof(TfrmControls).TypeHandle);
			}
		}

		public TfrmControls(Component AOwner) : 
			base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TfrmControls(Component AOwner, [DefaultParameterValue(0)]int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.fmNormal)]TCustomForm.TCreateMode ACreateMode) : 
			base(AOwner, (int)Dummy, (TCustomForm.TCreateMode)ACreateMode)
		{
		}
	}
}
