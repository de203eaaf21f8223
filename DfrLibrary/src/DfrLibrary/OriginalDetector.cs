using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DfrLibrary
{
    /// <summary>
    /// Реализует метод автоопределения оригинального файла
    /// </summary>
    public class OriginalDetector
    {

        /// <summary>
        /// Проверяет, является ли файл оригиналом в группе дубликатов
        /// </summary>
        /// <param name="node">Файл</param>
        public static void DetectOriginal(FileNode node)
        {
            // Nothing happens for a file that has not been deleted.
            if (node.status == StatusNode.Deleted)
            {
                if (node.group.original == node)
                {
                    // With auto-detect off, the loop below picks the last surviving file in list
                    // order, and the original stays unchanged if every file is deleted.
                    if (Settings.settings.UseAutoDefainOriginal)
                    {
                        IsOriginal(node.group,false);
                    }
                    else
                    {
                        foreach (FileNode file in node.group.Files)
                        {
                            if (file.status != StatusNode.Deleted)
                            {
                                node.group.original = file;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод автоопределения оригинального файла
        /// </summary>
        /// <param name="group">Группа дубликатов</param>
        /// <param name="Checked">Выполнять ли пометку проверенных файлов</param>
        public static void IsOriginal(GroupNode group, bool Checked)
        {

            // The working copy is a new list, so removing from it leaves group.Files intact.
            List<FileNode> Files = new List<FileNode>(group.Files);

            //Оставляем только невыставленные на удаление файлы
            for (int i = Files.Count - 1; i >= 0; i--)
            {
                FileNode file = Files[i];
                if (file.status == StatusNode.Deleted)
                {
                    Files.Remove(file);
                }
                // Stops as soon as one file is left, even if deleted files remain earlier in the
                // list, so a deleted file can still end up chosen.
                if(Files.Count == 1)
                {
                    break;
                }
            }

            // The first file left is the default pick and also the point the rules compare
            // against; an empty group throws here.
            FileNode fileoriginal = Files[0];

            //если остался только один файл, то определение завершено
            if (Files.Count == 1)
            {
                fileoriginal = Files[0];
            }
            else
            {

                //если есть излишки, то производится расчет по указанным параметрам
                foreach (Settings.WhichCopyItem item in Settings.settings.WhichCopyItems)
                {
                    if (item.IsEnable)
                    {
                        for (int i = Files.Count - 1; i >= 0; i--)
                        {
                            FileNode file = Files[i];

                            //перед разборкой ставим отметку на файл
                            if (Checked)
                            {
                                // With Checked, every file the loop reaches is marked before the
                                // rules run; the winner is unmarked at the end.
                                file.checkState = CheckState.Checked;
                            }
                            //если был предложен вариант с большим или меньшим количеством папок,
                            //то ищем с большим кол-вом в файле оригинала и другие файлы уберем из
                            //определения 
                            switch (item.Name)
                            {
                                case "name":
                                    {
                                        // A file stays only if its full path contains one of the
                                        // words separated by ';', compared in lower case; for
                                        // "backup;old", "C:\Old\a.txt" stays.
                                        string[] words = Settings.settings.FullPathContains.ToLower().Split(';');
                                        bool flag = false;
                                        foreach (string word in words)
                                        {
                                            if (file.fullName.ToLower().Contains(word))
                                            {
                                                flag = true;
                                                break;
                                            }
                                        }
                                        if (!flag)
                                        {
                                            Files.Remove(file);
                                        }
                                    }
                                    break;
                                case "filepath":
                                    if (Settings.settings.IsShortFilePath)
                                    {
                                        // With short paths preferred, a file whose folder part is
                                        // not shorter than the current pick's is dropped; for
                                        // example, with folder parts of 10 and 12 characters, the
                                        // 12-character one is dropped.
                                        if ((fileoriginal.fullName.Length - fileoriginal.name.Length) <= (file.fullName.Length - file.name.Length))
                                        {
                                            Files.Remove(file);
                                        }
                                    }
                                    else
                                    {
                                        if ((fileoriginal.fullName.Length - fileoriginal.name.Length) >= (file.fullName.Length - file.name.Length))
                                        {
                                            Files.Remove(file);
                                        }
                                    }
                                    break;
                                case "notcontains":
                                    // A file is dropped if its name holds any of the listed
                                    // characters, since each character of the setting is matched
                                    // on its own.
                                    if (file.name.IndexOfAny(Settings.settings.FullPathNotContains.ToCharArray()) > -1)
                                    {
                                        Files.Remove(file);
                                    }
                                    break;
                                case "original":
                                    switch (Settings.settings.DateModifyOrCreate)
                                    {
                                        case Settings.DateModifyCreate.createmore:
                                            // Files are always compared with fileoriginal, which
                                            // stays Files[0] until one file is left, so the pick
                                            // itself may also be removed.
                                            if (file.created >= fileoriginal.created)
                                            {
                                                Files.Remove(file);
                                            }
                                            break;
                                        case Settings.DateModifyCreate.createolder:
                                            if (file.created <= fileoriginal.created)
                                            {
                                                Files.Remove(file);
                                            }
                                            break;
                                        case Settings.DateModifyCreate.modifymore:
                                            if (file.lastmodified >= fileoriginal.lastmodified)
                                            {
                                                Files.Remove(file);
                                            }
                                            break;
                                        case Settings.DateModifyCreate.modifyolder:
                                            if (file.lastmodified <= fileoriginal.lastmodified)
                                            {
                                                Files.Remove(file);
                                            }
                                            break;
                                    }
                                    break;
                                case "filename": //Длина имени файла
                                    if (Settings.settings.IsShortFileName)
                                    {
                                        if (fileoriginal.name.Length <= file.name.Length)
                                        {
                                            Files.Remove(file);
                                        }
                                    }
                                    else
                                    {
                                        if (fileoriginal.name.Length >= file.name.Length)
                                        {
                                            Files.Remove(file); //если файл не длиннее, то мы его убираем
                                        }
                                    }
                                    break;
                            }
                            // Once one file is left it becomes the original, and the inner loop
                            // stops.
                            if (Files.Count == 1)
                            { //если условие выполнилось только для одного файла
                                fileoriginal = Files[0]; //выбираем его как оригинал
                                break;
                            }
                        }
                    }

                }

                // A rule may drop the pick itself while several files are left; the first file
                // left then becomes the original, so a dropped file is never chosen. A later rule
                // can empty the list once one file was chosen, and that choice then stands.
                if (Files.Count > 1 && !Files.Contains(fileoriginal))
                {
                    fileoriginal = Files[0];
                }
            }

            if (Checked)
            {
                // The original is always left unmarked so it is never deleted with its copies.
                fileoriginal.checkState = CheckState.Unchecked;
            }
            group.original = fileoriginal;
        }
    }
}
