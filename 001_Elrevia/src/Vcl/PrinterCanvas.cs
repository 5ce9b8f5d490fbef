/*
 * Provides a canvas that draws on a printer's device context, plus a factory that builds one for a
 * given printer. Creating the handle sets the printer state, rescales the font and then adopts the
 * printer's DC, while every change first calls the printer's printing check. The static
 * constructors force the Printers unit's and this class's type initializers to run first.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	internal class PrinterCanvas : TCanvas
	{
		public TPrinter Printer;

		public PrinterCanvas(TPrinter APrinter)
		{
			Printer = APrinter;
		}

		static PrinterCanvas()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Printers).TypeHandle);
		}
		
		protected internal override void CreateHandle()
		{
			Printer.SetState(TPrinterState.psHandleIC);
			UpdateFont();
			Handle = Printer.DC;
		}
		
		protected internal override void Changing()
		{
			Printer.CheckPrinting(true);
			base.Changing();
			UpdateFont();
		}
		
		public void UpdateFont()
		{
			// The font is rescaled only when the printer's device-caps value for index 90 differs
			// from the font's current PixelsPerInch.
			if (Elrevia.Vcl.Units.Windows.GetDeviceCaps(Printer.DC, 90) != Font.PixelsPerInch)
			{
				// Size is read before PixelsPerInch changes and written back afterwards, so the
				// font keeps its point size under the printer's resolution.
				int fontSize = Font.get_Size();
				Font.PixelsPerInch = Elrevia.Vcl.Units.Windows.GetDeviceCaps(Printer.DC, 90);
				Font.set_Size(fontSize);
			}
		}
		
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public class PrinterCanvasFactory : TCanvas.TCanvasClass
		{
			public static new Elrevia.Vcl.PrinterCanvas.PrinterCanvasFactory Instance;
			
			static PrinterCanvasFactory()
			{
				Instance = new Elrevia.Vcl.PrinterCanvas.PrinterCanvasFactory();
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.PrinterCanvas).TypeHandle);
			}
			
			public PrinterCanvasFactory() : base()
			{
				// The factory reports PrinterCanvas as the type it builds and the TCanvas factory
				// as its parent.
				FInstanceTypeHandle = typeof(Elrevia.Vcl.PrinterCanvas).TypeHandle;
				FClassParent = Elrevia.Vcl.TCanvas.TCanvasClass.Instance;
			}
			
			/// <summary>
			/// Each call returns a new canvas bound to the given printer, typed as object.
			/// </summary>
			public virtual object CreateInstance(TPrinter APrinter)
			{
				object __result;
				__result = new Elrevia.Vcl.PrinterCanvas(APrinter);
				return __result;
			}
		}
	}
}
