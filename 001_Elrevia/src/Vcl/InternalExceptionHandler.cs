using System;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Internal exception handler method pointer</summary>
	internal delegate void InternalExceptionHandler(Exception E);
}
