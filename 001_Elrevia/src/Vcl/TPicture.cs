using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The graphic classes that read files, by extension (lower case, without the dot).
  /// </summary>
  internal class FileFormatList
  {
    internal System.Collections.Generic.Dictionary<string, TGraphic.GraphicClass> FFormats = new System.Collections.Generic.Dictionary<string, TGraphic.GraphicClass>();

    public FileFormatList()
    {
      TGraphic.GraphicClass IconClass = new TGraphic.GraphicClass();
      IconClass.SetInstanceType(typeof(TIcon).TypeHandle);
      Add("bmp", TBitmap.TBitmapClass.Instance);
      Add("ico", IconClass);
      Add("emf", TMetafile.TMetafileClass.Instance);
      Add("wmf", TMetafile.TMetafileClass.Instance);
    }

    public void Add([System.Runtime.InteropServices.In] string Ext, TGraphic.GraphicClass AClass)
    {
      FFormats[Ext.ToLowerInvariant()] = AClass;
    }

    public TGraphic.GraphicClass FindExt(string Ext)
    {
      TGraphic.GraphicClass Result;
      FFormats.TryGetValue(Ext.ToLowerInvariant(), out Result);
      return Result;
    }
  }

  /// <summary>
  /// Holds one graphic of any class and reads it from a file of a registered extension.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TPicture : MarshalByRefObject, IDisposable
  {
    internal TGraphic FGraphic;
    internal TNotifyEvent FOnChange;
    protected internal bool Disposed_;

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        SetGraphic(null);
        Disposed_ = true;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    protected internal virtual void Changed(object Sender)
    {
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>
    /// Takes NewGraphic as the picture's own graphic, freeing the one before.
    /// </summary>
    internal void TakeGraphic(TGraphic NewGraphic)
    {
      if (FGraphic != null) FGraphic.Free();
      FGraphic = NewGraphic;
      if (FGraphic != null) FGraphic.set_OnChange(Changed);
      Changed(this);
    }

    /// <summary>
    /// Keeps a copy of Value of the same class, so the caller keeps its own graphic.
    /// </summary>
    internal void SetGraphic(TGraphic Value)
    {
      TGraphic NewGraphic = null;
      if (Value != null)
      {
        NewGraphic = (TGraphic) Activator.CreateInstance(Value.GetType());
        NewGraphic.Assign(Value);
      }
      TakeGraphic(NewGraphic);
    }

    /// <summary>
    /// The extension chooses the graphic class; an extension no class reads raises
    /// EInvalidGraphic, and the picture keeps its graphic when loading fails.
    /// </summary>
    public void LoadFromFile([System.Runtime.InteropServices.In] string Filename)
    {
      string Ext = System.IO.Path.GetExtension(Filename).TrimStart('.');
      TGraphic.GraphicClass GraphicClass = Graphics.GetFileFormats().FindExt(Ext);
      if (GraphicClass == null)
        throw new EInvalidGraphic(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SUnknownExtension), new object[] { Ext }));
      TGraphic NewGraphic = (TGraphic) GraphicClass.Create();
      try
      {
        NewGraphic.LoadFromFile(Filename);
      }
      catch (Exception E)
      {
        Elrevia.Delphi.Units.System.ExceptObject = E;
        NewGraphic.Free();
        throw;
      }
      TakeGraphic(NewGraphic);
    }

    public void Assign(MarshalByRefObject Source)
    {
      if (Source == null || Source is TPicture)
        SetGraphic(Source == null ? null : ((TPicture) Source).FGraphic);
      else if (Source is TGraphic)
        SetGraphic((TGraphic) Source);
      else
        TPersistentHelper.Assign(this, Source);
    }

    public TGraphic Graphic
    {
      get { return FGraphic; }
      set { SetGraphic(value); }
    }

    [Browsable(false)]
    public int Width
    {
      get { return FGraphic == null ? 0 : FGraphic.Width; }
    }

    [Browsable(false)]
    public int Height
    {
      get { return FGraphic == null ? 0 : FGraphic.Height; }
    }

    [Browsable(false)]
    public event TNotifyEvent OnChange
    {
      add { FOnChange = value; }
      remove { if ((object) FOnChange == (object) value) FOnChange = null; }
    }

    static TPicture()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
    }
  }
}
