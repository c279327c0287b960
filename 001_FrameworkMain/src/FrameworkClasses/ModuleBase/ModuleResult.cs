/*
 * Plain data classes that describe a module's display content: groups of items, where each group
 * and item carries the user type it requires and an enabled state. Item subclasses add text, block
 * markers, images and lines, each with default sizes and colors.
 */
using System.Collections.Generic;

using FrameworkClasses.Common;

namespace FrameworkClasses.ModuleBase {
    public class ModuleItemPermit {
        public FrameworkConstsBase.EnumUserType requestUserType = FrameworkConstsBase.EnumUserType.None;
        /// <summary>
        /// Starts as Hide, so a group or item is hidden until enabled is set.
        /// </summary>
        public FrameworkConstsBase.EnumTaskEnabled enabled = FrameworkConstsBase.EnumTaskEnabled.Hide;
    }

    public class ModuleGroup : ModuleItemPermit {
        public string name = string.Empty;
        public List<ModuleItem> items = new List<ModuleItem>();
    }

    public class ModuleItem : ModuleItemPermit {
        public bool spaceAfter = false;
    }
    
    public class ModuleItemText : ModuleItem {
        public string[] texts = null;
        /// <summary>
        /// Default text size 20 in black; images default to 320 by 240 and lines to width 100 with
        /// thickness 5.
        /// </summary>
        public int fontSize = 20;
        public System.Windows.Media.Color color = System.Windows.Media.Colors.Black;
    }

    public class ModuleItemBlock : ModuleItem {
        public enum EnumBlock { None, BeginVer, BeginHor, End }
        public EnumBlock block = EnumBlock.None;
    }

    public class ModuleItemImage : ModuleItem {
        public string[] names = null;
        public int width = 320;
        public int height = 240;
    }

    public class ModuleItemLine : ModuleItem {
        public int width = 100;
        public int StrokeThickness = 5;
        public System.Windows.Media.Color color = System.Windows.Media.Colors.Black;
    }
}
