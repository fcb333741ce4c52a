/*
 * Plain holder for a result folder path and three output-format flags, with no logic of its own.
 */
namespace WELNOVIA.GlobalConfig
{
    /// <summary> 结果文件的保存设置：路径及是否保存Excel、TXT、CSV </summary>
    public class FileSave
    {
        public string Path;
        public bool Excel;
        public bool TXT;
        public bool CSV;
    }
}
