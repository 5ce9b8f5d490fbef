/*
 * SizedImageList is a fixed-size image list that records which image slots are in use in the Used
 * bit set. AddMasked reserves a slot through AllocateIndex, which reuses a cleared bit or grows
 * the list by one blank image. It then writes the bitmap into that slot. Delete only clears the
 * bit, so the image stays in place, and FCount counts live slots rather than stored images.
 * GlyphListPool relies on that Count reaching zero.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;


namespace Elrevia.Vcl {
	internal class SizedImageList : TImageList {
		internal TBits Used;

		internal int FCount;

		/// <summary>
		/// A result of at least Used.Size means no clear bit was found. For example, with Size 3
		/// and all bits set, a blank image is added at index 3 and Size becomes 4.
		/// </summary>
		internal int AllocateIndex () {
			int Result;
			Result = this.Used.OpenBit ();
			if (Result >= this.Used.Size) {
				Result = this.Add (null, null);
				this.Used.Size = (Result + 1);
			};
			this.Used [Result] = true;
			return Result;
		}
		
		[TIdentifier ("CreateSize")]
		public SizedImageList (int AWidth, int AHeight, [In] [DefaultParameterValue (SizedImageList.ListInitMode.Default)] SizedImageList.ListInitMode Mode) 
			: base (AWidth, AHeight, default (TCustomImageList.TAllocBy))
		{
			// Used starts empty, so the first AllocateIndex grows the list.
			this.Used = new TBits ();
		}
		
		public override void Dispose () 
		{
			if (!Disposed_) {
				this.Used.Free ();
				base.Dispose ();
				Disposed_ = true;
			}
		}
		
		public int AddMasked (TBitmap Image, TColor MaskColor) 
		{
			int Result;
			Result = this.AllocateIndex ();
			// Replaces the blank or freed image in the reserved slot, so the returned index never
			// shifts.
			this.ReplaceMasked (Result, Image, MaskColor);
			this.FCount += 1;
			return Result;
		}
		
		public void Delete (int Index) 
		{
			// Deleting a slot that is already clear changes nothing, so a repeated Delete cannot
			// lower FCount twice.
			if (this.Used [Index]) {
				this.FCount -= 1;
				this.Used [Index] = false;
			};
		}
		
		[Browsable (false)]
		public int Count {
			
			// Counts live glyphs, not the images stored in the underlying list.
			get {
				return FCount;
			}
		}
		static SizedImageList () {
			RuntimeHelpers.RunClassConstructor (typeof (Elrevia.Vcl.Units.Buttons).TypeHandle);
		}
		public SizedImageList (System.ComponentModel.Component AOwner) : base (AOwner) {
		}
		[CLSCompliant(false)]
			[ComVisible (false)]
			public class SizedImageListClass : TImageList.TImageListClass {
				public static SizedImageList.SizedImageListClass Instance;
				public SizedImageListClass () {
					this.FInstanceTypeHandle = typeof (SizedImageList).TypeHandle;
					this.FClassParent = TImageList.TImageListClass.Instance;
				}
				static SizedImageListClass () {
					SizedImageList.SizedImageListClass.Instance = new SizedImageList.SizedImageListClass (); 
					RuntimeHelpers.RunClassConstructor (typeof (SizedImageList).TypeHandle);
				}
				public virtual object CreateInstance (int AWidth, int AHeight, [In] [DefaultParameterValue (SizedImageList.ListInitMode.Default)] SizedImageList.ListInitMode Mode) {
					object Result = new SizedImageList (AWidth, AHeight, Mode);
					return Result;
				}
				public override object Create (System.ComponentModel.Component AOwner) {
					object Result = new SizedImageList (AOwner);
					return Result;
				}
			}
		internal enum ListInitMode : byte {
			Default = 0,
		}
	}
}
