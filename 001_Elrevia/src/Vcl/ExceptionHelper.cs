using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The Pascal Exception constructors with a formatted message or a help context. Self is the
	/// metaclass of the exception to build, so the result is of that class; it is returned, not
	/// thrown. The help context goes into Data["HelpContext"].
	/// </summary>
	[TUnitName("Elrevia.Vcl.SysUtils")]
	public class ExceptionHelper
	{
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
		{
			return (Exception)Activator.CreateInstance(Self.InstanceType(), Elrevia.Vcl.Units.SysUtils.Format(Msg, Args));
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateHelp(ClassReference Self, [In] string Msg, int AHelpContext)
		{
			Exception Result = (Exception)Activator.CreateInstance(Self.InstanceType(), Msg);
			Result.Data["HelpContext"] = AHelpContext;
			return Result;
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmtHelp(ClassReference Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			Exception Result = CreateFmt(Self, Msg, Args);
			Result.Data["HelpContext"] = AHelpContext;
			return Result;
		}
	}
}
