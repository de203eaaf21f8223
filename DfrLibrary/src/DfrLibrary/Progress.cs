using System;

namespace DfrLibrary
{
    /// <summary>
    /// Описывает прогресс 
    /// </summary>
    public class Progress
    {
        /// <summary>
        /// Создание описателя прогресса
        /// </summary>
        /// <param name="progressStr">Сообщение прогресса</param>
        public Progress(string progressStr)
        {
            // The percentage always starts at zero; callers raise it as work proceeds.
            ProgressStr = progressStr;
            // Kept as an int, so progress is reported in whole percent.
            Percent = 0;
        }

        /// <summary>
        /// Сообщение прогресса
        /// </summary>
        public string ProgressStr { get; set; }
        /// <summary>
        /// Процент завершения
        /// </summary>
        public int Percent { get; set; }
    }
}
