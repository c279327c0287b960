/*
 * Status values that are shown to the user, each able to turn itself into text. ValueAsString
 * returns a non-blank outText when one is set, and otherwise the subclass's ValueAsStringInt.
 * Subclasses format their own typed value: generic values with an optional formatter, a count out
 * of a maximum, an enum looked up in a table, doubles, truncated percentages, a 1:N ratio with
 * wrap-around, and time spans.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Media;

using XUtils.Time;

namespace FrameworkClasses.TaskBase {
    /// <summary>
    /// informations from all components (systems)
    /// class for set ValueAsString before GUI update on thread
    /// </summary>
    public class InfoItemBase {

        public virtual string Name { set; get; }
        public string ValueAsString {
            get {
                // Whitespace-only outText counts as not set and falls through to the formatted
                // value.
                if(!string.IsNullOrWhiteSpace(outText)) {
                    return outText;
                } else {
                    return ValueAsStringInt;
                }
            }
        }
        public virtual string ValueAsStringInt { get { return "---"; } }

        public string outText = string.Empty;

        public Color Color = Colors.Black;
        public bool Enable = true;

        /// <summary>
        /// The base Clear resets only Color; the generic override resets only Value and leaves
        /// Color as it is.
        /// </summary>
        public virtual void Clear() {
            this.Color = Colors.Black;
        }
    }

    public class InfoItemGener<T> : InfoItemBase {

        public override string ValueAsStringInt {
            get {
                // The null check only applies to reference or nullable T; a TimeSpan value is
                // never null, so after Clear it prints its default, 00:00:00.
                if(Value == null) {
                    return "---";
                } else {
                    // The optional delegate replaces ToString, for example to add units.
                    return delegateValueAsSpecial == null
                        ? Value.ToString() : delegateValueAsSpecial(Value);
                } 
            }
        }

        public T Value = default(T);

        public DelegateValueAsSpecial delegateValueAsSpecial = null;
        public delegate string DelegateValueAsSpecial(T t);

        public override void Clear() {
            Value = default(T);
        }
    }

    // Value from and to text
    public class InfoItemIntFromInt : InfoItemBase {

        public override string ValueAsStringInt {
            // For example, Value 3 and ValueMax 10 give "3 z 10".
            get { return this.Value.ToString() + " z " + this.ValueMax.ToString(); }
        }

        public int Value = 0;
        public int ValueMax = 0;

        public InfoItemIntFromInt() { }
    }

    public class InfoItemEnumToString<T> : InfoItemBase {

        public void Add(T t, string str) {
            keysValues.Add(t, str);
        }
        public Dictionary<T, string> keysValues = new Dictionary<T, string>();

        public override string ValueAsStringInt {
            get {
                // The indexer throws KeyNotFoundException when Value was never registered through
                // Add; Add throws when a key is added twice.
                return keysValues[Value].ToString();
            }
        }

        public T Value = default(T);
    }

    public class InfoItemDouble : InfoItemBase {

        public override string ValueAsStringInt {
            get {
                // Uses the fixed-point format with DesDigits decimals in the current culture, so
                // Value 2.36 with DesDigits 1 gives 2.4.
                return this.Value.ToString("F" + DesDigits);
            }
        }

        public double Value = 0;
        public int DesDigits = 1;

        public InfoItemDouble() { }
    }

    public class InfoItemDoubleAzPercent : InfoItemBase {
        public override string ValueAsStringInt {
            get {
                // Casting to int truncates toward zero, so 0.257 shows as 25%, not 26%.
                return ((int)(this.value * 100)) + "%";
            }
        }
        public double value = 0;

    }

    /// <summary>
    /// Shows its own int value, not the inherited TimeSpan Value; value 3 gives "1:3".
    /// </summary>
    public class InfoItemOneToX : InfoItemGener<TimeSpan> {
        public override string ValueAsStringInt {
            get {
                return "1:" + this.value;
            }
        }
        /// <summary>
        /// Plus counts up to valueMax and then wraps to 1 only when OverflowYes is set; Minus does
        /// the reverse from 1 to valueMax. With valueMax 10, Plus at 10 gives 1.
        /// </summary>
        public void Plus() {
            if(value < valueMax) {
                value++;
            } else {
                if(OverflowYes) {
                    value = 1;
                }
            }
        }
        public void Minus() {
            if(value > 1) {
                value--;
            } else {
                if(OverflowYes) {
                    value = valueMax;
                }
            }
        }
        public int value = 1;
        public int valueMax = 10;

        public bool OverflowYes = true;

    }

    public class InfoItemTime : InfoItemGener<TimeSpan> {
        public override string ValueAsStringInt {
            get {
                return XUtils.Time.TimeUtil01.TimeToStringMinSec(base.Value);
            }
        }
    }

    public class InfoItemTimeNew : InfoItemGener<TimeSpan> {
        public override string ValueAsStringInt {
            get {
                // Joins the selected parts as two digits each, so 1h 5m 7s with All gives
                // "01h05m07s"; whole days are dropped, so 26 hours shows as "02h".
                return 
                    ((items & EnumItems.Hours  ) == 0 ? "" : base.Value.Hours  .ToString("D2") + "h") +
                    ((items & EnumItems.Minutes) == 0 ? "" : base.Value.Minutes.ToString("D2") + "m") +
                    ((items & EnumItems.Seconds) == 0 ? "" : base.Value.Seconds.ToString("D2") + "s");
            }
        }

        [Flags]
        public enum EnumItems { None = 0, Hours = 1 << 0, Minutes = 1 << 1, Seconds = 1 << 2,
            All = Hours | Minutes | Seconds, };

        /// <summary>
        /// All three parts are shown unless items is narrowed.
        /// </summary>
        public EnumItems items = EnumItems.All;
    }


}
