using Brarimex.Design.SettingsForm;

namespace Brarimex.Component.ProcessEx
{
    /// <summary>
    /// ProcessExForm_Vのインターフェースを表します
    /// </summary>
    public interface ProcessExForm_VI : DsSettingsForm_VI
    {
        /// <summary>
        /// zip.exeのファイルパスを取得または設定します
        /// </summary>
        string ZipExeFilePath { get; set; }
    }
}
