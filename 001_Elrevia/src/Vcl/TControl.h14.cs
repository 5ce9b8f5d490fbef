using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  public partial class TControl
  {
    /// <summary>Marks the control as a part of its owner, stored with it (a labelled edit's label).</summary>
    public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
  }
}
