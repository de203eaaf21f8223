namespace DfrLibrary
{
    /// <summary>
    /// Описывает результат сканирования
    /// </summary>
    public class AnalizeResult
    {
        /// <summary>
        /// Создание класса результатов сканирования
        /// </summary>
        public AnalizeResult()
        {
            // All tallies start at zero and are then changed only by the file and group nodes as
            // files are checked or deleted.
            DoublesSize = 0;
            DoublesCount = 0;
            CurrentSize = 0;
            CurrentCount = 0;
            // Found counts every scanned file, while Doubles counts only the files that sit in
            // duplicate groups.
            FoundSize = 0;
            FoundCount = 0;
            // Checked and Deleted are updated as files are marked or removed, so they must stay in
            // step with the per-group tallies.
            CheckedSize = 0;
            CheckedCount = 0;
            DeletedSize = 0;
            DeletedCount = 0;
        }

        /// <summary>
        /// Размер дубликатов
        /// </summary>
        public long DoublesSize { get; set; }
        /// <summary>
        /// Число дубликатов
        /// </summary>
        public int DoublesCount { get; set; }

        /// <summary>
        /// Размер обработанных в данный момент файлов
        /// </summary>
        public long CurrentSize { get; set; }
        /// <summary>
        /// Число обработанных в данный момент файлов
        /// </summary>
        public int CurrentCount { get; set; }
        /// <summary>
        /// Размер найденных файлов
        /// </summary>
        public long FoundSize { get; set; }
        /// <summary>
        /// Число найденных файлов
        /// </summary>
        public int FoundCount { get; set; }

        /// <summary>
        /// Размер помеченных файлов на удаление
        /// </summary>
        public long CheckedSize { get; set; }
        /// <summary>
        /// Число помеченных на удаление файлов
        /// </summary>
        public int CheckedCount { get; set; }
        /// <summary>
        /// Размер удалённых файлов
        /// </summary>
        public long DeletedSize { get; set; }
        /// <summary>
        /// Число удалённых файлов
        /// </summary>
        public int DeletedCount { get; set; }

    }
}
