using System.Collections.Generic;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// XML shape of one group: Name and Ident are attributes, and its blocks sit under a Blocks
    /// element.
    /// </summary>
    public class FrmGroup
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute("Ident")]
        public string Ident = string.Empty;

        /// <summary>
        /// There is no initializer, so the list stays null when the Blocks element is absent.
        /// GetFrmTaskConfig iterates it without a null check.
        /// </summary>
        [XmlArray("Blocks")]
        [XmlArrayItem("Block", typeof(FrmBlock))]
        public List<FrmBlock> blocks { get; set; }
    }

    public class FrmBlock
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute("Ident")]
        public string Ident = string.Empty;
        /// <summary>
        /// Not serialized, so every block starts at font size 20 and black until code changes it.
        /// </summary>
        [XmlIgnore]
        public int fontSize = 20;
        [XmlIgnore]
        public System.Windows.Media.Color color = System.Windows.Media.Colors.Black;

        /// <summary>
        /// The element name picks the subtype: Task, Text and Ref become FrmTaskConfig,
        /// FrmTextConfig and FrmRefConfig.
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem("Task", typeof(FrmTaskConfig))]
        [XmlArrayItem("Text", typeof(FrmTextConfig))]
        [XmlArrayItem("Ref", typeof(FrmRefConfig))]
        public List<FrmItemBase> tasks { get; set; }
    }

    public class FrmItemBase
    {
        [XmlAttribute("Ident")]
        public string Ident = string.Empty;
    }

    public class FrmTextConfig : FrmItemBase
    {
        [XmlAttribute]
        public string File { get; set; }
    }
    public class FrmRefConfig : FrmItemBase
    {
        [XmlAttribute]
        public string Text { get; set; }
        [XmlAttribute]
        public string File { get; set; }
    }

    public class FrmTaskConfig : FrmItemBase
    {
        [XmlAttribute]
        public string Class { get; set; }
        [XmlAttribute]
        public string SubTask { get; set; }
        [XmlAttribute]
        public string Texts { get; set; }
        [XmlAttribute]
        public string Manual { get; set; }

        /// <summary>
        /// Runtime only and null after loading. GetFrmTaskConfig reads its first entry, so it must
        /// hold at least one entry before that lookup.
        /// </summary>
        [XmlIgnore]
        public List<FrameworkClasses.ModuleBase.TaskEntry> moduleItems = null;
    }
    public class GraphicsTheme
    {
        [XmlArray("GraphicsItems")]
        [XmlArrayItem("GraphicsItem", typeof(BrushLinearGradient))]
        public List<BrushLinearGradient> graphicsItems = new List<BrushLinearGradient>();

        public void Init()
        {
            foreach (var item in this.graphicsItems)
            {
                if (item.ItemType == GraphicsItemBase.EnumItemType.BrushLinearGradient)
                {
                    BrushLinearGradient brush = item;
                }
            }
        }
        /// <summary>
        /// Vraci brush podle jeho nazvu
        /// </summary>
        public System.Windows.Media.Brush GetBrush(string name)
        {
            // The first item whose name matches exactly, case included, wins. Returns null when
            // none does.
            foreach (var item in this.graphicsItems)
            {
                if (name == item.name)
                {
                    return item.Brush;
                }
            }
            return null;
        }
    }

    public class GraphicsItemBase
    {
        [XmlAttribute("Name")]
        public string name = string.Empty;
        /// <summary>
        /// Defaults to the only non-None kind, so an item without the attribute is treated as a
        /// linear gradient.
        /// </summary>
        [XmlAttribute("ItemType")]
        public EnumItemType ItemType = EnumItemType.BrushLinearGradient;

        public enum EnumItemType
        {
            None = 0,
            BrushLinearGradient,
        }
    }

    public class BrushLinearGradient : GraphicsItemBase
    {
        [XmlElement("Start")]
        public BrushColorPoint start = new BrushColorPoint();
        /// <summary>
        /// The "Stop" element holds the end point of the gradient, not a color stop.
        /// </summary>
        [XmlElement("Stop")]
        public BrushColorPoint end = new BrushColorPoint();

        [XmlArray("ColorStops")]
        [XmlArrayItem("ColorStop", typeof(BrushColorStop))]
        public List<BrushColorStop> stops = new List<BrushColorStop>();


        private System.Windows.Media.LinearGradientBrush brush = null;
        public BrushLinearGradient()
        {
        }
        [XmlIgnore]
        public System.Windows.Media.LinearGradientBrush Brush
        {
            get
            {
                // Built on first read and then cached, so later edits to start, end or stops are
                // not picked up.
                if (this.brush == null)
                {
                    // The points go into the brush unchanged. With the default mapping mode they
                    // are fractions of the painted area, e.g. (0,0) to (0,1) runs top to bottom.
                    this.brush = new System.Windows.Media.LinearGradientBrush()
                    {
                        StartPoint = new System.Windows.Point() { X = this.start.x, Y = this.start.y },
                        EndPoint = new System.Windows.Point() { X = this.end.x, Y = this.end.y }
                    };
                    foreach (BrushColorStop item in this.stops)
                    {
                        // Every stop is fully opaque; only r, g and b come from the file.
                        brush.GradientStops.Add(new System.Windows.Media.GradientStop()
                        {
                            Color = System.Windows.Media.Color.FromArgb(255, item.r, item.g, item.b),
                            Offset = item.offset
                        });
                    }

                }
                return this.brush;
            }
            private set
            {
                this.brush = value;
            }
        }
    }
    public class BrushColorPoint
    {
        [XmlAttribute]
        public double x;
        [XmlAttribute]
        public double y;
    }
    public class BrushColorStop
    {
        [XmlAttribute]
        public byte r;
        [XmlAttribute]
        public byte g;
        [XmlAttribute]
        public byte b;
        [XmlAttribute]
        public double offset;
    }
}
