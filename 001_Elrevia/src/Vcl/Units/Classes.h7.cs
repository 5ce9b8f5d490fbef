namespace Elrevia.Vcl.Units
{
    public sealed partial class Classes
    {
        /// <summary>
        /// TFileStream mode that creates the file (or empties an existing one) for reading and
        /// writing.
        /// </summary>
        public const ushort fmCreate = 0xFFFF;
    }
}
