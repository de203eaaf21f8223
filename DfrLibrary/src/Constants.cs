using System;

/// <summary>
/// Строки программы
/// </summary>
public class Constants
{
    /// <summary>
    /// Экземпляр для доступа к строкам
    /// </summary>
    public static Constants constants = new Constants();

    public string dfrByte = "{0} Byte";
    public string dfrKB = "{0} KB";
    public string dfrMB = "{0} MB";
    public string dfrGB = "{0} GB";

    /// <summary>
    /// Версия: major, minor, revision, build, дата сборки
    /// </summary>
    public string setpWelcomeVersionValue = "Version: {0}.{1}.{3}.{2}, released on {4}";
}
