using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Путь к прототипу
    /// </summary>
    internal class PrototypePath
    {
        private string _filePath;
        
        /// <summary>
        /// Ссылка на файл.
        /// </summary>
        internal FileLink FileLink { get; private set; }

        /// <summary>
        /// Путь к файлу
        /// </summary>
        internal string Path => FileLink?.FullFilePath ?? _filePath;

        /// <summary>
        /// Путь к прототипу по файлу.
        /// </summary>
        /// <param name="filepath"> Путь к файлу. </param>
        public PrototypePath(string filepath)
        {
            _filePath = filepath;
        }

        /// <summary>
        /// Путь к прототипу по ссылке.
        /// </summary>
        /// <param name="fileLink"> Ссылка на файл.</param>
        public PrototypePath(FileLink fileLink)
        {
            // Built from a link, _filePath stays null, so Path depends entirely on the link.
            FileLink = fileLink;
        }

        /// <summary>
        /// Обновить ссылку на файл.
        /// </summary>
        /// <param name="fileLink"> Ссылка на файл. </param>
        internal void UpdateLink(FileLink fileLink)
        {
            // After this call Path follows the new link and no longer the original file path.
            FileLink = fileLink;
        }
    }
}
