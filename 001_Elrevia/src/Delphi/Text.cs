/*
 * Implements a Pascal-style text file on top of a .NET TextReader or TextWriter. The read methods
 * skip blanks, collect a token or a line and convert it. The write methods right-align output by
 * padding with spaces, then hand it to the writer. A wrong Mode does not throw: the method records
 * a result code through SetInOutRes (104 for reads, 105 for writes, 106 for a token that fails
 * conversion) and returns a neutral value. The numeric readers all call SeekEof first, so blanks
 * and line breaks between values are consumed, and the write methods return this so calls can be
 * chained.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;

using RtlSystem = Elrevia.Delphi.Units.System;


namespace Elrevia.Delphi
{
    [TUnitName("Elrevia.Delphi.System")]public class Text
    {
        /// <summary>
        /// Reads compare this with fmInput by equality, but writes test it bitwise against
        /// fmOutput, so input needs an exact match while output accepts any value that has that bit
        /// set.
        /// </summary>
        public ushort Mode;
        public ushort Flags;
        public ITextDeviceFactory Factory;
        /// <summary>
        /// SeekEof and the read methods dereference this without a null check; only Eof and Eoln
        /// tolerate a null reader.
        /// </summary>
        public TextReader Reader;
        /// <summary>
        /// The write methods use this once the output bit is set in Mode; only Flush tolerates a
        /// null writer.
        /// </summary>
        public TextWriter Writer;
        public string Filename;
        /// <summary>
        /// The static constructor sets this to CRLF.
        /// </summary>
        public static TTextLineBreakStyle DefaultTextLineBreakStyle;

        public void Flush()
        {
            if (Writer != null)
            {
                Writer.Flush();
            }    
        }
        
        public bool Eof()
        {
            // A null reader yields false rather than true, so a Text with no reader never reports
            // end of file.
            bool Result = ((Reader != null) && (Reader.Peek() == -1));
            return Result;    
        }
        
        /// <summary>
        /// Returns true when the next character, left unread, is LF, CR or character 26, or when
        /// the stream is exhausted. Returns false when there is no reader.
        /// </summary>
        public bool Eoln()
        {
            bool Result = false;
            if (Reader != null)
            {
                int Peek = Reader.Peek();
                if (Peek != -1)
                {
                    switch ((char)Peek)
                    {
                        case (char)10:
                        case (char)13:
                        case (char)26:
                            Result = true;
                            break;
                        default:
                            Result = false;
                            break;
                    }
                }
                else
                {
                    Result = true;
                }
            }
            return Result;    
        }
        
        /// <summary>
        /// Consumes every character up to 32 except character 26, line breaks included, without
        /// checking Mode. It then reports whether it stopped at character 26 or at end of stream.
        /// Example: input "  \r\n 42" consumes five characters and returns false, with '4' still
        /// pending.
        /// </summary>
        public bool SeekEof()
        {
            int Peek = Reader.Peek();
            char c = (char)Peek;
            while ((c != (char)26) && ((c <= (char)32) && (Peek != -1)))
            {
                Reader.Read();
                Peek = Reader.Peek();
                c = (char)Peek;
            }
            bool Result = ((c == (char)26) || (Peek == -1));
            return Result;    
        }
        
        /// <summary>
        /// Skips blanks on the current line only. It stops without consuming at LF, CR, character
        /// 26 or end of stream and returns true, or at the first character above 32 and returns
        /// false. If the next character is already above 32, nothing is read. Example: "  \nX"
        /// consumes two spaces and returns true with the newline still pending.
        /// </summary>
        public bool SeekEoln()
        {
            bool Result = false;
            if (Mode == RtlSystem.fmInput)
            {
                int Peek = Reader.Peek();
                // End of stream is mapped to character 26 so that the switch below treats it like
                // a line end.
                char c = (Peek == -1) ? (char)26 : (char)Peek;
                if (c <= (char)32)
                {
                    while (true)
                    {
                        switch ((char)c)
                        {
                            case (char)10:
                            case (char)13:
                            case (char)26:
                                Result = true;
                                return Result;
                            default:
                                break;
                        }
                        Reader.Read();
                        Peek = Reader.Peek();
                        c = (Peek == -1) ? (char)26 : (char)Peek;
                        if (c > (char)32)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                RtlSystem.SetInOutRes(104);
            }
            return Result;    
        }
        
        /// <summary>
        /// Goes through ReadWideChar, so the mode check and the end value 26 apply here too; the
        /// cast keeps only the low 8 bits of the character.
        /// </summary>
        public AnsiChar ReadAnsiChar()
        {
            AnsiChar Result = (AnsiChar)(byte)ReadWideChar();
            return Result;    
        }
        
        /// <summary>
        /// Consumes exactly one character in input mode; end of stream returns character 26 rather
        /// than -1.
        /// </summary>
        public char ReadWideChar()
        {
            char Result;
            if (Mode == RtlSystem.fmInput)
            {
                int Peek = Reader.Read();
                if (Peek == -1)
                {
                    Result = (char)26;
                }
                else
                {
                    Result = (char)Peek;
                }
            }
            else
            {
                RtlSystem.SetInOutRes(104);
                Result = (char)26;
            }
            return Result;    
        }
        
        /// <summary>
        /// Reads one whitespace-delimited token and converts it through ValInt32. Leading blanks and
        /// line breaks are skipped first. On a conversion failure the result code is 106 and the
        /// return value is whatever ValInt32 produced.
        /// </summary>
        public int ReadInteger()
        {
            if (Mode != RtlSystem.fmInput)
            {
                RtlSystem.SetInOutRes(104);
                return 0;
            }
            int Result;
            int I;
            int Code = 0;
            StringBuilder t;
            int Peek;
            char c;
            // SeekEof has already skipped leading blanks and line breaks, and the first token
            // character is consumed here. At end, Read either consumes the pending character 26 or
            // returns -1; both fail the test below and give 0.
            if (!SeekEof())
            {
                Peek = Reader.Peek();
                Reader.Read();
            }
            else
            {
                Peek = Reader.Read();
            }
            c = (char)Peek;
            if ((c != (char)26) && (Peek != -1))
            {
                t = new StringBuilder(32);
                t.Append(c);
                I = 1;
                // Appends while the next character is above 32, leaving the delimiter unread. The
                // counter caps the token at 33 characters, and the rest stays in the stream.
                // Example: input "  -17 8" collects "-17", returns -17 and leaves " 8" pending.
                while (true)
                {
                    if (Reader.Peek() <= (int)' ')
                    {
                        break;
                    }
                    t.Append((char)Reader.Read());
                    ++I;
                    if (I > 32)
                    {
                        break;
                    }
                }
                
                // Code starts at 0, so only ValInt32 can make it nonzero.
                Result = RtlSystem.ValInt32(t.ToString(), ref Code);
                if (Code != 0)
                {
                    RtlSystem.SetInOutRes(106);
                }
            }
            else
            {
                Result = (int)0;
            }
            return Result;    
        }
        
        /// <summary>
        /// Same token rules as ReadInteger, converted through ValInt64.
        /// </summary>
        public long ReadInt64()
        {
            if (Mode != RtlSystem.fmInput)
            {
                RtlSystem.SetInOutRes(104);
                return 0;
            }
            long Result;
            int I;
            int Code = 0;
            StringBuilder t;
            int Peek;
            char c;
            if (!SeekEof())
            {
                Peek = Reader.Peek();
                Reader.Read();
            }
            else
            {
                Peek = Reader.Read();
            }
            c = (char)Peek;
            if ((c != (char)26) && (Peek != -1))
            {
                t = new StringBuilder(32);
                t.Append(c);
                I = 1;
                while (true)
                {
                    if (Reader.Peek() <= (int)' ')
                    {
                        break;
                    }
                    t.Append((char)Reader.Read());
                    ++I;
                    if (I > 32)
                    {
                        break;
                    }
                }
                
                Result = RtlSystem.ValInt64(t.ToString(), ref Code);
                if (Code != 0)
                {
                    RtlSystem.SetInOutRes(106);
                }
            }
            else
            {
                Result = (long)0;
            }
            return Result;    
        }
        
        /// <summary>
        /// Same token rules as ReadInteger, converted through ValUInt64.
        /// </summary>
        public ulong ReadUInt64()
        {
            if (Mode != RtlSystem.fmInput)
            {
                RtlSystem.SetInOutRes(104);
                return 0;
            }
            ulong Result;
            int I;
            int Code = 0;
            StringBuilder t;
            int Peek;
            char c;
            if (!SeekEof())
            {
                Peek = Reader.Peek();
                Reader.Read();
            }
            else
            {
                Peek = Reader.Read();
            }
            c = (char)Peek;
            if ((c != (char)26) && (Peek != -1))
            {
                t = new StringBuilder(32);
                t.Append(c);
                // A leading '-' is above 32, so it is collected into the token; whether it
                // converts is left to ValUInt64.
                I = 1;
                while (true)
                {
                    if (Reader.Peek() <= (int)' ')
                    {
                        break;
                    }
                    t.Append((char)Reader.Read());
                    ++I;
                    if (I > 32)
                    {
                        break;
                    }
                }
                
                Result = RtlSystem.ValUInt64(t.ToString(), ref Code);
                if (Code != 0)
                {
                    RtlSystem.SetInOutRes(106);
                }
            }
            else
            {
                Result = (ulong)0;
            }
            return Result;    
        }
        
        /// <summary>
        /// Reads the rest of the current line as ReadWideString does and converts it through
        /// StrToAnsiStr; the line break stays in the stream.
        /// </summary>
        public AnsiString ReadAnsiString()
        {
            AnsiString Result = default(AnsiString);
            Result.Data = RtlSystem.StrToAnsiStr(ReadWideString());
            return Result;    
        }
        
        /// <summary>
        /// Collects characters until CR or LF is next or the stream ends. The break itself is not
        /// consumed, so a second call before ReadLn returns an empty string. At end of stream the
        /// loop is entered with Peek -1, Read also returns -1, and the result is empty.
        /// </summary>
        public string ReadWideString()
        {
            string Result;
            int Peek;
            StringBuilder t;
            if (Mode == RtlSystem.fmInput)
            {
                t = new StringBuilder(256);
                Peek = Reader.Peek();
                while ((Peek != 10) && (Peek != 13))
                {
                    Peek = Reader.Read();
                    if (Peek == -1)
                    {
                        break;
                    }
                    t.Append((char)Peek);
                    Peek = Reader.Peek();
                }
                Result = t.ToString();
            }
            else
            {
                RtlSystem.SetInOutRes(104);
                Result = "";
            }
            return Result;    
        }
        
        /// <summary>
        /// Reads the rest of the line as ANSI data and passes it through DynArraySetCopy with 1 and
        /// maxLen. AnsiStrToArr then copies it into a 256-byte buffer with a limit of 255, and the
        /// buffer is assigned into a fresh 256-byte Data array.
        /// </summary>
        public ShortString ReadShortString(int maxLen)
        {
            ShortString Result = default(ShortString);
            Result.Data = new byte[256];
            ref byte[] ResultData = ref Result.Data;
            byte[] Buffer = new byte[256];
            RtlSystem.AnsiStrToArr(
                ref Buffer, 255, RtlSystem.DynArraySetCopy(ReadAnsiString().Data, (int)1, 
                maxLen));
            RtlSystem.AssignStr(ref ResultData, Buffer);
            return Result;    
        }
        
        /// <summary>
        /// Uses the same skip-and-collect steps as ReadInteger, but the token may hold up to 65
        /// characters. It is parsed with invariant-culture float rules, so '.' is the only decimal
        /// separator, "2.5e-3" gives 0.0025 and "1,5" fails. A failed parse leaves Result at 0 from
        /// TryParse and sets code 106.
        /// </summary>
        public double ReadFloat()
        {
            if (Mode != RtlSystem.fmInput)
            {
                RtlSystem.SetInOutRes(104);
                return 0.0d;
            }
            double Result;
            int Peek;
            StringBuilder t;
            int I;
            char c;
            if (!SeekEof())
            {
                Peek = Reader.Peek();
                Reader.Read();
            }
            else
            {
                Peek = Reader.Read();
            }
            c = (char)Peek;
            if ((c != (char)26) && (Peek != -1))
            {
                t = new StringBuilder(64);
                t.Append(c);
                I = 1;
                while (true)
                {
                    if (Reader.Peek() <= (int)' ')
                    {
                        break;
                    }
                    t.Append((char)Reader.Read());
                    ++I;
                    if (I > 64)
                    {
                        break;
                    }
                }
                if (!double.TryParse(t.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out Result))
                {
                    RtlSystem.SetInOutRes(106);
                }
            }
            else
            {
                Result = (double)0.0d;
            }
            return Result;    
        }
        
        /// <summary>
        /// Consumes the rest of the current line including its break, which is what lets the next
        /// ReadWideString start on the following line.
        /// </summary>
        public void ReadLn()
        {
            if (Mode == RtlSystem.fmInput)
            {
                Reader.ReadLine();
            }
            else
            {
                RtlSystem.SetInOutRes(104);
            }
        }
        
        public Text WriteAnsiChar(AnsiChar Ch, int Width)
        {
            // The cast widens the byte to a char with the same numeric value.
            Text Result = WriteWideChar((char)(byte)Ch, Width);
            return Result;    
        }
        
        /// <summary>
        /// Width is a minimum field width: Width - 1 spaces precede the character, so Width 3
        /// writes two spaces then Ch, and a Width of 1 or less adds no padding. this is returned
        /// even when the mode check fails, so chained calls continue and each records its own
        /// result code.
        /// </summary>
        public Text WriteWideChar(char Ch, int Width)
        {
            Text Result = default(Text);
            if ((Mode & RtlSystem.fmOutput) != 0)
            {
                if (Width > (int)1)
                {
                    WriteSpaces(Width-(int)1);
                }
                Writer.Write(Ch);
            }
            else
            {
                RtlSystem.SetInOutRes(105);
            }
            Result=this;
            return Result;    
        }
        
        public Text WriteBoolean(bool Val, int Width)
        {
            Text Result;
            if (Val)
            {
                // The literal text True or False goes through the common padding in
                // WriteWideString.
                Result=WriteWideString("True", Width);
            }
            else
            {
                Result = WriteWideString("False", Width);
            }
            return Result;    
        }
        
        /// <summary>
        /// Writes the decimal text right-aligned in Width, e.g. Val 42 with Width 5 writes three
        /// spaces, then 42.
        /// </summary>
        public Text WriteInteger(int Val, int Width)
        {
            Text Result = WriteWideString(Convert.ToString(Val), Width);
            return Result;    
        }
        
        /// <summary>
        /// Right-aligns S in Width columns by first writing Width minus its length in spaces; a
        /// null S counts as length 0. Example: "True" with Width 6 writes two spaces, then True. A
        /// string longer than Width is written whole with no padding, and a Width of zero or less
        /// disables padding.
        /// </summary>
        public Text WriteWideString(string S, int Width)
        {
            Text Result = default(Text);
            if ((Mode & RtlSystem.fmOutput) != 0)
            {
                if (Width > (int)0)
                {
                    WriteSpaces(Width-(S?.Length ?? (int)0));
                }
                Writer.Write(S);
            }
            else
            {
                RtlSystem.SetInOutRes(105);
            }
            Result=this;
            return Result;    
        }
        
        public Text WriteAnsiString(AnsiString S, int Width)
        {
            // AnsiStrToStr converts the ANSI data to a string before the common padding and write.
            Text Result = WriteWideString(RtlSystem.AnsiStrToStr(S.Data), Width);
            return Result;    
        }
        
        public Text WriteShortString(ShortString s, int Width)
        {
            // ArrToStr turns the byte array into a string before the common padding and write.
            Text Result = WriteWideString(RtlSystem.ArrToStr(s.Data), Width);
            return Result;    
        }
        
        /// <summary>
        /// With Prec above 0, the composite format "{0,Width:F Prec}" already pads to Width, so
        /// WriteWideString adds nothing: 3.14159 with Width 8 and Prec 2 gives "    3.14". A
        /// negative Width left-aligns in the format and skips padding in WriteWideString.
        /// </summary>
        public Text WriteFloat(double Val, int Width, int Prec)
        {
            Text Result;
            if (Prec > (int)0)
            {
                Result=WriteWideString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0," + Width.ToString() + ":F" + Prec.ToString() + "}", Val), Width);
            }
            else
            {
                // Otherwise the value is written in scientific form with 14 fraction digits and an
                // exponent of at least four digits, then padded to Width: 1234.5 becomes
                // 1.23450000000000E+0003.
                Result = WriteWideString(Val.ToString("0." + RtlSystem.StringOfChar('0', 
                    (int)14) + "E+" + RtlSystem.StringOfChar('0', (int)4), System.Globalization.CultureInfo.InvariantCulture), 
                    Width);
            }
            return Result;    
        }
        
        /// <summary>
        /// Formats and pads a 64-bit signed value like WriteInteger does.
        /// </summary>
        public Text WriteInt64(long Val, int Width)
        {
            Text Result = WriteWideString(Convert.ToString(Val), Width);
            return Result;    
        }
        
        /// <summary>
        /// Formats and pads an unsigned 64-bit value like WriteInteger does.
        /// </summary>
        public Text WriteUInt64(ulong Val, int Width)
        {
            Text Result = WriteWideString(Convert.ToString(Val), Width);
            return Result;    
        }
        
        /// <summary>
        /// Flushes after every line end, so output written line by line reaches the underlying
        /// stream without a separate Flush call.
        /// </summary>
        public void WriteLn()
        {
            if ((Mode & RtlSystem.fmOutput) != 0)
            {
                Writer.WriteLine();
                Writer.Flush();
            }
            else
            {
                RtlSystem.SetInOutRes(105);
            }
        }
        
        /// <summary>
        /// A count of zero or less writes nothing, which is how over-long values end up unpadded.
        /// It does not check Mode, so callers check it first.
        /// </summary>
        protected internal void WriteSpaces(int Count)
        {
            if (Count > (int)0)
            {
                Writer.Write(new string(' ', Count));
            }
        }
        
        public Text()
        {
        }
        /// <summary>
        /// Forces the System unit's class constructor to run before the default line break style is
        /// set.
        /// </summary>
        static Text()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            DefaultTextLineBreakStyle=TTextLineBreakStyle.tlbsCRLF;
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Subclass of ERuntimeError with no members of its own; its constructors forward the message
    /// and inner exception unchanged.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EFileNotFound : ERuntimeError
    {
        
        public EFileNotFound()
        {
            
        }
        
        public EFileNotFound(string message):base(message)
        {
            
        }
        
        public EFileNotFound(string message, Exception innerException):base(message, innerException)
        {
            
        }
        static EFileNotFound()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Root of the exception types here, deriving directly from Exception. Its static constructor,
    /// like each subclass's, runs the System unit's class constructor first.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class ERuntimeError : Exception
    {
        public ERuntimeError()
        {
            
        }
        public ERuntimeError(string message):base(message)
        {
            
        }
        public ERuntimeError(string message, Exception innerException):base(message, innerException)
        {
            
        }
        
        static ERuntimeError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EInvalidFilename : ERuntimeError
    {
        
        public EInvalidFilename()
        {
            
        }
        
        public EInvalidFilename(string message):base(message)
        {
            
        }
        
        public EInvalidFilename(string message, Exception innerException):base(message, innerException)
        {
            
        }
        static EInvalidFilename()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class ETooManyOpenFiles : ERuntimeError
    {
        
        public ETooManyOpenFiles()
        {
            
        }
        
        public ETooManyOpenFiles(string message):base(message)
        {
            
        }
        
        public ETooManyOpenFiles(string message, Exception innerException):base(message, innerException)
        {
            
        }
        static ETooManyOpenFiles()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EAccessDenied : ERuntimeError
    {
        
        public EAccessDenied()
        {
            
        }
        
        public EAccessDenied(string message):base(message)
        {
            
        }
        
        public EAccessDenied(string message, Exception innerException):base(message, innerException)
        {
            
        }
        static EAccessDenied()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EEndOfFile : ERuntimeError
    {
        
        public EEndOfFile()
        {
            
        }
        
        public EEndOfFile(string message):base(message)
        {
            
        }
        
        public EEndOfFile(string message, Exception innerException):base(message, innerException)
        {
            
        }
        static EEndOfFile()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EDiskFull : ERuntimeError
    {
        
        public EDiskFull()
        {
            
        }
        
        public EDiskFull(string message):base(message)
        {
            
        }
        
        public EDiskFull(string message, Exception innerException):base(message, innerException)
        {
            
        }
        
        
        static EDiskFull()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EFileNotOpenForInput : ERuntimeError
    {
        
        public EFileNotOpenForInput()
        {
            
        }
        
        public EFileNotOpenForInput(string message):base(message)
        {
            
        }
        
        public EFileNotOpenForInput(string message, Exception innerException):base(message, innerException)
        {
            
        }
        
        
        static EFileNotOpenForInput()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EFileNotOpenForOutput : ERuntimeError
    {
        
        public EFileNotOpenForOutput()
        {
            
        }
        
        public EFileNotOpenForOutput(string message):base(message)
        {
            
        }
        
        public EFileNotOpenForOutput(string message, Exception innerException):base(message, innerException)
        {
            
        }
        static EFileNotOpenForOutput()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// Another ERuntimeError subclass whose constructors only pass arguments through.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]public class EInvalidInput : ERuntimeError
    {
        
        public EInvalidInput()
        {
            
        }
        
        public EInvalidInput(string message):base(message)
        {
            
        }
        
        public EInvalidInput(string message, Exception innerException):base(message, innerException)
        {
            
        }
        
        static EInvalidInput()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }
    }
}
