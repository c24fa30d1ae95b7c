namespace Converter
{
    /// <summary>
    /// The download-and-convert engine that loads the window. The form hands it the user's requests.
    /// </summary>
    public interface IConverterEngine
    {
        void Start(string Urls, string SaveFolder, int Format, bool LowQuality, bool KeepVideo, bool UpdateItunes);

        void Cancel(uint ID);

        void Redownload(uint ID);

        void OpenSoundEditor(string FilePath);

        void SaveFormConfig(int Sizex, int Sizey, int PositionX, int PositionY, int OpacityPercent, int OnTop, bool LowQuality, int CurrentFormat, bool KeepVideo, bool UpdateItunes);
    }
}
