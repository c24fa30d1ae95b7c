// Stand-in for the native engine's side of ReportItemStatus: the raw status record
// (Converter.ConvertItemStatus), the engine's 28-byte string (std.ba) and Module1.cnf, which
// gives a char* to that string's text. Laid out as the comment above ReportItemStatus says.
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>A 28-byte native string whose first field points at NUL-terminated UTF-16 text.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public unsafe struct ba
    {
        public char* Text;
    }
}

public static unsafe class Module1
{
    public static char* cnf(std.ba* str)
    {
        return str->Text;
    }
}

namespace Converter
{
    [StructLayout(LayoutKind.Explicit, Size = 136)]
    public struct ConvertItemStatus
    {
        [FieldOffset(0)] public uint ID;
        [FieldOffset(8)] public int State;
        [FieldOffset(16)] public int Downloaded;
        [FieldOffset(20)] public int Converted;
        [FieldOffset(24)] public std.ba Status;
        [FieldOffset(52)] public std.ba Error;
        [FieldOffset(80)] public std.ba Name;
        [FieldOffset(108)] public std.ba Artist;
    }
}
