/*
 * Gives a typed view of a message record through accessors inherited from TWMNoParams. User reads
 * and writes the character held in the low word of WParam, MenuFlag the high word of WParam, and
 * Menu a menu handle taken from LParam. The static constructor runs the Messages unit's class
 * constructor before the type is first used.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Messages")]public class TWMMenuChar : TWMNoParams
    {
        protected internal char GetChar()
        {
            char Result;
            
            // Only the low 16 bits of WParam are read, which is the full range of a char.
            Result = (char)WParamLo;
            return Result;
        }
        
        protected internal void SetChar([In] char Value)
        {
            WParamLo = Value;
        }
        [Browsable(false)]
        public char User
        {
            get
            {
                char Result;
                
                Result= GetChar();
                return Result;
            }
            [param: In] 
            set
            {
                SetChar(value);    
            }
        }
        [Browsable(false)]
        public ushort MenuFlag
        {
            get
            {
                ushort Result;
                
                Result= GetWParamHi();
                return Result;
            }
            [param: In] 
            set
            {
                SetWParamHi(value);    
            }
        }
        [Browsable(false)]
        [HMENU] public uint Menu
        {
            [return: HMENU] 
            get
            {
                uint Result;
                
                Result= GetLParamHMENU();
                return Result;
            }
            [param: In, HMENU] 
            set
            {
                SetLParamHMENU(value);    
            }
        }
        public TWMMenuChar():base()
        {
            
        }
        
        /// <summary>
        /// Hands Message to the base constructor; the properties then work on the parameters the
        /// base holds.
        /// </summary>
        public TWMMenuChar(TMessage Message):base(Message)
        {
            
        }
        
        static TWMMenuChar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
    }
}
