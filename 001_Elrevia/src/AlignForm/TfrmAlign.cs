using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AlignForm
{
	/// <summary>
	/// Shows one control for each alignment: panels at the top and the bottom, a list at the left,
	/// a tree at the right and a group box filling the client area that is left.
	/// </summary>
	[Elrevia.Delphi.TUnitName("AlignForm")]
	public class TfrmAlign : TForm
	{
		public TPanel Panel1 = null;
		public TPanel Panel2 = null;
		public TListBox ListBox1 = null;
		public TTreeView TreeView1 = null;
		public TGroupBox GroupBox1 = null;

		static TfrmAlign()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlignForm.Units.AlignForm).TypeHandle);
		}

		public TfrmAlign(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TfrmAlign(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode b) : base(AOwner, Dummy, b)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TfrmAlignClass : TForm.TFormClass
		{
			public static new TfrmAlign.TfrmAlignClass Instance;
			public TfrmAlignClass()
			{
				FInstanceTypeHandle = typeof(AlignForm.TfrmAlign).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.TFormClass.Instance;
			}

			static TfrmAlignClass()
			{
				Instance = new AlignForm.TfrmAlign.TfrmAlignClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlignForm.TfrmAlign).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				return new TfrmAlign(AOwner);
			}

			public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] Elrevia.Vcl.TCustomForm.TCreateMode b)
			{
				return new TfrmAlign(AOwner, Dummy, b);
			}
		}
	}
}
