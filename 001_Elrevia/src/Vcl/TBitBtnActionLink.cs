/*
 * Connects a bitmap button to an action so that the button's glyph follows the action's image
 * index. A nested class object records the link type and its parent class object, and builds new
 * links through Create. AssignClient keeps a typed reference to the button. SetImageIndex then
 * either copies the indexed image from the action list's image list into the glyph or clears the
 * glyph, and it notifies the button in both cases. Static constructors force the owning unit's
 * initialization to run first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Buttons")]
    public class TBitBtnActionLink : TControlActionLink
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TBitBtnActionLinkClass : TControlActionLinkClass 
        {


            public static new TBitBtnActionLinkClass Instance;

            public
            TBitBtnActionLinkClass()
            {

                FInstanceTypeHandle = typeof(TBitBtnActionLink).TypeHandle;
                FClassParent = TControlActionLink.TControlActionLinkClass.Instance;
            }

            static
            TBitBtnActionLinkClass()
            {


                Instance = new TBitBtnActionLink.TBitBtnActionLinkClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBitBtnActionLink).TypeHandle);
            }

            public override object Create(object AClient)
            {
                Object Result;
                Result = new Elrevia.Vcl.TBitBtnActionLink(AClient);
                return Result;
            }


        }

        
        protected internal TBitBtn FClient;
        
        protected internal int FImageIndex;
        
        protected internal override void AssignClient(object AClient)
        {
            base.AssignClient(AClient);
            // The cast requires the client to be a TBitBtn, and SetImageIndex later uses FClient
            // without checking it.
            FClient = (TBitBtn)AClient;
        }

        
        /// <summary>
        /// Reports a link only when the base class does and the stored index equals the action's
        /// current ImageIndex. With FImageIndex at -1 and the action's ImageIndex at 2, the result
        /// is false.
        /// </summary>
        protected internal override bool IsImageIndexLinked()
        {
            bool Result;
            if (base.IsImageIndexLinked() == true && FImageIndex ==
              ((TCustomAction)Action).ImageIndex)
                Result = true;
            else
                Result = false;
            return Result;
        }

        
        protected internal override void SetImageIndex(int Value)
        {
            if (IsImageIndexLinked() == true)
            {
                FImageIndex = Value;
                TCustomAction Custom = (TCustomAction)Action;
                if (Custom.ActionList != null && Custom.ActionList.Images != null)
                {
                    // An index outside 0..Count-1 clears the glyph instead of copying an image.
                    // With 5 images, both -1 and 5 clear it.
                    if (FImageIndex >= 0 && FImageIndex < Custom.ActionList.Images.Count)
                        FClient.CopyImage(Custom.ActionList.Images, Value);
                    else
                        FClient.Glyph = null;
                }
                FClient.GlyphChanged(null);
            }
        }

        
        public TBitBtnActionLink(object AClient) : base(AClient) {
            // -1 stands for no image index recorded yet.
            FImageIndex = -1;
        }

        static TBitBtnActionLink()
        {


            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
        }
    }
}
