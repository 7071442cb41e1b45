/*
 * Constants for reading a compound document: directory entry kinds, red and black tree node
 * colors, and reserved FAT sector markers.
 */
namespace ExcelDataReader.Core
{
    internal enum STGTY : byte
    {
        STGTY_INVALID = 0,
        STGTY_STORAGE = 1,
        STGTY_STREAM = 2,
        STGTY_LOCKBYTES = 3,
        STGTY_PROPERTY = 4,
        STGTY_ROOT = 5,
    }

    internal enum DECOLOR : byte
    {
        DE_RED = 0,
        DE_BLACK = 1,
    }

    internal enum FATMARKERS : uint
    {
        FAT_EndOfChain = 0xFFFFFFFE,
        FAT_FreeSpace = 0xFFFFFFFF,
        FAT_FatSector = 0xFFFFFFFD,
        FAT_DifSector = 0xFFFFFFFC
    }
}
