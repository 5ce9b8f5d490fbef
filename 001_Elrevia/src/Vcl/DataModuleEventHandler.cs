using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>Callback to receive notifications on data module instances</summary>
	public delegate void DataModuleEventHandler(TDataModule DataModule);
}
