/*
 * Holds the attributes of one font plus its Windows handle, forming the shared record that TFont
 * instances reference through FontManager. Equals and GetHashCode look only at the attributes,
 * never at FontHandle or RefCount, so a record that has a handle compares equal to a handle-less
 * clone with the same settings.
 */
#pragma warning disable 109
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	
	[TUnitName("Elrevia.Vcl.Graphics")]
	public class TFontData: TResData
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public class FontDataClass: TResData.ResDataClass
		{
			public static TFontData.FontDataClass Instance3;
			
			public FontDataClass()
			{
				FInstanceTypeHandle = typeof(TFontData).TypeHandle;
				FClassParent = TResData.ResDataClass.Instance;
			}
			
			static FontDataClass()
			{
				Instance3 = new TFontData.FontDataClass();
				RuntimeHelpers.RunClassConstructor(typeof(TFontData).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{ 
			  System.Object result;
			  result = new TFontData();
			  return result;
			}
			
		}
		
		/// <summary>
		/// Zero means no handle yet; TFont.GetHandle fills it in.
		/// </summary>
		public uint FontHandle;
		
		public int Height;
		
		public int Orientation;
		
		public TFontPitch Pitch;
		
		public TFontStyles Style;
		
		public TFontCharset Charset;
		
		public string Name;
		
		protected internal override void ClearHandle()
		{
			FontHandle = 0;
		}
		
		protected internal override int GetHandle()
		{
			int result = 0;
			result = (int) FontHandle;
			return result;
		}
		
		/// <summary>
		/// Typed wrapper over TResData.Clone; the copy has FontHandle 0 and RefCount 0.
		/// </summary>
		public TFontData Clone()
		{
			TFontData result = default(TFontData);
			result = (TFontData) base.Clone();
			return result;
		}
		
		/// <summary>
		/// Mixes Height with Pitch, Style, Charset and Orientation shifted left by 1 to 4 bits,
		/// then XORs in the Name hash.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 0;
			result = Height ^ ((System.SByte) (System.Byte) Pitch << 1) ^ ((System.Byte) Style << 2) ^ ((System.Byte) Charset << 3) ^ Orientation << 4 ^ Name.GetHashCode();
			return result;
		}
		
		public override bool Equals(object Value)
		{
			bool result = default(bool);
			TFontData font = default(TFontData);
			int Same;
			if (Value is TFontData)
			{
				font = (TFontData) Value;
				// A null Name counts as empty here, so null and "" compare equal.
				if ((Height != font.Height || this.Pitch != font.Pitch || this.Style != font.Style || this.Charset != font.Charset || (this.Name ?? "") != (font.Name ?? "") || Orientation != font.Orientation))
				{
					Same = 0;
				}
				else
				{
					Same = 1;
				}
				result = Same != 0;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		static TFontData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
		
		public TFontData()
		{
		}
	}
}
