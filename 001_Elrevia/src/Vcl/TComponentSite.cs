using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The site TComponentHelper attaches to a component: it holds the component's owner, name,
    /// owned children, state and style, which a plain Component has no place for.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TComponentSite : ISite
    {
        internal Component FComponent;
        internal IContainer FContainer;
        internal Component FOwner;
        internal string FName;
        internal TList FComponents;
        internal TList FFreeNotifies;
        internal TComponentState FComponentState;
        internal TComponentStyle FComponentStyle;
        internal int FDesignInfo;
        internal object FTag;

        public TComponentSite(Component AComponent, IContainer AContainer)
        {
            FComponent = AComponent;
            FContainer = AContainer;
            FName = "";
        }

        public IComponent Component { get { return FComponent; } }
        public IContainer Container { get { return FContainer; } }
        public bool DesignMode { get { return (FComponentState & TComponentState.csDesigning) != 0; } }
        public string Name { get { return FName; } set { FName = value; } }
        public object GetService(Type serviceType) { return null; }
    }

    /// <summary>
    /// Walks the components a component owns, in their list order.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TComponentEnumerator
    {
        internal int FIndex;
        internal Component FComponent;

        public TComponentEnumerator(Component AComponent)
        {
            FIndex = -1;
            FComponent = AComponent;
        }

        public Component GetCurrent() { return TComponentHelper.get_Components(FComponent, FIndex); }

        public bool MoveNext()
        {
            bool Result = FIndex < TComponentHelper.get_ComponentCount(FComponent) - 1;
            if (Result)
                FIndex++;
            return Result;
        }

        public Component Current { get { return GetCurrent(); } }
    }
}
