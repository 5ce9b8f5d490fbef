/*
 * Declares a private nested class that is never instantiated. Each of its fields pairs a name with
 * a Guid, IntPtr, tagSTATSTG or IStream type.
 */
using System;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using System.Resources;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Units
{
    internal sealed class ActiveX
    {
        private sealed class TypeAliases
        {
#pragma warning disable 649, 169
            private Guid TIID;
            private Guid TCLSID;
            private Guid FMTID;
            private Guid TFmtID;
            private IntPtr PSafeArray;
            private tagSTATSTG tagSTATSTG;
            private tagSTATSTG TStatStg;
            private tagSTATSTG STATSTG;
            private IStream IStream;
#pragma warning restore 649, 169
        }

    }
}
