/*
 * Holds the key that carries the zip.exe path.
 */
namespace Brarimex.Component.ProcessEx
{
    public class DsProcessExParameter
    {
        public const string ZipExeFilePath = "Brarimex.Component.ProcessEx.ZipExeFilePath";
    }
}
