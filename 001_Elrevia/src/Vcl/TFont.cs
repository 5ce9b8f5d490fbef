/*
 * Wraps a font whose attributes live in a shared TFontData record obtained from
 * Graphics.FontManager, plus a per-object Color and PixelsPerInch. Getters read the shared record
 * directly. Each attribute setter clones the record, changes one field, and passes the clone to
 * FontManager.ChangeResource under the owner lock; it frees the clone if its RefCount is still
 * zero afterwards. The Windows font handle is built lazily from the current record on the first
 * read of Handle. Color changes call Changed, which raises OnChange and then notifies the
 * FontAdapter.
 */
#pragma warning disable 109
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	
	[TUnitName("Elrevia.Vcl.Graphics")]
	public class TFont: TGraphicsObject
	{
		/// <summary>
		/// Class-reference object for TFont: the static constructor creates Instance2 and forces
		/// TFont's own static constructor to run, and CreateInstance builds a new default TFont.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class FontClass: TGraphicsObject.GraphicsObjectClass
		{
			public static TFont.FontClass Instance2;
			
			public FontClass()
			{
				FInstanceTypeHandle = typeof(TFont).TypeHandle;
				FClassParent = TGraphicsObject.GraphicsObjectClass.Instance;
			}
			
			static FontClass()
			{
				Instance2 = new TFont.FontClass();
				RuntimeHelpers.RunClassConstructor(typeof(TFont).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{ 
			  System.Object result;
			  result = new TFont();
			  return result;
			}
			
		}
		
		/// <summary>
		/// Kept outside the shared font record, so changing it only calls Changed and never goes
		/// through FontManager.
		/// </summary>
		internal TColor FColor;
		
		/// <summary>
		/// Scale used only to convert between Size and Height; the constructor sets it from
		/// ScreenLogPixels.
		/// </summary>
		internal int FPixelsPerInch;
		
		/// <summary>
		/// Optional second listener, told of changes after the OnChange handler.
		/// </summary>
		internal IChangeNotifier FNotify;
		
		/// <summary>
		/// Returns a private copy of the shared record; the clone has no handle and RefCount 0, so
		/// a setter can edit it without affecting other fonts that share the original.
		/// </summary>
		internal TFontData GetFontData()
		{
			TFontData result = default(TFontData);
			result = ((TFontData) FResource).Clone();
			return result;
		}
		
		/// <summary>
		/// Hands FontData to FontManager.ChangeResource for this font while holding the owner lock,
		/// if one is set; the unlock sits in finally so it runs even if the call throws.
		/// </summary>
		internal void SetFontData(TFontData FontData)
		{
			Lock();
			try
			{
				Elrevia.Vcl.Units.Graphics.FontManager.ChangeResource(this, FontData);
			}
			finally
			{
				Unlock();
			}
		}
		
		/// <summary>
		/// The inherited OnChange handler runs first, then FNotify is told when an adapter is
		/// attached.
		/// </summary>
		protected internal override void Changed()
		{
			base.Changed();
			if (FNotify != null)
			{
				FNotify.Changed();
			}
		}
		
		/// <summary>
		/// Creates the font handle on demand. The first zero test avoids taking the FontManager
		/// lock once a handle exists. The second test, inside the lock, stops two threads that both
		/// saw zero from each creating a handle. The handle is stored in the shared record, so
		/// every font sharing that record reuses it.
		/// </summary>
		[return: HFONT]
		protected internal uint GetHandle()
		{
			uint result = 0;
			TFontData data = default(TFontData);
			bool f = false;
			tagLOGFONT logFont = default(tagLOGFONT);
			data = (TFontData) FResource;
			if (data.Handle == 0)
			{
				Elrevia.Vcl.Units.Graphics.FontManager.Lock();
				try
				{
					if (data.Handle == 0)
					{
						// A negative Height, as SetSize produces, asks Windows for character
						// height rather than cell height; width 0 lets Windows choose the matching
						// width.
						logFont.lfHeight = data.Height;
						logFont.lfWidth = 0;
						// Orientation goes into both escapement and orientation, so the baseline
						// and the glyphs rotate together.
						logFont.lfEscapement = data.Orientation;
						logFont.lfOrientation = data.Orientation;
						// Bold maps to weight 700 and anything else to 400; italic, underline and
						// strike-out each become 1 or 0.
						if ((data.Style & TFontStyles.fsBold) != 0)
						{
							logFont.lfWeight = 700;
						}
						else
						{
							logFont.lfWeight = 400;
						}
						logFont.lfItalic = (System.Byte) ((data.Style & TFontStyles.fsItalic) != 0 ? 1 : 0);
						logFont.lfUnderline = (System.Byte) ((data.Style & TFontStyles.fsUnderline) != 0 ? 1 : 0);
						logFont.lfStrikeOut = (System.Byte) ((data.Style & TFontStyles.fsStrikeOut) != 0 ? 1 : 0);
						logFont.lfCharSet = (System.Byte) data.Charset;
						{
							// A name equal to "Default" under case-insensitive comparison, such as
							// "default", is replaced by DefFontData's face name.
							string name = data.Name;
							f = Elrevia.Vcl.Units.SysUtils.CompareText(name, "Default") == 0;
						}
						if (f)
						{
							logFont.lfFaceName = Elrevia.Vcl.Units.Graphics.DefFontData.Name;
						}
						else
						{
							logFont.lfFaceName = data.Name;
						}
						// On the VER_PLATFORM_WIN32_WINDOWS platform, when the default charset is
						// SHIFTJIS and this record is the default font, the charset is forced to
						// SHIFTJIS whatever Charset holds.
						if (Elrevia.Vcl.Units.SysUtils.Win32Platform == Elrevia.Vcl.Units.Windows.VER_PLATFORM_WIN32_WINDOWS && Elrevia.Vcl.Units.Graphics.GetDefFontCharSet() == TFontCharset.SHIFTJIS_CHARSET && Elrevia.Vcl.Units.Graphics.IsDefaultFont(((TFontData) FResource)))
						{
							logFont.lfCharSet = (System.Byte) TFontCharset.SHIFTJIS_CHARSET;
						}
						logFont.lfQuality = 0;
						// A nonzero Orientation requests TrueType-only output, because rotated
						// text needs an outline font; Orientation 0 keeps default precision.
						if (logFont.lfOrientation != 0)
						{
							logFont.lfOutPrecision = (System.Byte) Elrevia.Vcl.Units.Windows.OUT_TT_ONLY_PRECIS;
						}
						else
						{
							logFont.lfOutPrecision = (System.Byte) Elrevia.Vcl.Units.Windows.OUT_DEFAULT_PRECIS;
						}
						logFont.lfClipPrecision = (System.Byte) Elrevia.Vcl.Units.Windows.CLIP_DEFAULT_PRECIS;
						// fpVariable and fpFixed map to their Windows pitch constants; any other
						// value gets DEFAULT_PITCH.
						switch (data.Pitch)
						{
							case TFontPitch.fpVariable: 
								logFont.lfPitchAndFamily = (System.Byte) Elrevia.Vcl.Units.Windows.VARIABLE_PITCH;
								break;
							
							case TFontPitch.fpFixed: 
								logFont.lfPitchAndFamily = (System.Byte) Elrevia.Vcl.Units.Windows.FIXED_PITCH;
								break;
							
							default: 
								logFont.lfPitchAndFamily = (System.Byte) Elrevia.Vcl.Units.Windows.DEFAULT_PITCH;
								break;
							
						}
						// Stored in the shared record, so data.Handle reads it back below and
						// later calls skip creation.
						data.FontHandle = Elrevia.Vcl.Units.Windows.CreateFontIndirect(ref logFont);
					}
				}
				finally
				{
					Elrevia.Vcl.Units.Graphics.FontManager.Unlock();
				}
			}
			result = (System.UInt32) data.Handle;
			return result;
		}
		
		protected internal int GetHeight()
		{
			int result = 0;
			result = ((TFontData) FResource).Height;
			return result;
		}
		
		[return: TFontName]
		protected internal string GetName()
		{
			string result = default(string);
			result = ((TFontData) FResource).Name;
			return result;
		}
		
		protected internal int GetOrientation()
		{
			int result = 0;
			result = ((TFontData) FResource).Orientation;
			return result;
		}
		
		protected internal TFontPitch GetPitch()
		{
			TFontPitch result = default(TFontPitch);
			result = ((TFontData) FResource).Pitch;
			return result;
		}
		
		protected internal int GetSize()
		{
			int result = 0;
			// Converts Height in pixels to points. For example, Height -16 at 96 pixels per inch
			// gives -MulDiv(-16, 72, 96) = 12; a positive Height yields a negative Size.
			result = - Elrevia.Vcl.Units.Windows.MulDiv(Height, 72, FPixelsPerInch);
			return result;
		}
		
		protected internal TFontStyles GetStyle()
		{
			TFontStyles result = default(TFontStyles);
			result = ((TFontData) FResource).Style;
			return result;
		}
		
		protected internal TFontCharset GetCharset()
		{
			TFontCharset result = default(TFontCharset);
			result = ((TFontData) FResource).Charset;
			return result;
		}
		
		/// <summary>
		/// Calls Changed only when the color actually differs.
		/// </summary>
		protected internal void SetColor([In] TColor Value)
		{
			if (FColor != Value)
			{
				FColor = Value;
				Changed();
			}
		}
		
		/// <summary>
		/// Reading Handle here creates the current handle if none exists yet. A different handle is
		/// turned into a font record by GetHandleFontData and applied like any other change.
		/// </summary>
		protected internal void SetHandle([In] [HFONT] uint Value)
		{
			if (Handle != Value)
			{
				SetFontData(Elrevia.Vcl.Units.Graphics.GetHandleFontData(Value));
			}
		}
		
		/// <summary>
		/// Pattern shared by the attribute setters: compare, clone, edit one field, pass it through
		/// SetFontData, and free the clone if its RefCount is still 0 afterwards.
		/// </summary>
		protected internal void SetHeight([In] int Value)
		{
			if (Value != Height)
			{
				TFontData data = default(TFontData);
				data = GetFontData();
				data.Height = Value;
				SetFontData(data);
				if (data.RefCount == 0)
				{
					data.Free();
				}
			}
		}
		
		protected internal void SetOrientation([In] int Value)
		{
			if (Value != Orientation)
			{
				TFontData data = default(TFontData);
				data = GetFontData();
				data.Orientation = Value;
				SetFontData(data);
				if (data.RefCount == 0)
				{
					data.Free();
				}
			}
		}
		
		/// <summary>
		/// Null or empty names are ignored; unlike the other setters, it does not first compare
		/// with the current Name.
		/// </summary>
		protected internal void SetName([In] [TFontName] string Value)
		{
			if (!System.String.IsNullOrEmpty(Value))
			{
				TFontData data = default(TFontData);
				data = GetFontData();
				data.Name = Value;
				SetFontData(data);
				if (data.RefCount == 0)
				{
					data.Free();
				}
			}
		}
		
		protected internal void SetPitch([In] TFontPitch Value)
		{
			if (Value != Pitch)
			{
				TFontData data = default(TFontData);
				data = GetFontData();
				data.Pitch = Value;
				SetFontData(data);
				if (data.RefCount == 0)
				{
					data.Free();
				}
			}
		}
		
		/// <summary>
		/// Converts points to pixels and negates the result. For example, Size 12 at 96 pixels per
		/// inch gives Height -MulDiv(12, 96, 72) = -16, which then goes through SetHeight.
		/// </summary>
		protected internal void SetSize([In] int Value)
		{
			Height = - Elrevia.Vcl.Units.Windows.MulDiv(Value, FPixelsPerInch, 72);
		}
		
		protected internal void SetStyle([In] TFontStyles Value)
		{
			if (Value != Style)
			{
				TFontData data = default(TFontData);
				data = GetFontData();
				data.Style = Value;
				SetFontData(data);
				if (data.RefCount == 0)
				{
					data.Free();
				}
			}
		}
		
		protected internal void SetCharset([In] TFontCharset Value)
		{
			if (Value != Charset)
			{
				TFontData data = default(TFontData);
				data = GetFontData();
				data.Charset = Value;
				SetFontData(data);
				if (data.RefCount == 0)
				{
					data.Free();
				}
			}
		}
		
		/// <summary>
		/// Starts from DefFontData registered with FontManager, the window-text color, and the
		/// screen resolution.
		/// </summary>
		public TFont()
		{
			FResource = Elrevia.Vcl.Units.Graphics.FontManager.EnterResource(Elrevia.Vcl.Units.Graphics.DefFontData);
			FColor = TColor.clWindowText;
			FPixelsPerInch = Elrevia.Vcl.Units.Graphics.ScreenLogPixels;
		}
		
		/// <summary>
		/// For a TFont source, takes this font's owner lock and then the source's, adopts the
		/// source's shared record and Color, and re-applies the source's Size when resolutions
		/// differ so the point size carries over. For example, source Height -16 at 96 gives Size
		/// 12, which at 144 here becomes Height -24. Other sources go to the inherited Assign.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if (Source is TFont)
			{
				Lock();
				try
				{
					{
						TFont from = default(TFont);
						from = (TFont) Source;
						from.Lock();
						try
						{
							SetFontData(((TFontData) from.FResource));
							Color = from.Color;
							if (PixelsPerInch != from.PixelsPerInch)
							{
								set_Size(from.get_Size());
							}
						}
						finally
						{
							from.Unlock();
						}
					}
				}
				finally
				{
					Unlock();
				}
			}
			else
			{
				base.Assign(Source);
			}
		}
		
		[BrowsableAttribute(false)]
		public IChangeNotifier FontAdapter
		{
			get
			{
				IChangeNotifier result = default(IChangeNotifier);
				result = FNotify;
				return result;
			}
			
			set
			{
				FNotify = value;
			}
			
		}
		
		[HFONT]
		[BrowsableAttribute(false)]
		public uint Handle
		{
			[return: HFONT]
			get
			{
				uint result = 0;
				result = GetHandle();
				return result;
			}
			
			[param: In]
			[param: HFONT]
			set
			{
				SetHandle(value);
			}
			
		}
		
		[BrowsableAttribute(false)]
		public int PixelsPerInch
		{
			get
			{
				int result = 0;
				result = FPixelsPerInch;
				return result;
			}
			
			// Only stores the value and keeps Height, so Size changes: Height -16 reads as Size 12
			// at 96 and as Size 8 at 144.
			set
			{
				FPixelsPerInch = value;
			}
			
		}
		
		[BrowsableAttribute(true)]
		public TFontCharset Charset
		{
			get
			{
				TFontCharset result = default(TFontCharset);
				result = GetCharset();
				return result;
			}
			
			[param: In]
			set
			{
				SetCharset(value);
			}
			
		}
		
		[BrowsableAttribute(true)]
		public TColor Color
		{
			get
			{
				TColor result = default(TColor);
				result = FColor;
				return result;
			}
			
			[param: In]
			set
			{
				SetColor(value);
			}
			
		}
		
		[BrowsableAttribute(true)]
		public int Height
		{
			get
			{
				int result = 0;
				result = GetHeight();
				return result;
			}
			
			[param: In]
			set
			{
				SetHeight(value);
			}
			
		}
		
		[TFontName]
		[BrowsableAttribute(true)]
		public string Name
		{
			[return: TFontName]
			get
			{
				string result = default(string);
				result = GetName();
				return result;
			}
			
			[param: In]
			[param: TFontName]
			set
			{
				SetName(value);
			}
			
		}
		
		[DefaultValueAttribute(0)]
		[BrowsableAttribute(true)]
		public int Orientation
		{
			get
			{
				int result = 0;
				result = GetOrientation();
				return result;
			}
			
			[param: In]
			set
			{
				SetOrientation(value);
			}
			
		}
		
		[DefaultValueAttribute((System.Int16) 0)]
		[BrowsableAttribute(true)]
		public TFontPitch Pitch
		{
			get
			{
				TFontPitch result = default(TFontPitch);
				result = GetPitch();
				return result;
			}
			
			[param: In]
			set
			{
				SetPitch(value);
			}
			
		}
		
		[SpecialName]
		public int get_Size()
		{ 
		  int result;
		  result = GetSize();
		  return result;
		}
		
		
		[SpecialName]
		public void set_Size([In] int Value)
		{ 
		  SetSize(Value);
		}
		
		
		/// <summary>
		/// Returns false in every case; Size has no storage of its own and is derived from Height
		/// and PixelsPerInch.
		/// </summary>
		public bool stored_Size()
		{ 
		  bool result;
		  result = false;
		  return result;
		}
		
		[BrowsableAttribute(true)]
		public TFontStyles Style
		{
			get
			{
				TFontStyles result = default(TFontStyles);
				result = GetStyle();
				return result;
			}
			
			[param: In]
			set
			{
				SetStyle(value);
			}
			
		}
		
		/// <summary>
		/// Runs the Graphics unit's class constructor before any TFont is built, since the
		/// constructor and GetHandle use FontManager, DefFontData and ScreenLogPixels.
		/// </summary>
		static TFont()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
	}
}
