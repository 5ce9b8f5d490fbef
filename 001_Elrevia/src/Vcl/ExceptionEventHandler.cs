using System;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Exception handler method pointer
	/// </summary>
	public delegate void ExceptionEventHandler(Exception E);
}
