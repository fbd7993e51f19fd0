/*
 * Custom .NET format strings for date, time and combined text, in a separated and a compact
 * layout; both layouts are forms DateTimeConverter can parse.
 */
namespace GalroTec
{
    public class DateTimeFormatType
    {
        public const string Complete = "yyyy-MM-dd HH:mm:ss.FFF";
        public const string Simple = "yyyyMMdd HHmmss.FFF";
        public const string DateComplete = "yyyy-MM-dd";
        public const string DateSimple = "yyyyMMdd";
        public const string TimeComplete = "HH:mm:ss.FFF";
        public const string TimeSimple = "HHmmss.FFF";        
    }
}
