/*
 * Reads a video-window layout from XML with XmlSerializer. Load ignores its own instance and
 * returns a new one, so it is called as new WinConfig().Load(file). The lists start empty, so
 * missing Blocks or Items elements give empty lists rather than null, and each Point is read from
 * X and Y elements.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace WinConfig
{
    /// <summary>
    /// 视频窗口布局（res\winconfig\n.xml）：Row 行 Col 列，Blocks 为合并块，
    /// 每块的 Items 为所含格子（X 列，Y 行），第一个是左上角，最后一个是右下角。
    /// </summary>
    public class WinConfig
    {
        public int Row { get; set; }
        public int Col { get; set; }
        public List<WinBlock> Blocks { get; set; } = new List<WinBlock>();

        public WinConfig Load(string file)
        {
            using (Stream stream = File.OpenRead(file))
            {
                return (WinConfig)new XmlSerializer(typeof(WinConfig)).Deserialize(stream);
            }
        }
    }

    public class WinBlock
    {
        public List<Point> Items { get; set; } = new List<Point>();
    }
}
