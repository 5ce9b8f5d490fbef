// Managed classes of the designer that the native editor keeps through gcroot handles.

internal class CDelegates
{
}

// Loads a compiled form type into a design surface: the root component of that type is created
// through the designer host, its child controls are sited in the host's container, and each created
// component is recorded by name in the caller's table.
internal class LingoLoader : System.ComponentModel.Design.Serialization.DesignerLoader, System.IDisposable
{
    private System.Type FType;
    private System.Collections.Hashtable FCreatedComponents;

    public LingoLoader(System.Type type, System.Collections.Hashtable createdComponents)
    {
        FType = type;
        FCreatedComponents = createdComponents;
    }

    public override void BeginLoad(System.ComponentModel.Design.Serialization.IDesignerLoaderHost host)
    {
        if (host.GetService(typeof(System.ComponentModel.Design.IMenuCommandService)) == null)
        {
            host.AddService(typeof(System.ComponentModel.Design.IMenuCommandService), new System.ComponentModel.Design.MenuCommandService(host));
        }

        try
        {
            System.ComponentModel.IComponent root = host.CreateComponent(FType, FType.Name);
            Record(root);
            if (root is System.Windows.Forms.Control)
            {
                SiteChildren(host, (System.Windows.Forms.Control)root);
            }
        }
        catch (System.Exception e)
        {
            host.EndLoad(FType.FullName, false, new object[] { e });
            return;
        }

        host.EndLoad(FType.FullName, true, null);
    }

    private void SiteChildren(System.ComponentModel.Design.IDesignerHost host, System.Windows.Forms.Control parent)
    {
        foreach (System.Windows.Forms.Control child in parent.Controls)
        {
            if (child is System.Windows.Forms.ToolStrip)
            {
                continue;
            }

            if (child.Site == null)
            {
                string name = child.Name;
                host.Container.Add(child, string.IsNullOrEmpty(name) || host.Container.Components[name] != null ? null : name);
                Record(child);
            }

            SiteChildren(host, child);
        }
    }

    private void Record(System.ComponentModel.IComponent component)
    {
        if (FCreatedComponents != null && component.Site != null && component.Site.Name != null)
        {
            FCreatedComponents[component.Site.Name] = component;
        }
    }

    public override void Dispose()
    {
        FCreatedComponents = null;
    }
}
