/*
 * Holds the numeric range limits for single, double, extended and comp values, plus two small
 * internal double constants, and makes sure the shared System, Types, SysUtils and SysConst
 * classes are initialized before this class.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
    public sealed class Math
    {
        /// <summary>
        /// These limits are static readonly fields rather than const, so each read comes from this
        /// class at run time and triggers its static constructor on first access.
        /// </summary>
        public static readonly float MinSingle = float.MinValue;
        public static readonly float MaxSingle = float.MaxValue;
        public static readonly double MinDouble = double.MinValue;
        public static readonly double MaxDouble = double.MaxValue;
        /// <summary>The smallest possible extended value</summary>
        public static readonly double MinExtended = double.MinValue;
        /// <summary>The largest possible extended value</summary>
        public static readonly double MaxExtended = double.MaxValue;
        /// <summary>The smallest possible comp value</summary>
        public static readonly long MinComp = -9223372036854775807L;
        /// <summary>The largest possible comp value</summary>
        public static readonly long MaxComp = long.MaxValue;
        internal static readonly double C1 = 1.0E-15;
        internal static readonly double C2 = 1.0E-12;


        static Math() {
            // RunClassConstructor makes each dependency's static initializer run, in this order,
            // before InitializeUnit; a type that is already initialized is not run again.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysConst).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}
