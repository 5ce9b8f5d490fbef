using System;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Internal event hook delegate</summary>
	internal delegate void InternalSenderHandler(Object Sender);
}
