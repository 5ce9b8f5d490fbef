/*
 * Wraps a pen whose colour, width and style live in TPenData handled by PenManager, while the mix
 * mode is a field of the TPen itself. Each data setter clones the current data, changes one field
 * and passes the clone to PenManager.ChangeResource under Lock. GetHandle creates the Windows pen
 * on first request, checking the handle again inside PenManager's lock.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A pen sharing reference-counted TPenData with equal pens, like TBrush; the mix mode is kept
  /// per instance.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TPen : TGraphicsObject
  {
    /// <summary>
    /// The mix mode sits outside the shared data, so changing it never involves PenManager.
    /// </summary>
    internal TPenMode FMode;

    internal TPenData GetPenData()
    {
      // Setters change this clone, never FResource itself.
      return ((TPenData) FResource).Clone();
    }

    internal void SetPenData(TPenData PenData)
    {
      // Lock guards the replacement of FResource done by ChangeResource.
      Lock();
      try
      {
        Elrevia.Vcl.Units.Graphics.PenManager.ChangeResource(this, PenData);
      }
      finally
      {
        Unlock();
      }
    }

    [return: HPEN]
    protected internal uint GetHandle()
    {
      // The second check inside PenManager's lock stops two callers from both creating a pen for
      // the same data.
      TPenData Data = (TPenData) FResource;
      if (Data.Handle == 0)
      {
        Elrevia.Vcl.Units.Graphics.PenManager.Lock();
        try
        {
          if (Data.Handle == 0)
          {
            tagLOGPEN LogPen;
            LogPen.lopnStyle = (uint) Data.Style;
            // Only the x part of the width is used; y is 0.
            LogPen.lopnWidth = TPoint.Create(Data.Width, 0);
            // ColorToRGB turns the colour, which may be a system colour, into an RGB value.
            LogPen.lopnColor = (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(Data.Color);
            Data.PenHandle = Elrevia.Vcl.Units.Windows.CreatePenIndirect(ref LogPen);
          }
        }
        finally
        {
          Elrevia.Vcl.Units.Graphics.PenManager.Unlock();
        }
      }
      return (uint) Data.Handle;
    }

    public TPen()
    {
      // A new pen starts from the default data, entered into PenManager.
      FResource = Elrevia.Vcl.Units.Graphics.PenManager.EnterResource(Elrevia.Vcl.Units.Graphics.DefPenData());
      FMode = TPenMode.pmCopy;
    }

    public override void Assign(System.MarshalByRefObject Source)
    {
      if (Source is TPen)
      {
        Lock();
        try
        {
          TPen from = (TPen) Source;
          // Both pens are locked, this one first, while the data is taken over.
          from.Lock();
          try
          {
            // The source's data object itself goes to ChangeResource, so both pens end up with the
            // same data.
            Elrevia.Vcl.Units.Graphics.PenManager.ChangeResource(this, from.FResource);
            // Mode is set through its property, so Changed fires when the mode differs.
            Mode = from.Mode;
          }
          finally
          {
            from.Unlock();
          }
        }
        finally
        {
          Unlock();
        }
      }
      else
        base.Assign(Source);
    }

    [HPEN]
    [Browsable(false)]
    public uint Handle
    {
      [return: HPEN]
      get { return GetHandle(); }
      [param: HPEN]
      set
      {
        // Reading Handle may create the pen first. An equal handle changes nothing; any other
        // handle replaces the data with GetHandlePenData's result.
        if (value != Handle) SetPenData(Elrevia.Vcl.Units.Graphics.GetHandlePenData(value));
      }
    }

    [Browsable(true)]
    public TColor Color
    {
      get { return ((TPenData) FResource).Color; }
      set
      {
        // An unchanged value returns early without building new data.
        if (value != Color)
        {
          TPenData Data = GetPenData();
          Data.Color = value;
          SetPenData(Data);
          // Like the font and brush setters: a copy nobody took is freed.
          if (Data.RefCount == 0) Data.Free();
        }
      }
    }

    [DefaultValue((short) TPenMode.pmCopy)]
    [Browsable(true)]
    public TPenMode Mode
    {
      get { return FMode; }
      set
      {
        if (value != FMode)
        {
          FMode = value;
          // Mode has no shared data to swap, so Changed is called here directly.
          Changed();
        }
      }
    }

    [DefaultValue((short) TPenStyle.psSolid)]
    [Browsable(true)]
    public TPenStyle Style
    {
      get { return ((TPenData) FResource).Style; }
      set
      {
        if (value != Style)
        {
          TPenData Data = GetPenData();
          Data.Style = value;
          SetPenData(Data);
          if (Data.RefCount == 0) Data.Free();
        }
      }
    }

    [DefaultValue(1)]
    [Browsable(true)]
    public int Width
    {
      get { return ((TPenData) FResource).Width; }
      set
      {
        // Widths below zero are ignored.
        if (value >= 0 && value != Width)
        {
          TPenData Data = GetPenData();
          Data.Width = value;
          SetPenData(Data);
          if (Data.RefCount == 0) Data.Free();
        }
      }
    }
  }
}
