using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  using TClass = Elrevia.Delphi.ClassReference;

  /// <summary>
  /// The class registration groups of the Classes unit. It starts with one active group for
  /// TPersistent, which here is any object; Lock and Unlock guard the groups across threads.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  internal class TRegGroups {
    internal TList FGroups;
    internal TClass FActiveClass;

    public TRegGroups() {
      TGroupList Group;
      FActiveClass = Elrevia.Delphi.Units.System.ClassTypeInfo(typeof(object).TypeHandle);
      Group = new TGroupList(FActiveClass);
      Group.Active = true;
      FGroups = new TList();
      FGroups.Add(Group);
    }
    public void Lock() {
      System.Threading.Monitor.Enter(this);
    }
    public void Unlock() {
      System.Threading.Monitor.Exit(this);
    }

    public TClass ActiveClass { get { return FActiveClass; } }
  }
}
