/*
 * Splits UTF-8 config text into lines once in UnpackHead, then returns one named block per
 * UnPackSingleConfig call, keeping a line cursor between calls; UnpackHead must run first, or the
 * line array is null.
 */
using System.Text;

namespace com.bribevex.Common.DataPacker
{
    /// <summary>
    /// 配置数据文件（文本）：一行 #配置名 开始一个配置，其后各行是它的json
    /// </summary>
    public class ConfigUnPacker
    {
        private readonly byte[] _bytes;
        private string[] _lines;
        private int _line;

        public ConfigUnPacker(byte[] bytes)
        {
            _bytes = bytes;
        }

        public void UnpackHead()
        {
            _lines = Encoding.UTF8.GetString(_bytes).Split('\n');
            _line = 0;
        }

        /// <summary>
        /// 取下一个配置，没有了返回false
        /// </summary>
        public bool UnPackSingleConfig(ref string name, ref string json)
        {
            // Lines before the first # header are skipped.
            while (_line < _lines.Length && !_lines[_line].StartsWith("#"))
            {
                _line++;
            }
            if (_line >= _lines.Length)
            {
                return false;
            }
            // Example: "#Game \r" gives the name Game; body lines below lose their trailing \r and
            // are rejoined with \n.
            name = _lines[_line++].TrimEnd('\r').Substring(1).Trim();
            StringBuilder builder = new StringBuilder();
            while (_line < _lines.Length && !_lines[_line].StartsWith("#"))
            {
                builder.Append(_lines[_line++].TrimEnd('\r')).Append('\n');
            }
            json = builder.ToString();
            return true;
        }
    }
}
