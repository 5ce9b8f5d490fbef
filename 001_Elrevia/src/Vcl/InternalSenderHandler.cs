using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl
{
	/// <summary>Internal event hook delegate</summary>
	internal delegate void InternalSenderHandler(Object Sender);
}
