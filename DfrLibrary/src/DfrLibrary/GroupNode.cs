using System.Collections.Generic;
using System.Windows.Forms;

namespace DfrLibrary
{
    /// <summary>
    /// Описывает класс группы дубликатов
    /// </summary>
    public class GroupNode : BaseNode
    {
        /// <summary>
        /// Создание группы дубликатов
        /// </summary>
        /// <param name="filenode">Файл - оригинал в группе дубликатов</param>
        public GroupNode(FileNode filenode)
        {
            // The tallies start at zero before AddNode, so Size ends up equal to the first file's
            // size.
            Size = 0;
            CheckedCount = 0;
            CheckedSize = 0;
            DeleteCount = 0;
            DeletedSize = 0;
            original = filenode;
            Files = new List<FileNode>();
            // The starting original becomes the first file and gets its group link set here.
            AddNode(original);
        }

        /// <summary>
        /// Номер группы
        /// </summary>
        public int groupNumber { get; set; }
        
        /// <summary>
        /// Описывает файл - оригинал в группе дубликатов
        /// </summary>
        public FileNode original { get; set; }

        /// <summary>
        /// Делает отметки у всех файлов в группе согласно состоянию группы
        /// </summary>
        public void CheckChild()
        {
            for (int i = Files.Count - 1; i >= 0; i--)
            {
                FileNode file = Files[i];
                // Each file's own setter updates the tallies; deleted files always stay unchecked.
                file.checkState = this.checkState;
            }
            // The original is used to recalculate the group flag, so it must still belong to this
            // group.
            original.CheckParrent();
        }

        /// <summary>
        /// Отмечает всех дочерних файлов, кроме оригинала
        /// </summary>
        public void CheckAll()
        {
            for (int i = Files.Count - 1; i >= 0; i--)
            {
                FileNode file = Files[i];
                // The original stays untouched, keeping one copy per group.
                if (file != original) //если это не оригинал, то проставляет все остальные состояние "Отмеченно"
                {
                    file.checkState = CheckState.Checked;
                }

            }
            original.CheckParrent();
        }

        /// <summary>
        /// Снимает отметки у всех дочерних файлов, включая оригинал
        /// </summary>
        public void UnCheckSelected()
        {
            for (int i = Files.Count - 1; i >= 0; i--)
            {
                FileNode file = Files[i];
                file.checkState = CheckState.Unchecked;
            }
            original.CheckParrent();
        }

        /// <summary>
        /// Ставит отметки у всех дочерних файлов группы, включая оригинал
        /// </summary>
        public void CheckSelected()
        {
            for (int i = Files.Count - 1; i >= 0; i--)
            {
                FileNode file = Files[i];
                file.checkState = CheckState.Checked;
            }
            original.CheckParrent();
        }

        /// <summary>
        /// Получает раззмер группы в байтах
        /// </summary>
        public long Size { get; set; }
        /// <summary>
        /// Число помеченных на удаление файлов в группе
        /// </summary>
        public int CheckedCount { get; set; }
        /// <summary>
        /// Размер помеченных для удаления файлов в группе
        /// </summary>
        public long CheckedSize { get; set; }
        /// <summary>
        /// Число удалённых файлов в группе
        /// </summary>
        public int DeleteCount { get; set; }
        /// <summary>
        /// Размер удалённых файлов в группе
        /// </summary>
        public long DeletedSize { get; set; }
        /// <summary>
        /// Описывает HASH для группы
        /// </summary>
        public string HASH { get; set; }
        /// <summary>
        /// Вовзращает число файлов в группе
        /// </summary>
        public int Count
        {
            get { return Files.Count; }
        }
        /// <summary>
        /// Описывает коллекцию файлов в группе
        /// </summary>
        public List<FileNode> Files { get; private set; }

        /// <summary>
        /// Добавляет файл в группу, подсчитывает размер группы
        /// </summary>
        /// <param name="fileNode">Файл</param>
        public void AddNode(FileNode fileNode)
        {

            Files.Add(fileNode);
            fileNode.group = this;
            // Size is the sum of the files' sizes, so a file's size must be set before it is
            // added.
            Size += fileNode.size;
        }

        /// <summary>
        /// Удаляет файл из группы, подсчитывает размер группы
        /// </summary>
        /// <param name="fileNode">Файл</param>
        public void RemoveNode(FileNode fileNode)
        {
            // The removed file keeps its group link and its check tallies; only Size is adjusted.
            Size -= fileNode.size;
            Files.Remove(fileNode);

        }

        /// <summary>
        /// Очищает группу дубликатов размер обнуляет
        /// </summary>
        public void ClearNodes()
        {
            // Clearing leaves the check and delete tallies and the original as they were.
            this.Files.Clear();
            Size = 0;
        }
    }
}
