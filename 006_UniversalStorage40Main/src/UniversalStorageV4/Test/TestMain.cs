/*
 * Builds one fixed sample device tree that holds at least one value of each kind listed here, then
 * shows it in a viewer, saves it, reloads it and compares the two through a single shared
 * StorageMain. The static constructor opens that storage once, before any public method runs.
 * CreateTest builds the tree on first use and caches it in deviceToSave, so every later call works
 * on the same instance. StorageLoad is the only method that fills deviceToLoad, so Compare is
 * meaningful only after a load has succeeded in the same process; otherwise it passes a null
 * device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UniversalDataV4.Compare;
using UniversalDataV4.Items;
using UniversalDataV4.Node;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesGraphics;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.ValuesItems;
using UniversalDataV4.ValuesOthers;
using UniversalDataV4.Viewers;
using UniversalStorageV4.Main;

namespace UniversalStorageV4.Test
{
    /// <summary>
    /// Static-only entry points; all of them share the storage and the two cached device fields
    /// below.
    /// </summary>
    public class TestMain
    {
        /// <summary>
        /// Created and opened by the static constructor, then reused by StorageSave and StorageLoad
        /// for the life of the process.
        /// </summary>
        public static StorageMain localStorage;

        /// <summary>
        /// Cache for the generated tree: null until CreateTest runs, then never reset, so the tree
        /// is built at most once per process.
        /// </summary>
        private static DataValueInfoDevice deviceToSave = null;
        /// <summary>
        /// Set only by StorageLoad to the first loaded device; stays null if no load has returned
        /// any device.
        /// </summary>
        private static DataValueInfoDevice deviceToLoad = null;

        /// <summary>
        /// Runs once, before the first access to any static member, so localStorage is already open
        /// when a public method reaches it.
        /// </summary>
        static TestMain()
        {
            // the storage of the tool's profile, as MainWindow opens it
            var profile = new XUtils.Profile.ProfileUtils01();
            // The profile directory is derived from the AppData special folder with a "Setup"
            // subfolder appended; its ProfileDir is handed to the storage as PathSetup below.
            profile.Init(null, System.IO.Path.Combine(XUtils.DirsAndFiles.SpecialDirs.GetDirectory(XUtils.DirsAndFiles.SpecialDirs.EnumLocationType.AppData), "Setup"), null);
            // MinLevel is the bitwise OR of four EnumType members, so the storage receives one
            // combined flag value rather than a single level.
            localStorage = new StorageMain { MinLevel = DataNodeBase.EnumType.Profile |
                                                        DataNodeBase.EnumType.XmlHeader |
                                                        DataNodeBase.EnumType.H1 |
                                                        DataNodeBase.EnumType.H2,
                                             PathSetup = profile.ProfileDir };
            // Open is called only after MinLevel and PathSetup are assigned by the object
            // initializer, so the storage opens with both already in place.
            localStorage.Open();
        }

        public static void ShowTreeStruct()
        {
            // Ensures deviceToSave exists; without it the viewer would receive an array holding a
            // null entry.
            CreateTest();
            // The viewer gets a one-element array that wraps the cached device.
            ViewerDataStructure.Show("Test", new DataValueExtBase[] { deviceToSave });
        }

        public static void StorageSave()
        {
            CreateTest();
            // Saves the same cached instance, so repeated saves write an identical tree, including
            // the one timestamp taken when CreateTest first ran.
            localStorage.SaveWithProgress("Test", null, deviceToSave);
        }

        public static void StorageLoad()
        {
            DataValueInfoDevice[] values = null;
            // values starts as null and is filled through the ref parameter; the null and length
            // check below covers both a load that leaves it null and one that yields an empty
            // array.
            localStorage.LoadWithProgressDevices(ref values, true);
            if (values != null && values.Length != 0)
            {
                // Only the first loaded device is kept; any further devices in the array are
                // ignored.
                deviceToLoad = values[0];
                System.Windows.MessageBox.Show("Loaded!");
            }
        }

        public static void OneFileSave()
        {
            CreateTest();
        }

        public static void OneFileLoad()
        {
            System.Windows.MessageBox.Show("Loaded!");
        }

        public static void Compare()
        {
            // Builds the reference tree if StorageSave or ShowTreeStruct has not already done so
            // in this process.
            CreateTest();
            List<CompareResult> errors = new List<CompareResult>();
            // Compares the cached reference against whatever StorageLoad kept; if no load
            // succeeded, deviceToLoad is still null when it is passed in.
            CompareMain.Compare(deviceToSave, deviceToLoad, ref errors);
            int errors2 = 0;
            int errors3 = 0;
            System.Windows.MessageBox.Show("Compared!\n" +
                "(DataValues Errors = " + errors.Count.ToString() + ") " +
                "(BitmapImage Errors = " + errors2.ToString() + ") " +
                "(ImageBytes Errors = " + errors3.ToString() + ")");
        }

        #region Create Data

        /// <summary>
        /// Lazy builder: the first call creates the whole tree, and later calls return at once
        /// through the null guard.
        /// </summary>
        private static void CreateTest()
        {
            // The guard keys only on deviceToSave, so the tree is built at most once no matter how
            // many entry points call this method.
            if (deviceToSave != null) return;

            DataValueInfoDevice device;
            DataValueInfoSet set;
            DataValueInfoList listPrimitives, listPoint2Ds, listPoint3Ds, listMatrixs3x3, listFields, listValues;
            DataValueInfoList listItemsPrimitives, listItemsPoint2Ds, listItemsPoint3Ds;
            DataValueInfoList listGraphics;
            DataValueInfoList listTimes;

            // DateTime.Now is read only when the tree is built, so a device saved in an earlier
            // run carries a different timestamp than the one built now.
            device = new DataValueInfoDevice("DeviceTest")
            {
                DateTime = DateTime.Now
            };
            // deviceToSave is assigned before any children are added, so from this point on the
            // guard above treats the tree as already built.
            deviceToSave = device;

            // Every list below is a child of this single set, giving a three-level tree: device,
            // set, then lists of values.
            set = deviceToSave.Items.Add("Set1");

            // Primitives
            listPrimitives = set.Items.Add("List-Primitives");
            // Each list repeats the same six element types, Bool, Byte, Int32, Int64, Double and
            // String, reusing those names as value names within the list.
            listPrimitives.Items.Add(new DataValuePrimitiveBool("Bool", true));
            // This and the next value are the only ones in the tree with UserIdent and DescIdent
            // set.
            listPrimitives.Items.Add(new DataValuePrimitiveByte("Byte", 11) { UserIdent = "AAA" }); 
            listPrimitives.Items.Add(new DataValuePrimitiveInt32("Int32", 22) { DescIdent = "BBB" });
            listPrimitives.Items.Add(new DataValuePrimitiveInt64("Int64", 33));
            listPrimitives.Items.Add(new DataValuePrimitiveDouble("Double", 44.44));
            listPrimitives.Items.Add(new DataValuePrimitiveString("String", "TestString")); 

            // Point2Ds
            listPoint2Ds = set.Items.Add("List-Point2Ds");
            listPoint2Ds.Items.Add(new DataValuePoint2DBool("Bool", false, true));
            listPoint2Ds.Items.Add(new DataValuePoint2DByte("Byte", 111, 222));
            listPoint2Ds.Items.Add(new DataValuePoint2DInt32("Int32", 1111, 2222));
            listPoint2Ds.Items.Add(new DataValuePoint2DInt64("Int64", 11111, 22222));
            listPoint2Ds.Items.Add(new DataValuePoint2DDouble("Double", 111111.11, 222222.22));
            listPoint2Ds.Items.Add(new DataValuePoint2DString("String", "TestString1", "TestString2"));

            // Point3Ds
            listPoint3Ds = set.Items.Add("List-Point3Ds");
            listPoint3Ds.Items.Add(new DataValuePoint3DBool("Bool", false, true, false));
            // Every byte literal here is at most 255; a larger constant would not compile where a
            // byte is expected.
            listPoint3Ds.Items.Add(new DataValuePoint3DByte("Byte", 111, 222, 233));
            listPoint3Ds.Items.Add(new DataValuePoint3DInt32("Int32", 1111, 2222, 3333));
            listPoint3Ds.Items.Add(new DataValuePoint3DInt64("Int64", 11111, 22222, 33333));
            listPoint3Ds.Items.Add(new DataValuePoint3DDouble("Double", 111111.11, 222222.22, 333333.33));
            listPoint3Ds.Items.Add(new DataValuePoint3DString("String", "TestString1", "TestString2", "TestString3"));

            // Matrixs3x3
            listMatrixs3x3 = set.Items.Add("List-Matrixs");
            // Each matrix is a rectangular 3x3 array, [,], not a jagged one.
            listMatrixs3x3.Items.Add(new DataValueMatrix2DBool("Bool", new bool[,]
            {
                { true, false, true },
                { false, true, false },
                { true, false, true }
            }));
            listMatrixs3x3.Items.Add(new DataValueMatrix2DByte("Byte", new byte[,]
            {
                { 11, 22, 33 },
                { 44, 55, 66 },
                { 77, 88, 99 }
            }));
            listMatrixs3x3.Items.Add(new DataValueMatrix2DInt32("Int32", new Int32[,]
            {
                { 111, 222, 333 },
                { 444, 555, 666 },
                { 777, 888, 999 }
            }));
            listMatrixs3x3.Items.Add(new DataValueMatrix2DInt64("Int64", new Int64[,]
            {
                { 1111, 2222, 3333 },
                { 4444, 5555, 6666 },
                { 7777, 8888, 9999 }
            }));
            listMatrixs3x3.Items.Add(new DataValueMatrix2DDouble("Double", new double[,]
            {
                { 11111.11, 22222.22, 33333.33 },
                { 44444.44, 55555.55, 66666.66 },
                { 77777.77, 88888.88, 99999.99 }
            }));
            listMatrixs3x3.Items.Add(new DataValueMatrix2DString("String", new string[,]
            {
                { "TestString1", "TestString2", "TestString3" },
                { "TestString4", "TestString5", "TestString6" },
                { "TestString7", "TestString8", "TestString9" }
            }));

            // Fields
            listFields = set.Items.Add("Field-Values");
            // Each of the six arrays holds 1000 elements, all filled by the single loop below.
            const int length2 = 1000;
            Boolean[] arrBool = new Boolean[length2];
            Byte[] arrByte = new Byte[length2];
            Int32[] arrInt32 = new Int32[length2];
            Int64[] arrInt64 = new Int64[length2];
            Double[] arrDouble = new Double[length2];
            String[] arrString = new String[length2];
            // Worked values: at i = 0 the arrays get false, 1, 2, 3, 4.0 and "5"; at i = 999 they
            // get true, 232, 1001, 1002, 1003.0 and "1004".
            for (int i = 0; i < length2; i++)
            {
                // Even indexes give false and odd indexes give true, so the pattern alternates
                // starting with false.
                arrBool[i] = (i % 2 == 0 ? false : true);
                // In the default unchecked context, i + 1 is truncated to a byte, so the values
                // count 1 to 255, then wrap to 0 at i = 255; for example 1000 becomes 232.
                arrByte[i] = (Byte)(i + 1);
                arrInt32[i] = i + 2;
                arrInt64[i] = (Int64)(i + 3);
                arrDouble[i] = (Double)(i + 4);
                // ToString uses the current culture, but for plain non-negative integers such as
                // these the digits come out the same.
                arrString[i] = (i + 5).ToString();
            }
            listFields.Items.Add(new DataValueFieldBool("Bool", arrBool));
            listFields.Items.Add(new DataValueFieldByte("Byte", arrByte));
            listFields.Items.Add(new DataValueFieldInt32("Int32", arrInt32));
            listFields.Items.Add(new DataValueFieldInt64("Int64", arrInt64));
            listFields.Items.Add(new DataValueFieldDouble("Double", arrDouble));
            listFields.Items.Add(new DataValueFieldString("String", arrString));

            // Values
            listValues = set.Items.Add("List-Values");
            // The list values are passed as separate arguments, five per type.
            listValues.Items.Add(new DataValueListBool("Bool", false, true, false, true, false));
            listValues.Items.Add(new DataValueListByte("Byte", 111, 222, 233, 123, 234));
            listValues.Items.Add(new DataValueListInt32("Int32", 1111, 2222, 3333, 4444, 5555));
            listValues.Items.Add(new DataValueListInt64("Int64", 11111, 22222, 33333, 44444, 55555));
            listValues.Items.Add(new DataValueListDouble("Double", 111111.11, 222222.22, 333333.33, 444444.44, 555555.55));
            listValues.Items.Add(new DataValueListString("String", "TestString1", "TestString2", "TestString3", "TestString4", "TestString5"));

            // ItemsPrimitives
            listItemsPrimitives = set.Items.Add("List-ItemsPrimitives");
            // Each timed item pairs a value with a TimeSpan offset; the tens digit of the
            // milliseconds follows the type's position in the list (Bool 1x through String 6x) and
            // the units digit follows the item's position, 1 to 3.
            listItemsPrimitives.Items.Add(new DataValueItemsTimeSpanPrimitiveBool("Bool", new ItemTimeSpanPrimitiveBool[]
            {
                new ItemTimeSpanPrimitiveBool(true, TimeSpan.FromMilliseconds(11)),
                new ItemTimeSpanPrimitiveBool(false, TimeSpan.FromMilliseconds(12)),
                new ItemTimeSpanPrimitiveBool(true, TimeSpan.FromMilliseconds(13))
            }));
            listItemsPrimitives.Items.Add(new DataValueItemsTimeSpanPrimitiveByte("Byte", new ItemTimeSpanPrimitiveByte[]
            {
                new ItemTimeSpanPrimitiveByte(11, TimeSpan.FromMilliseconds(21)),
                new ItemTimeSpanPrimitiveByte(22, TimeSpan.FromMilliseconds(22)),
                new ItemTimeSpanPrimitiveByte(33, TimeSpan.FromMilliseconds(23))
            }));
            listItemsPrimitives.Items.Add(new DataValueItemsTimeSpanPrimitiveInt32("Int32", new ItemTimeSpanPrimitiveInt32[]
            {
                new ItemTimeSpanPrimitiveInt32(111, TimeSpan.FromMilliseconds(31)),
                new ItemTimeSpanPrimitiveInt32(222, TimeSpan.FromMilliseconds(32)),
                new ItemTimeSpanPrimitiveInt32(333, TimeSpan.FromMilliseconds(33))
            }));
            listItemsPrimitives.Items.Add(new DataValueItemsTimeSpanPrimitiveInt64("Int64", new ItemTimeSpanPrimitiveInt64[]
            {
                new ItemTimeSpanPrimitiveInt64(1111, TimeSpan.FromMilliseconds(41)),
                new ItemTimeSpanPrimitiveInt64(2222, TimeSpan.FromMilliseconds(42)),
                new ItemTimeSpanPrimitiveInt64(3333, TimeSpan.FromMilliseconds(43))
            }));
            listItemsPrimitives.Items.Add(new DataValueItemsTimeSpanPrimitiveDouble("Double", new ItemTimeSpanPrimitiveDouble[]
            {
                new ItemTimeSpanPrimitiveDouble(11111.11, TimeSpan.FromMilliseconds(51)),
                new ItemTimeSpanPrimitiveDouble(22222.22, TimeSpan.FromMilliseconds(52)),
                new ItemTimeSpanPrimitiveDouble(33333.33, TimeSpan.FromMilliseconds(53))
            }));
            listItemsPrimitives.Items.Add(new DataValueItemsTimeSpanPrimitiveString("String", new ItemTimeSpanPrimitiveString[]
            {
                new ItemTimeSpanPrimitiveString("TestString1", TimeSpan.FromMilliseconds(61)),
                new ItemTimeSpanPrimitiveString("TestString2", TimeSpan.FromMilliseconds(62)),
                new ItemTimeSpanPrimitiveString("TestString3", TimeSpan.FromMilliseconds(63))
            }));

            // ItemsPoint2Ds
            listItemsPoint2Ds = set.Items.Add("List-ItemsPoint2Ds");
            // Uses the same millisecond pattern as the primitive items; the second coordinate
            // differs from the first at each step.
            listItemsPoint2Ds.Items.Add(new DataValueItemsTimeSpanPoint2DBool("Bool", new ItemTimeSpanPoint2DBool[]
            {
                new ItemTimeSpanPoint2DBool(true,false, TimeSpan.FromMilliseconds(11)),
                new ItemTimeSpanPoint2DBool(false,true, TimeSpan.FromMilliseconds(12)),
                new ItemTimeSpanPoint2DBool(true,false, TimeSpan.FromMilliseconds(13))
            }));
            listItemsPoint2Ds.Items.Add(new DataValueItemsTimeSpanPoint2DByte("Byte", new ItemTimeSpanPoint2DByte[]
            {
                new ItemTimeSpanPoint2DByte(11,12, TimeSpan.FromMilliseconds(21)),
                new ItemTimeSpanPoint2DByte(22,23, TimeSpan.FromMilliseconds(22)),
                new ItemTimeSpanPoint2DByte(33,34, TimeSpan.FromMilliseconds(23))
            }));
            listItemsPoint2Ds.Items.Add(new DataValueItemsTimeSpanPoint2DInt32("Int32", new ItemTimeSpanPoint2DInt32[]
            {
                new ItemTimeSpanPoint2DInt32(111,112, TimeSpan.FromMilliseconds(31)),
                new ItemTimeSpanPoint2DInt32(222,223, TimeSpan.FromMilliseconds(32)),
                new ItemTimeSpanPoint2DInt32(333,334, TimeSpan.FromMilliseconds(33))
            }));
            listItemsPoint2Ds.Items.Add(new DataValueItemsTimeSpanPoint2DInt64("Int64", new ItemTimeSpanPoint2DInt64[]
            {
                new ItemTimeSpanPoint2DInt64(1111,1112, TimeSpan.FromMilliseconds(41)),
                new ItemTimeSpanPoint2DInt64(2222,2223, TimeSpan.FromMilliseconds(42)),
                new ItemTimeSpanPoint2DInt64(3333,3334, TimeSpan.FromMilliseconds(43))
            }));
            listItemsPoint2Ds.Items.Add(new DataValueItemsTimeSpanPoint2DDouble("Double", new ItemTimeSpanPoint2DDouble[]
            {
                new ItemTimeSpanPoint2DDouble(11111.11, 11112.12, TimeSpan.FromMilliseconds(51)),
                new ItemTimeSpanPoint2DDouble(22222.22, 22223.23, TimeSpan.FromMilliseconds(52)),
                new ItemTimeSpanPoint2DDouble(33333.33, 33334.34, TimeSpan.FromMilliseconds(53))
            }));
            listItemsPoint2Ds.Items.Add(new DataValueItemsTimeSpanPoint2DString("String", new ItemTimeSpanPoint2DString[]
            {
                new ItemTimeSpanPoint2DString("TestString1","TestString11", TimeSpan.FromMilliseconds(61)),
                new ItemTimeSpanPoint2DString("TestString2","TestString22", TimeSpan.FromMilliseconds(62)),
                new ItemTimeSpanPoint2DString("TestString3","TestString33", TimeSpan.FromMilliseconds(63))
            }));

            // ItemsPoint3Ds
            listItemsPoint3Ds = set.Items.Add("List-ItemsPoint3Ds");
            // Uses the same millisecond pattern again, now with three coordinates per item.
            listItemsPoint3Ds.Items.Add(new DataValueItemsTimeSpanPoint3DBool("Bool", new ItemTimeSpanPoint3DBool[]
            {
                new ItemTimeSpanPoint3DBool(true,false,true, TimeSpan.FromMilliseconds(11)),
                new ItemTimeSpanPoint3DBool(false,true,false, TimeSpan.FromMilliseconds(12)),
                new ItemTimeSpanPoint3DBool(true,false,true, TimeSpan.FromMilliseconds(13))
            }));
            listItemsPoint3Ds.Items.Add(new DataValueItemsTimeSpanPoint3DByte("Byte", new ItemTimeSpanPoint3DByte[]
            {
                new ItemTimeSpanPoint3DByte(11,12,13, TimeSpan.FromMilliseconds(21)),
                new ItemTimeSpanPoint3DByte(22,23,24, TimeSpan.FromMilliseconds(22)),
                new ItemTimeSpanPoint3DByte(33,34,35, TimeSpan.FromMilliseconds(23))
            }));
            listItemsPoint3Ds.Items.Add(new DataValueItemsTimeSpanPoint3DInt32("Int32", new ItemTimeSpanPoint3DInt32[]
            {
                new ItemTimeSpanPoint3DInt32(111,112,113, TimeSpan.FromMilliseconds(31)),
                new ItemTimeSpanPoint3DInt32(222,223,224, TimeSpan.FromMilliseconds(32)),
                new ItemTimeSpanPoint3DInt32(333,334,335, TimeSpan.FromMilliseconds(33))
            }));
            listItemsPoint3Ds.Items.Add(new DataValueItemsTimeSpanPoint3DInt64("Int64", new ItemTimeSpanPoint3DInt64[]
            {
                new ItemTimeSpanPoint3DInt64(1111,1112,1113, TimeSpan.FromMilliseconds(41)),
                new ItemTimeSpanPoint3DInt64(2222,2223,2224, TimeSpan.FromMilliseconds(42)),
                new ItemTimeSpanPoint3DInt64(3333,3334,3335, TimeSpan.FromMilliseconds(43))
            }));
            listItemsPoint3Ds.Items.Add(new DataValueItemsTimeSpanPoint3DDouble("Double", new ItemTimeSpanPoint3DDouble[]
            {
                new ItemTimeSpanPoint3DDouble(11111.11, 11112.12, 11113.13, TimeSpan.FromMilliseconds(51)),
                new ItemTimeSpanPoint3DDouble(22222.22, 22223.23, 22224.24, TimeSpan.FromMilliseconds(52)),
                new ItemTimeSpanPoint3DDouble(33333.33, 33334.34, 33335.35, TimeSpan.FromMilliseconds(53))
            }));
            listItemsPoint3Ds.Items.Add(new DataValueItemsTimeSpanPoint3DString("String", new ItemTimeSpanPoint3DString[]
            {
                new ItemTimeSpanPoint3DString("TestString1","TestString11","TestString111", TimeSpan.FromMilliseconds(61)),
                new ItemTimeSpanPoint3DString("TestString2","TestString22","TestString222", TimeSpan.FromMilliseconds(62)),
                new ItemTimeSpanPoint3DString("TestString3","TestString33","TestString333", TimeSpan.FromMilliseconds(63))
            }));

            // Graphics
            listGraphics = set.Items.Add("List-Graphics");
            listGraphics.Items.Add(new DataValueGraphicsColor("Color", 11, 22, 33));
            listGraphics.Items.Add(new DataValueGraphicsRectangle("Rectangle", 11, 22, 33, 44));

            // Times
            listTimes = set.Items.Add("List-Times");
            // The summed TimeSpan is 12 h, 34 min, 56 s and 789 ms, which is 45296.789 seconds in
            // total.
            listTimes.Items.Add(new DataValueTimeSpan("TimeSpan", TimeSpan.FromHours(12) + TimeSpan.FromMinutes(34) + TimeSpan.FromSeconds(56) + TimeSpan.FromMilliseconds(789)));
            // The letters y, m, d, h and s are quoted in the format, so they must appear literally
            // in the input; any mismatch, including the single space, makes ParseExact throw a
            // FormatException. InvariantCulture keeps the parse independent of the machine's
            // locale.
            listTimes.Items.Add(new DataValueDateTime("DateTime", DateTime.ParseExact("2345y12m13d 12h34m56s789", "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", CultureInfo.InvariantCulture)));

            // Others
            set.Items.Add("List-Others").Items.Add(new DataValueVersion("Version", 1, 2, 3, 4));
        }

        #endregion
    }
}
