using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using CommonLibrary;

namespace DfrLibrary
{
    /// <summary>
    /// Описывает файл в KNode контроле
    /// </summary>
    public class FileNode:BaseNode
    {
        /// <summary>
        /// Создание файла в контроле
        /// </summary>
        /// <param name="analizeresult">Экземпляр результата сканирования</param>
        public FileNode(AnalizeResult analizeresult)
        {
            // The shared result object is updated by every check and delete on this file, so all
            // files of one scan must share one instance.
            this.analizeResult = analizeresult;
            this.MD5HASH = string.Empty;
            // Each plugin writes at most one result for this file, since the dictionary is keyed
            // by plugin.
            results = new Dictionary<IPlugin, ResultFileInfo>();
        }
        
        /// <summary>
        /// Экземпляр результата сканирования
        /// </summary>
        public AnalizeResult analizeResult { get; set; }

        /// <summary>
        /// Описание файла полное имя
        /// </summary>
        private string fullname = "";
        /// <summary>
        /// Получает или задает полное имя файла
        /// </summary>
        public string fullName
        {
            get { return fullname; }
            set
            {   
                fullname = value;
                // The folder path is derived every time the full name is set; it is null when the
                // name has no directory part, such as a bare root.
                path = System.IO.Path.GetDirectoryName(fullname);
            }
        }
        /// <summary>
        /// Экземпляр группы дубликатов
        /// </summary>
        public GroupNode group { get; set; }
        /// <summary>
        /// Описание файла результат плагинов
        /// </summary>
        public Dictionary<IPlugin, ResultFileInfo> results { get; set; }
        /// <summary>
        /// Дата модификации
        /// </summary>
        public DateTime lastmodified { get; set; }
        /// <summary>
        /// Путь к папке с файлом
        /// </summary>
        public string path { get; private set; }
        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime created { get; set; }
        /// <summary>
        /// Высота файла(для аудио)
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// Описание файла HASH
        /// </summary>
        public string MD5HASH { get; set; }
        /// <summary>
        /// Расширение файла
        /// </summary>
        public string extension { get; set; }
        /// <summary>
        /// Описание файла картинка для превью в информационной панели
        /// </summary>
        public string preview { get; set; }
        /// <summary>
        /// Экземпляр картинки эскиза для описания файла в информационной панели
        /// </summary>
        public Image previewImage { get; set; }

        // Статус флажка
        private CheckState checkstate;

        /// <summary>
        /// Получает или задает состояние флагка. Вычисляет статус группы дубликатов, анализирует размер проверенного, подсчет проверенных файлов
        /// </summary>
        public override CheckState checkState
        {
            get { return checkstate; }

            set
            {
                CheckState oldstate = checkstate;
                // A deleted file can never be checked again, and returning here keeps the tallies
                // from counting it twice.
                if (status == StatusNode.Deleted)
                {
                    checkstate = CheckState.Unchecked;
                    return;
                }
                checkstate = value;

                // Tallies move only on a real change, so setting the same state twice never
                // double-counts.
                if (checkstate != oldstate)
                {
                    // A file with no group changes its flag but leaves the totals untouched.
                    if (group != null)
                    {

                        // Only a file that was checked is taken off, so moving from Checked to
                        // Indeterminate subtracts, but moving from Unchecked to Indeterminate
                        // leaves the tallies as they are.
                        if (checkstate == CheckState.Checked)
                        {
                            group.CheckedCount += 1;
                            group.CheckedSize += this.size;
                            analizeResult.CheckedCount += 1;
                            analizeResult.CheckedSize += this.size;

                        }
                        else if (oldstate == CheckState.Checked)
                        {
                            group.CheckedCount -= 1;
                            group.CheckedSize -= this.size;
                            analizeResult.CheckedCount -= 1;
                            analizeResult.CheckedSize -= this.size;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Получает или задает статус соответствия. Вычисляет статусы на удаленее, фитрует проверенные, анализирует размер удаленного, подсчет файлов удаленных, размер проверенного, подсчет проверенных файлов размер дубликатов, подсчет дубликатов
        /// </summary>
        public override StatusNode status 
        {
            get
            {
                return base.status;
            }
            set
            {
                base.status = value;
                if (base.status == StatusNode.Deleted)
                {
                    CheckState oldstate = checkstate;
                    // The field is written directly to skip the setter's own tally logic; the
                    // check is taken off by hand on the lines below.
                    checkstate = CheckState.Unchecked;
                    // Assumes the file belongs to a group; a null group throws here.
                    group.DeleteCount += 1;
                    group.DeletedSize += this.size;
                    analizeResult.DeletedCount += 1;
                    analizeResult.DeletedSize += this.size;

                    // The check is taken off only when the file was checked before it was
                    // deleted.
                    if (oldstate == CheckState.Checked)
                    {
                        group.CheckedCount -= 1;
                        group.CheckedSize -= this.size;
                        analizeResult.CheckedCount -= 1;
                        analizeResult.CheckedSize -= this.size;
                    }

                    // Deleting the last live file of a group leaves the duplicate totals as they
                    // are.
                    if (group.DeleteCount < group.Files.Count)
                    {
                        analizeResult.DoublesCount -= 1;
                        analizeResult.DoublesSize -= this.size;
                        
                    }

                    // The group's flag is refreshed before a new original is chosen.
                    CheckParrent();

                    // If the deleted file was the group's original, a surviving copy is made the
                    // new original.
                    OriginalDetector.DetectOriginal(this);
                }
            }
        }
        
        /// <summary>
        /// Проверяет состояние родительской группы по состояниям дочерних файлов
        /// </summary>
        public void CheckParrent()
        {
            if(group!=null)
             {
                group.checkState = this.checkState;
                if(group.CheckedCount==0)
                {
                    group.checkState = CheckState.Unchecked;
                }
                else
                {
                    if(group.CheckedCount == group.Files.Count-group.DeleteCount)
                    {
                        group.checkState = CheckState.Checked;
                    }
                    else
                    {
                        group.checkState = CheckState.Indeterminate;
                    }
                }
            }
        }
    }
}
