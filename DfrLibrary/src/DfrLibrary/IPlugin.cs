using System;

namespace DfrLibrary
{
    public enum StatusNode : int { Nothing = 0, Deleted = 1, HardLinked = 2, Error = 3, Copied = 4, Moved = 5 }

    /// <summary>
    /// The contract for a comparison plugin: it reads a file's details, compares two results, and
    /// can be switched off through Enable.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Информация о плагине.
        /// </summary>
        PluginInfo PluginInfo { get; }

        /// <summary>
        /// Получает информацию о файле.
        /// </summary>
        ResultFileInfo GetFileInfo(string file);
        
        /// <summary>
        /// Отображает модельную форму настроек.
        /// </summary>
        void ShowSetting(object owner);
        
        /// <summary>
        /// останавливает сравнение.
        /// </summary>
        void CancelCompare();

        /// <summary>
        /// включает или выключает функцию IsEquals.
        /// </summary>
        bool Enable { get; set; }

        /// <summary>
        /// Сравнивает сканированные файлы.
        /// </summary>
        bool IsEquals(object originalResult, object secondResult, Progress progress);
        
        /// <summary>
        /// Создаёт превью для данного файла. 
        /// Должна вернуть путь для html с описанием.
        /// </summary>
        string GetPreview(object fileresult, FileNode filenode);
    }
}
