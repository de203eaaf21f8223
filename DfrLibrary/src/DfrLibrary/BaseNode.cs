namespace DfrLibrary
{
    /// <summary>
    /// Описывает базовый класс записи в KNode контрола
    /// </summary>
    public class BaseNode
    {
        /// <summary>
        /// Длина файла/группы дубликатов
        /// </summary>
        public long size { get; set; }
        /// <summary>
        /// Имя файла/группы дубликатов
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Статус соответствия
        /// </summary>
        public virtual StatusNode status { get; set; }
        /// <summary>
        /// Статус флажка
        /// </summary>
        public virtual System.Windows.Forms.CheckState checkState { get; set; }
    }
}
