/*
 * Wraps a Windows enhanced metafile handle as a TGraphic, with the handle, size, inch value and
 * palette kept in a reference-counted TMetafileImage that several TMetafile objects can share.
 * Assign shares another TMetafile's image by taking a reference, and the MM and Inch setters and
 * ReleaseHandle call UniqueImage to get a private copy before changing it. Sizes are stored in
 * hundredths of a millimetre. Pixel Width and Height are converted through ScreenLogPixels when
 * Inch is non-zero, or through the handle's header ratio when Inch is zero; FTempWidth and
 * FTempHeight hold pixel sizes while no handle exists. Writing picks EMF or WMF from Enhanced, and
 * reading picks it by testing the stream's header.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Graphics")]
	public partial class TMetafile : TGraphic, IDisposable
	{
		/// <summary>
		/// Shared image; after Assign, several TMetafile objects can point at the same instance,
		/// which is counted through Reference and Release.
		/// </summary>
		internal TMetafileImage FImage;
		
		/// <summary>
		/// Selects EMF or WMF output on write; SaveToFile clears it for the duration of a save to a
		/// .wmf name.
		/// </summary>
		internal System.Boolean FEnhanced;
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TMetafileClass : Elrevia.Vcl.TGraphic.GraphicClass
		{
			public static TMetafileClass Instance;
			
			public TMetafileClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TMetafile).TypeHandle;
				this.FClassParent = TGraphic.GraphicClass.Instance2;
			}

			static TMetafileClass()
			{
				Instance = new TMetafileClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetafile).TypeHandle);
			}
			
			public override System.Object Create()
			{
				System.Object _Result = new TMetafile();
				return _Result;
			}
		}
		
		protected internal bool Disposed_;
		
		/// <summary>
		/// Calls GetEnhMetaFileDescription twice: first with a null buffer to get the length, then
		/// with a StringBuilder of that capacity. Returns "" when there is no handle or the length
		/// is zero.
		/// </summary>
		internal System.String GetAuthor()
		{
			System.Int32 i;
			System.Text.StringBuilder xAuthor;
			
			System.String Result = "";
			if ((this.FImage != null) && (this.FImage.FHandle != (System.Int32)IntPtr.Zero))
			{
				i = (System.Int32)Elrevia.Vcl.Units.Windows.GetEnhMetaFileDescription((System.UInt32)this.FImage.FHandle, (System.UInt32)(System.Int32)IntPtr.Zero, (System.Text.StringBuilder)null);
				if (i > 0)
				{
					xAuthor = new System.Text.StringBuilder(i);
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileDescription((System.UInt32)this.FImage.FHandle, (System.UInt32)i, xAuthor);
					Result = xAuthor.ToString();
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Reads the raw description into a byte array sized length times SystemDefaultCharSize and
		/// returns the text between the first and second nulls. For example, h = "App\0Pic\0\0"
		/// gives p = 4 and PosEx from 5 finds 8, so x = 7, and 3 characters from position 5 give
		/// "Pic". The result stays "" if either null is missing.
		/// </summary>
		internal System.String GetDesc()
		{
			System.Int32 i;
			System.Int32 p;
			System.Int32 x;
			
			System.String aDesc = "";
			System.String h;
			System.Byte[] l = default(System.Byte[]);
			if ((this.FImage != null) && (this.FImage.FHandle != (System.Int32)IntPtr.Zero))
			{
				i = (System.Int32)Elrevia.Vcl.Units.Windows.GetEnhMetaFileDescription((System.UInt32)this.FImage.FHandle, (System.UInt32)(System.Int32)IntPtr.Zero, (System.Text.StringBuilder)null);
				if (i > 0)
				{
					l = new System.Byte[System.Math.Max(i * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize, 0)];
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileDescription((System.UInt32)this.FImage.FHandle, (System.UInt32)i, l);
					h = Elrevia.Delphi.Units.System.PlatformStringOf(l);
					p = Elrevia.Delphi.Units.System.Pos("\0", h);
					if (p > 0)
					{
						x = Elrevia.Vcl.Units.StrUtils.PosEx("\0", h, p + 1) - 1;
						if (x > 0)
						{
							aDesc = Elrevia.Delphi.Units.System.DynStringSetCopy(h, p + 1, x - p);
						}
					}
				}
			}
			return aDesc;
		}
		
		/// <summary>
		/// Returns 0 when no image exists rather than creating one.
		/// </summary>
		internal System.Int32 GetHandle()
		{
			System.Int32 Result = 0;
			if (this.FImage != null)
			{
				Result = this.FImage.FHandle;
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		
		internal System.UInt16 GetInch()
		{
			System.UInt16 Result = 0;
			if (this.FImage != null)
			{
				Result = this.FImage.FInch;
			}
			return Result;
		}
		
		/// <summary>
		/// Creates an image on demand, so the read never dereferences null; a new image reports its
		/// default FHeight.
		/// </summary>
		internal System.Int32 GetMMHeight()
		{
			System.Int32 Result = 0;
			if (this.FImage == null)
			{
				this.NewImage();
			}
			Result = this.FImage.FHeight;
			return Result;
		}
		
		internal System.Int32 GetMMWidth()
		{
			System.Int32 Result = 0;
			if (this.FImage == null)
			{
				this.NewImage();
			}
			Result = this.FImage.FWidth;
			return Result;
		}
		
		/// <summary>
		/// Drops this object's reference to the current image and takes the single reference to a
		/// fresh one.
		/// </summary>
		internal void NewImage()
		{
			this.FImage.Release();
			this.FImage = new TMetafileImage();
			this.FImage.Reference();
		}
		
		/// <summary>
		/// Unchanged values do nothing; otherwise the image is unshared first, so that other
		/// TMetafile objects sharing it keep their old inch value, and Changed is raised.
		/// </summary>
		internal void SetInch(System.UInt16 Value)
		{
			if (this.FImage == null)
			{
				this.NewImage();
			}
			if ((System.Int32)this.FImage.FInch != (System.Int32)Value)
			{
				this.UniqueImage();
				this.FImage.FInch = Value;
				this.Changed(this);
			}
		}
		
		internal void SetMMHeight(System.Int32 Value)
		{
			if (this.FImage == null)
			{
				this.NewImage();
			}
			// Clears FTempHeight even when the height is unchanged, so a pixel height set before a
			// handle existed no longer applies.
			this.FImage.FTempHeight = 0;
			if (this.FImage.FHeight != Value)
			{
				this.UniqueImage();
				this.FImage.FHeight = Value;
				this.Changed(this);
			}
		}
		
		internal void SetMMWidth(System.Int32 Value)
		{
			if (this.FImage == null)
			{
				this.NewImage();
			}
			this.FImage.FTempWidth = 0;
			if (this.FImage.FWidth != Value)
			{
				this.UniqueImage();
				this.FImage.FWidth = Value;
				this.Changed(this);
			}
		}
		
		/// <summary>
		/// Copy-on-write. When the count exceeds 1, it builds a private image with a duplicated
		/// handle from CopyEnhMetaFile and the same size fields, then releases the shared one. With
		/// a count of 1 it does nothing.
		/// </summary>
		internal void UniqueImage()
		{
			TMetafileImage AImage;
			
			if (this.FImage == null)
			{
				this.NewImage();
			}
			else if (this.FImage.FRefCount > 1)
			{
				AImage = new TMetafileImage();
				if (this.FImage.FHandle != (System.Int32)IntPtr.Zero)
				{
					AImage.FHandle = (System.Int32)Elrevia.Vcl.Units.Windows.CopyEnhMetaFile((System.UInt32)this.FImage.FHandle, IntPtr.Zero);
				}
				AImage.FHeight = this.FImage.FHeight;
				AImage.FWidth = this.FImage.FWidth;
				AImage.FInch = this.FImage.FInch;
				AImage.FTempWidth = this.FImage.FTempWidth;
				AImage.FTempHeight = this.FImage.FTempHeight;
				this.FImage.Release();
				this.FImage = AImage;
				this.FImage.Reference();
			}
		}
		
		/// <summary>
		/// Only a null image counts as empty; an image without a handle does not.
		/// </summary>
		protected internal override bool GetEmpty()
		{
			bool Result = false;
			Result = this.FImage == null;
			return Result;
		}
		
		/// <summary>
		/// With Inch non-zero, FHeight 2540 at ScreenLogPixels 96 gives MulDiv(2540, 96, 2540) = 96
		/// px. With Inch zero and a handle, the height is scaled by the header's device pixels over
		/// millimetres × 100; for example, 5000 × 1080 / 30000 = 180.
		/// </summary>
		protected internal override System.Int32 GetHeight()
		{
			System.Int32 Result = 0;
			if (this.FImage == null)
			{
				this.NewImage();
			}
			TMetafileImage _Mf = this.FImage;
			tagENHMETAHEADER AHeader = default(tagENHMETAHEADER);
			if (_Mf.FInch == 0)
			{
				if (_Mf.FHandle == (System.Int32)IntPtr.Zero)
				{
					Result = _Mf.FTempHeight;
				}
				else
				{
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileHeader((System.UInt32)_Mf.FHandle, (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(AHeader), out AHeader);
					Result = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(_Mf.FHeight, AHeader.szlDevice.cy, AHeader.szlMillimeters.cy * 100);
				}
			}
			else
			{
				Result = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(_Mf.FHeight, Elrevia.Vcl.Units.Graphics.ScreenLogPixels, 2540);
			}
			return Result;
		}
		
		/// <summary>
		/// Builds the palette lazily from the handle's palette entries and caches it in FPalette,
		/// so later calls return the cached palette without querying again. Returns 0 when there is
		/// no handle or the metafile has no entries.
		/// </summary>
		[return: HPALETTE()]
		protected internal override System.UInt32 GetPalette()
		{
			System.UInt32 Result = 0;
			TMaxLogPalette APal = default(TMaxLogPalette);
			System.Int32 Entries;
			APal.__Initialize__();
			if ((this.FImage != null) && (this.FImage.FHandle != (System.Int32)IntPtr.Zero))
			{
				if (this.FImage.FPalette == 0)
				{
					Entries = (System.Int32)Elrevia.Vcl.Units.Windows.GetEnhMetaFilePaletteEntries((System.UInt32)this.FImage.FHandle, 0, IntPtr.Zero);
					if (Entries != 0)
					{
						if (Entries > 256)
						{
							Entries = Entries & 255;
						}
						Elrevia.Vcl.Units.Graphics.InternalDeletePalette(this.FImage.FPalette);
						APal.palVersion = 768;
						APal.palNumEntries = (System.UInt16)Entries;
						Elrevia.Vcl.Units.Windows.GetEnhMetaFilePaletteEntries((System.UInt32)this.FImage.FHandle, (System.UInt32)Entries, APal.palPalEntry);
						this.FImage.FPalette = Elrevia.Vcl.Units.Windows.CreatePalette(ref APal);
					}
				}
				Result = this.FImage.FPalette;
			}
			return Result;
		}
		
		protected internal override System.Int32 GetWidth()
		{
			System.Int32 Result = 0;
			if (this.FImage == null)
			{
				this.NewImage();
			}
			TMetafileImage _Mf = this.FImage;
			tagENHMETAHEADER AHeader = default(tagENHMETAHEADER);
			if (_Mf.FInch == 0)
			{
				if (_Mf.FHandle == (System.Int32)IntPtr.Zero)
				{
					Result = _Mf.FTempWidth;
				}
				else
				{
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileHeader((System.UInt32)_Mf.FHandle, (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(AHeader), out AHeader);
					Result = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(_Mf.FWidth, AHeader.szlDevice.cx, AHeader.szlMillimeters.cx * 100);
				}
			}
			else
			{
				Result = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(_Mf.FWidth, Elrevia.Vcl.Units.Graphics.ScreenLogPixels, 2540);
			}
			return Result;
		}
		
		/// <summary>
		/// Selects and realizes the metafile's palette on the canvas, then plays the metafile into
		/// Rect shrunk by one pixel on the right and bottom, and finally reselects the previous
		/// palette. Nothing is drawn when FImage is null.
		/// </summary>
		protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
		{
			System.UInt32 APalette;
			System.UInt32 AOldPalette;
			
			if (this.FImage != null)
			{
				APalette = this.Palette;
				AOldPalette = 0;
				if ((System.Int32)APalette != (System.Int32)(System.Int32)IntPtr.Zero)
				{
					AOldPalette = Elrevia.Vcl.Units.Windows.SelectPalette(ACanvas.Handle, APalette, Elrevia.Delphi.LongBool.MaxValue);
					Elrevia.Vcl.Units.Windows.RealizePalette(ACanvas.Handle);
				}
				TRect xRect = Rect;
				{
					xRect.Right = xRect.Right - 1;
					xRect.Bottom = xRect.Bottom - 1;
				}
				Elrevia.Vcl.Units.Windows.PlayEnhMetaFile(ACanvas.Handle, (System.UInt32)this.FImage.FHandle, ref xRect);
				if ((System.Int32)APalette != (System.Int32)(System.Int32)IntPtr.Zero)
				{
					Elrevia.Vcl.Units.Windows.SelectPalette(ACanvas.Handle, AOldPalette, Elrevia.Delphi.LongBool.MaxValue);
				}
			}
		}
		
		/// <summary>
		/// The 4-byte count counts itself, so a count of 4 or less means empty and Assign(null) is
		/// used; otherwise count − 4 bytes of WMF payload follow. This pairs with WriteData.
		/// </summary>
		protected internal override void ReadData(TStream Stream)
		{
			System.Int32 stream_size = 0;
			Stream.Read(ref stream_size, 4);
			if (stream_size <= 4)
				this.Assign(null);
			else
			{
				if (TestEMF(Stream))
					ReadEMFStream(Stream);
				else ReadWMFStream(Stream, stream_size - 4);
			}
			// Flags the palette as modified whenever the loaded data yields a non-zero palette.
			PaletteModified = (Palette != (System.Int32)IntPtr.Zero);
			Changed(this);
		}
		
		/// <summary>
		/// Inverse of GetHeight; for example, 96 px at ScreenLogPixels 96 sets MMHeight to 2540.
		/// With Inch zero and no handle, the pixel value is stored in FTempHeight without unsharing
		/// the image.
		/// </summary>
		protected internal override void SetHeight(System.Int32 Value)
		{
			if (this.FImage == null)
			{
				this.NewImage();
			}
			TMetafileImage _Mf = this.FImage;
			tagENHMETAHEADER AHeader = default(tagENHMETAHEADER);
			if (_Mf.FInch == 0)
			{
				if (_Mf.FHandle == (System.Int32)IntPtr.Zero)
				{
					_Mf.FTempHeight = Value;
				}
				else
				{
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileHeader((System.UInt32)_Mf.FHandle, (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(AHeader), out AHeader);
					this.MMHeight = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(Value, AHeader.szlMillimeters.cy * 100, AHeader.szlDevice.cy);
				}
			}
			else
			{
				this.MMHeight = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(Value, 2540, Elrevia.Vcl.Units.Graphics.ScreenLogPixels);
			}
		}
		
		/// <summary>
		/// Transparency changes are ignored; FTransparent keeps the true value set by the
		/// constructor.
		/// </summary>
		protected internal override void SetTransparent(bool Value)
		{
		}
		
		protected internal override void SetWidth(System.Int32 Value)
		{
			if (this.FImage == null)
			{
				this.NewImage();
			}
			TMetafileImage _Mf = this.FImage;
			tagENHMETAHEADER AHeader = default(tagENHMETAHEADER);
			if (_Mf.FInch == 0)
			{
				if (_Mf.FHandle == (System.Int32)IntPtr.Zero)
				{
					_Mf.FTempWidth = Value;
				}
				else
				{
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileHeader((System.UInt32)_Mf.FHandle, (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(AHeader), out AHeader);
					this.MMWidth = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(Value, AHeader.szlMillimeters.cx * 100, AHeader.szlDevice.cx);
				}
			}
			else
			{
				this.MMWidth = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(Value, 2540, Elrevia.Vcl.Units.Graphics.ScreenLogPixels);
			}
		}
		
		/// <summary>
		/// Peeks at one header's worth of bytes and seeks back, so the stream position is
		/// unchanged. Returns true only when more bytes than a header remain, iType is 1 and
		/// dSignature equals the constant.
		/// </summary>
		protected internal bool TestEMF(TStream Stream)
		{
			System.Int32 aSize;
			System.Byte[] aBuff = default(System.Byte[]);
			tagENHMETAHEADER aHeader = default(tagENHMETAHEADER);
			bool Result = false;
			aSize = (System.Int32)(Stream.Size - Stream.Position);
			if (aSize > System.Runtime.InteropServices.Marshal.SizeOf(aHeader))
			{
				aBuff = new System.Byte[System.Runtime.InteropServices.Marshal.SizeOf(aHeader)];
				Stream.Read(ref aBuff, System.Runtime.InteropServices.Marshal.SizeOf(aHeader));
				Stream.Seek(-System.Runtime.InteropServices.Marshal.SizeOf(aHeader), TSeekOrigin.soCurrent);
				aHeader = (tagENHMETAHEADER) Elrevia.Vcl.Units.WinUtils.BytesToStructure(aBuff, typeof(tagENHMETAHEADER));
			}
			Result = (aSize > System.Runtime.InteropServices.Marshal.SizeOf(aHeader)) && (aHeader.iType == 1) && (aHeader.dSignature == 1179469088);
			return Result;
		}
		
		/// <summary>
		/// Writes a zero placeholder, writes the body, then seeks back and patches the count to
		/// Stream.Size minus the count's position, which includes the count's own 4 bytes. For
		/// example, a 100-byte body written at position 0 gives 104. Finally it seeks back to the
		/// end.
		/// </summary>
		protected internal override void WriteData(TStream Stream)
		{
			System.Int32 aCountPos;
			if (this.FImage != null)
			{
				aCountPos = 0;
				Stream.Write(aCountPos, 4);
				aCountPos = (System.Int32)(Stream.Position - 4L);
				if (Enhanced)
				{
					this.WriteEMFStream(Stream);
				}
				else
				{
					this.WriteWMFStream(Stream);
				}
				Stream.Seek(aCountPos, TSeekOrigin.soBeginning);
				aCountPos = (System.Int32)(Stream.Size - (System.Int64)aCountPos);
				Stream.Write(aCountPos, 4);
				Stream.Seek(0L, TSeekOrigin.soEnd);
			}
		}
		
		/// <summary>
		/// Queries the size first, then fills a buffer of that size; nothing is written when the
		/// size is 0.
		/// </summary>
		protected internal void WriteEMFStream(TStream Stream)
		{
			System.Int32 aSize;
			System.Byte[] aBuffer = default(System.Byte[]);
			if (this.FImage != null)
			{
				aSize = (System.Int32)Elrevia.Vcl.Units.Windows.GetEnhMetaFileBits((System.UInt32)this.FImage.FHandle, 0, IntPtr.Zero);
				if (aSize != 0)
				{
					aBuffer = new System.Byte[System.Math.Max(aSize, 0)];
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileBits((System.UInt32)this.FImage.FHandle, (System.UInt32)aSize, aBuffer);
					Stream.WriteBuffer(aBuffer, aSize);
				}
			}
		}
		
		/// <summary>
		/// Assign(null) installs a fresh image and sets Enhanced to true.
		/// </summary>
		public TMetafile() : base()
		{
			this.FEnhanced = true;
			this.FTransparent = true;
			this.Assign(null);
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				this.FImage.Release();
				Disposed_ = true;
			}
		}
		
		public void Clear()
		{
			this.NewImage();
		}
		
		public bool HandleAllocated()
		{
			return (this.FImage != null) && (this.FImage.FHandle != (System.Int32)IntPtr.Zero);
		}
		
		/// <summary>
		/// Unlike ReadData there is no length prefix, so WMF reading takes every byte left in the
		/// stream.
		/// </summary>
		public override void LoadFromStream(TStream Stream)
		{
			if (TestEMF(Stream))
			{
				ReadEMFStream(Stream);
			}
			else
			{
				ReadWMFStream(Stream, (System.Int32)(Stream.Size - Stream.Position));
			}
			PaletteModified = (Palette != (System.Int32)IntPtr.Zero);
			Changed(this);
		}
		
		/// <summary>
		/// Any case of the ".wmf" extension forces WMF output; the finally block restores Enhanced
		/// even if the base save throws.
		/// </summary>
		public override void SaveToFile([In] System.String Filename)
		{
			System.Boolean AEnh;
			
			AEnh = this.Enhanced;
			try
			{
				System.String AExt = System.IO.Path.GetExtension(Filename) != null ? System.IO.Path.GetExtension(Filename).ToLower() : "";
				if ((AExt == ".wmf"))
				{
					this.Enhanced = false;
				}
				base.SaveToFile(Filename);
			}
			finally
			{
				this.Enhanced = AEnh;
			}
		}
		
		/// <summary>
		/// Writes the body with no length prefix, and writes nothing when FImage is null.
		/// </summary>
		public override void SaveToStream(TStream Stream)
		{
			if (this.FImage != null)
			{
				if (this.Enhanced)
				{
					this.WriteEMFStream(Stream);
				}
				else
				{
					this.WriteWMFStream(Stream);
				}
			}
		}
		
		/// <summary>
		/// The caller gets its own copy of the handle, so this object keeps its handle; the format
		/// is 14 with no palette. The outputs are left untouched when FImage is null.
		/// </summary>
		public override void SaveToClipboardFormat(ref System.UInt16 AFormat, ref System.Int32 AData, [HPALETTE()] ref System.UInt32 APalette)
		{
			if (this.FImage != null)
			{
				AFormat = 14;
				APalette = 0;
				AData = (System.Int32)Elrevia.Vcl.Units.Windows.CopyEnhMetaFile((System.UInt32)this.FImage.FHandle, IntPtr.Zero);
			}
		}
		
		/// <summary>
		/// For another TMetafile, the image is shared, not copied, and one reference is added; a
		/// null Source gives a fresh image with Enhanced set to true. Other sources go to the base
		/// Assign. PaletteModified becomes true only when the new palette is non-zero and differs
		/// from the old one.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if ((Source == null) || Source is TMetafile)
			{
				System.UInt32 APalette;
				
				APalette = 0;
				if (this.FImage != null)
				{
					APalette = this.FImage.FPalette;
					this.FImage.Release();
				}
				if (Source != null)
				{
					this.FImage = (Source as TMetafile).FImage;
					this.FEnhanced = (Source as TMetafile).Enhanced;
				}
				else
				{
					this.FImage = new TMetafileImage();
					this.FEnhanced = true;
				}
				this.FImage.Reference();
				PaletteModified = ((System.Int32)APalette != (System.Int32)Palette) && ((System.Int32)Palette != (System.Int32)IntPtr.Zero);
				Changed(this);
			}
			else
			{
				base.Assign(Source);
			}
		}
		
		/// <summary>
		/// Unshares first so that other sharers keep their handle, then detaches and returns the
		/// handle, leaving this image without one.
		/// </summary>
		public System.Int32 ReleaseHandle()
		{
			System.Int32 Result = 0;
			this.UniqueImage();
			Result = this.FImage.FHandle;
			this.FImage.FHandle = 0;
			return Result;
		}
		
		/// <summary>
		/// Applies the SetWidth and SetHeight conversions to both values; with Inch zero and no
		/// handle, both pixel sizes go into the temporary fields.
		/// </summary>
		public override void SetSize(System.Int32 AWidth, System.Int32 AHeight)
		{
			if (this.FImage == null)
			{
				this.NewImage();
			}
			TMetafileImage _Mf = this.FImage;
			tagENHMETAHEADER AHeader = default(tagENHMETAHEADER);
			if (_Mf.FInch == 0)
			{
				if (_Mf.FHandle == (System.Int32)IntPtr.Zero)
				{
					_Mf.FTempWidth = AWidth;
					_Mf.FTempHeight = AHeight;
				}
				else
				{
					Elrevia.Vcl.Units.Windows.GetEnhMetaFileHeader((System.UInt32)_Mf.FHandle, (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(AHeader), out AHeader);
					this.MMWidth = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(AWidth, AHeader.szlMillimeters.cx * 100, AHeader.szlDevice.cx);
					this.MMHeight = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(AHeight, AHeader.szlMillimeters.cy * 100, AHeader.szlDevice.cy);
				}
			}
			else
			{
				this.MMWidth = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(AWidth, 2540, Elrevia.Vcl.Units.Graphics.ScreenLogPixels);
				this.MMHeight = (System.Int32)Elrevia.Vcl.Units.Windows.MulDiv(AHeight, 2540, Elrevia.Vcl.Units.Graphics.ScreenLogPixels);
			}
		}
		
		/// <summary>
		/// Read-only value computed by GetAuthor on each access.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.String CreatedBy
		{
			get
			{
				System.String _Result = this.GetAuthor();
				return _Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.String Description
		{
			get
			{
				System.String _Result = this.GetDesc();
				return _Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Boolean Enhanced
		{
			get
			{
				System.Boolean _Result = this.FEnhanced;
				return _Result;
			}
			set
			{
				this.FEnhanced = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Int32 Handle
		{
			get
			{
				System.Int32 _Result = this.GetHandle();
				return _Result;
			}
			set
			{
				this.SetHandle(value);
			}
		}
		/// <summary>
		/// Width in hundredths of a millimetre; reading creates an image if none exists.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Int32 MMWidth
		{
			get
			{
				System.Int32 _Result = this.GetMMWidth();
				return _Result;
			}
			set
			{
				this.SetMMWidth(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Int32 MMHeight
		{
			get
			{
				System.Int32 _Result = this.GetMMHeight();
				return _Result;
			}
			set
			{
				this.SetMMHeight(value);
			}
		}
		/// <summary>
		/// A non-zero value switches the pixel conversions to ScreenLogPixels.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.UInt16 Inch
		{
			get
			{
				System.UInt16 _Result = this.GetInch();
				return _Result;
			}
			set
			{
				this.SetInch(value);
			}
		}
		
		static TMetafile()
		{
			// Runs the Graphics unit's static constructor first, since the conversions read
			// ScreenLogPixels from it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
	}
}
