using System;

namespace WelleVia.Remote.Device.Files
{
    /// <summary>
    /// Описывает объект на устройстве (файл)
    /// </summary>
    public class DevFileItem
    {
        /// <summary>
        /// Полный путь
        /// </summary>
        public readonly string FullPath;
        /// <summary>
        /// Имя файла в файловой системе
        /// </summary>
        public readonly string Name;
        /// <summary>
        /// Тип файла например trajektory, norad ...
        /// </summary>
        public readonly string Type;
        /// <summary>
        /// Длина файла
        /// </summary>
        public readonly int Size;

        public DevFileItem(string path, string name, string type, string size)
        {
            FullPath = path;
            Name = name;
            Type = type;
            int otvet;
            // An empty or non-numeric size leaves Size at 0.
            if (int.TryParse(size, out otvet))
                Size = otvet;
        }

        public DevFileItem(string path, string name) : this (path, name, string.Empty, string.Empty)
        {}
    }
}
