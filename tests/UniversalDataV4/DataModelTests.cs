/*
 * xUnit tests of the UniversalDataV4 data model: building a device tree and walking it through
 * nodes, passing change flags upward, round trips of values through strings and XML, comparing two
 * trees, measurement sessions of sets and lists, info groups feeding patient and supervisor text,
 * type codes and item constructors. BuildDevice makes a fresh tree on each call, so no test shares
 * state with another, and the compare test gets two independent trees with the same content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UniversalDataV4;
using UniversalDataV4.Compare;
using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.Items;
using UniversalDataV4.Measure;
using UniversalDataV4.Node;
using UniversalDataV4.NodeMemory;
using UniversalDataV4.Others;
using UniversalDataV4.PersonalInfo;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.ValuesItems;
using UniversalDataV4.ValuesOthers;
using Xunit;
using static UniversalDataV4.Constants.ConstantTypes;

namespace Tests.UniversalDataV4
{
    public class DataModelTests
    {
        // device -> set -> list with several value kinds, a time series, info groups, a relation and a comment
        private static DataValueInfoDevice BuildDevice(double value = 1234.56789)
        {
            // The date is fixed down to milliseconds so two calls build trees with equal content.
            var device = new DataValueInfoDevice("Hess") { DateTime = new DateTime(2020, 5, 6, 7, 8, 9, 10) };
            // Each Add returns the new child, so this chain creates Set1 under the device and
            // List1 under Set1.
            var list = device.Items.Add("Set1").Items.Add("List1");
            // The only argument that varies between calls; passing 1.0 instead of 1234.56789 makes
            // exactly one difference for the compare test.
            list.Items.Add(new DataValuePrimitiveDouble("Angle", value));
            list.Items.Add(new DataValueListInt32("Points", 1, 2, 3));
            list.Items.Add(new DataValuePoint2DDouble("Center", 1.5, -2.5));
            // A two-point series (0.125 at 40 ms, 0.25 at 80 ms) whose first value the compare
            // test later changes.
            var series = new DataValueItemsTimeSpanPrimitiveDouble("Series");
            series.AddValue(new ItemTimeSpanPrimitiveDouble(0.125, TimeSpan.FromMilliseconds(40)));
            series.AddValue(new ItemTimeSpanPrimitiveDouble(0.25, TimeSpan.FromMilliseconds(80)));
            list.Items.Add(series);
            device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.Basic).Items
                .Add(new DataValuePrimitiveString(ConstantItems.Device.InfoGroups.BasicItems.Note, "note"));
            // One relation with one path item, which the walk test checks through IsRelations.
            device.Relations.Add("Patient").AddPathItemsTo(new global::UniversalDataV4.Relations.PathItem(EnumDataValueType.HigPat, "P1"), false);
            device.Comments.Add("Key", "Comment");
            return device;
        }

        [Fact]
        public void DeviceTreeIsWalkedByLevelsAndCountsItsItems()
        {
            var device = BuildDevice();

            // GetSetAndList finds a list by set name and list name, and returns null when the list
            // does not exist, as the next assertion shows.
            var list = device.GetSetAndList("Set1", "List1");
            // Four values were added: Angle, Points, Center and Series.
            Assert.Equal(4, list.Items.Count);
            Assert.Null(device.GetSetAndList("Set1", "Other"));
            Assert.Equal(EnumDataValueType.InfDev, device.DataValueType);

            // The node wrapper gives one level per layer: device, set, list, then each value.
            var node = new DataNodeMemory(device);
            var set = node.GetChildren()[0];
            var listNode = set.GetChildren()[0];
            Assert.Equal(new[] { DataNodeBase.EnumType.Device, DataNodeBase.EnumType.DataSet, DataNodeBase.EnumType.DataList, DataNodeBase.EnumType.Value },
                new[] { node.Type, set.Type, listNode.Type, listNode.GetChildren()[0].Type });
            // Written as one device, one set, one list and four values, for 7 in all.
            Assert.Equal(1 + 1 + 1 + 4, node.Items);

            // BuildDevice adds one group holding one item, so the total is 1.
            Assert.Equal(1, device.InfoGroups.CountTotal);
            Assert.True(device.IsRelations);
            Assert.Equal("Comment", device.Comments.Get("Key"));
        }

        [Fact]
        public void ChangedInfoGroupItemReachesTheDeviceChangeFlag()
        {
            var device = BuildDevice();
            // Reset first so the assertions below prove the flag comes from the edit and not from
            // building the tree.
            device.ChangeGlobal = false;
            Assert.False(device.ChangeGlobal);

            // Editing the Note item must raise the info-group flag and through it the device's
            // global flag.
            device.InfoGroups.Get(ConstantItems.Device.InfoGroups.Basic).Items.Get<DataValuePrimitiveString>("Note").Value = "other";

            Assert.True(device.ChangeInfoGroups);
            Assert.True(device.ChangeGlobal);
        }

        [Fact]
        public void ValuesGoToStringsAndBackUnchanged()
        {
            // Fifteen significant digits must survive ValueXml unchanged.
            var primitive = new DataValuePrimitiveDouble("A", 1234.56789012345);
            var copy = new DataValuePrimitiveDouble("A") { ValueXml = primitive.ValueXml };
            Assert.Equal(primitive.Value, copy.Value);

            var item = new ItemTimeSpanPrimitiveDouble(0.000012345, new TimeSpan(0, 1, 2, 3, 456));
            var itemCopy = new ItemTimeSpanPrimitiveDouble();
            // Every named part of the item is written and read back in both formats, and the copy
            // must end up equal to the original.
            foreach (var format in new[] { DataConvert.EnumStringFormat.Default, DataConvert.EnumStringFormat.XmlSmall })
                foreach (var name in item.ValueNames)
                {
                    Assert.True(item.ValueToString(name, out string text, format));
                    Assert.True(itemCopy.ValueFromString(name, text, format));
                }
            Assert.Equal(item.value, itemCopy.value);
            Assert.Equal(item.time, itemCopy.time);

            // Negative, over sixty days and with a fractional millisecond, so sign, days and
            // sub-millisecond precision all go through the text form.
            var span = new DataValueTimeSpan("S", TimeSpan.FromMilliseconds(-100000.25) - TimeSpan.FromDays(60));
            Assert.Equal(span.Value, new DataValueTimeSpan("S") { ValueXML = span.ValueXML }.Value);

            // the store's attribute form keeps the days, and still reads a span written without them
            var days = new DataValueTimeSpan("D", new TimeSpan(2, 3, 4, 5, 678));
            var daysCopy = new DataValueTimeSpan("D");
            Assert.True(days.ValueToString("V", out string daysText, DataConvert.EnumStringFormat.Default));
            Assert.True(daysCopy.ValueFromString("V", daysText, DataConvert.EnumStringFormat.Default));
            Assert.Equal(days.Value, daysCopy.Value);
            // Text with no days part still reads: 01h02m03s456 gives 1 hour, 2 minutes, 3 seconds
            // and 456 ms.
            Assert.True(daysCopy.ValueFromString("V", "01h02m03s456", DataConvert.EnumStringFormat.Default));
            Assert.Equal(new TimeSpan(0, 1, 2, 3, 456), daysCopy.Value);

            // A 2 x 1 x 3 cube including a negative number, sent through a full XmlSerializer
            // round trip.
            var cube = new DataValueMatrix3DInt32("M", new[, ,] { { { 1, 2, 3 } }, { { -4, 5, 6 } } });
            var serializer = new XmlSerializer(typeof(DataValueMatrix3DInt32));
            var cubeXml = new StringWriter();
            serializer.Serialize(cubeXml, cube);
            Assert.Equal(cube.Values, ((DataValueMatrix3DInt32)serializer.Deserialize(new StringReader(cubeXml.ToString()))).Values);

            var values = new DataValueListDouble("L", 0.1, 1e-7, 1234567.891);
            var valuesCopy = new DataValueListDouble("L");
            // Each element is written in DTC format and appended to the copy, so the copy rebuilds
            // the list in the same order.
            for (var i = 0; i < values.ValueCount; ++i)
            {
                Assert.True(values.ValueToString(i, out string text, DataConvert.EnumStringFormat.DTC));
                valuesCopy.ValueFromStringAdd(text, DataConvert.EnumStringFormat.DTC);
            }
            Assert.Equal(values.Values, valuesCopy.Values);

            // NameAndValue output is the name followed by the named parts in parentheses.
            Assert.Equal("A = (V=1234.56789012345)", primitive.ToString(DataConvert.EnumOutType.NameAndValue));
        }

        [Fact]
        public void ComparingTreesReportsOnlyTheDifferences()
        {
            var results = new List<CompareResult>();
            // Two trees from separate BuildDevice calls must give no results.
            CompareMain.Compare(BuildDevice(), BuildDevice(), ref results);
            Assert.Empty(results);

            // This tree differs in three places: Angle 1.0, Points[1] changed from 2 to 7, and
            // Series[0] value changed from 0.125 to 9.
            var changed = BuildDevice(1.0);
            ((DataValueListInt32)changed.GetSetAndList("Set1", "List1").Items["Points"]).Values[1] = 7;
            ((DataValueItemsTimeSpanPrimitiveDouble)changed.GetSetAndList("Set1", "List1").Items["Series"]).Values[0].value = 9;
            CompareMain.Compare(BuildDevice(), changed, ref results);

            // One result per differing value, in tree order; the series difference is reported
            // under the item class, not the series class.
            Assert.Equal(new[] { "DataValuePrimitiveDouble", "DataValueListInt32", "ItemTimeSpanPrimitiveDouble" }, results.ConvertAll(r => r.NameClass).ToArray());
            Assert.Equal("V", results[0].NameValue);
            // The text gives the index and then the two values as old <> new.
            Assert.StartsWith("Items[1] (2 <> 7)", results[1].NameValue);
        }

        [Fact]
        public void MeasureSessionStoresSetsListsAndValuesAndReadsThemBack()
        {
            // Device name followed by the names of the lists that each set gets.
            var measure = new MeasureData("Hess", "Left", "Right");
            measure.Start();
            // AddSet makes the new set current, so the following values go into the lists of that
            // set.
            measure.AddSet("S1");
            measure.AddValueToList<DataValuePrimitiveDouble>("Left", "A").Value = 1.5;
            measure.AddSet("S2");
            measure.AddValueToList<DataValuePrimitiveDouble>("Right", "B").Value = 2.5;
            measure.DeviceAddInfoGroupItem<DataValuePrimitiveString>("Task", "Title").Value = "Hess";

            var read = new MeasureData("Hess", "Left", "Right");
            // Rebuilds the session from the stored device alone.
            read.FromDevice(measure.Device);

            Assert.Equal(2, read.SetCount);
            // After reading, the first set is current, so A from S1 is found.
            Assert.Equal(1.5, read.GetValueFromList<DataValuePrimitiveDouble>("Left", "A").Value);
            // Index 1 selects S2, where B was stored.
            read.ActualSet(1);
            Assert.Equal(2.5, read.GetValueFromList<DataValuePrimitiveDouble>("Right", "B").Value);
            Assert.Equal("Hess", read.Device.InfoGroups.GetGroupAndItem<DataValuePrimitiveString>("Task", "Title").Value);
            // Drops S2, taking the count from 2 to 1.
            read.RemoveLastSet();
            Assert.Equal(1, read.SetCount);
        }

        [Fact]
        public void RevisitedListIsReusedNotAddedTwice()
        {
            // OsliciZebry's StepBack: the "CPD x" list of a revisited frequency is found again and cleared
            var measure = new MeasureData("KontrastCit", "PatientLeft");
            measure.Start();
            measure.AddSet("Mereni");
            var list = measure.GetList("PatientLeft");
            // The first GetOrCreate creates "CPD 3"; the assertions below check that later calls
            // return that same instance.
            list.Items.GetOrCreate<DataValueListDouble>("CPD 3").Values.Add(0.5);
            Assert.Same(list.Items.Get<DataValueListDouble>("CPD 3"), list.Items.GetOrCreate<DataValueListDouble>("CPD 3"));
            Assert.Single(list.Items.All);
        }

        [Fact]
        public void PatientAndSupervisorTextComeFromInfoGroups()
        {
            var patient = new DataValueInfoPatient("P");
            var basic = patient.InfoGroups.GetOrCreate(ConstantItems.Patient.InfoGroups.Basic);
            basic.Items.Add(new DataValuePrimitiveString(ConstantItems.Patient.InfoGroups.BasicItems.FirstName, "Jan"));
            basic.Items.Add(new DataValuePrimitiveString(ConstantItems.Patient.InfoGroups.BasicItems.NameLast, "Novak"));
            basic.Items.Add(new DataValuePrimitiveString(ConstantItems.Patient.InfoGroups.BasicItems.Ident, "123"));
            var user = new UserInfo();
            // The summary joins last name, first name and ident; the third part shows --- because
            // no further item was added.
            user.FromPatientInfo(patient);
            Assert.Equal("Novak Jan / 123 / ---", user.AsString());
            Assert.Equal("Novak Jan", user.AsStringForFileName());

            var device = new DataValueInfoDevice("D");
            var supVisor = device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.SupVisor);
            supVisor.Items.Add(new DataValuePrimitiveString(ConstantItems.Device.InfoGroups.SupVisorDataNames.Name, "Dr. X"));
            supVisor.Items.Add(new DataValuePrimitiveString(ConstantItems.Device.InfoGroups.SupVisorDataNames.Contact, "555"));
            var supVision = new SupVisionInfo();
            // Supervisor name and contact are joined with " / ".
            supVision.FromDeviceInfo(device);
            Assert.Equal("Dr. X / 555", supVision.AsOneLineText());
        }

        [Fact]
        public void TypeCodesNameEachValueAndCreateItsClass()
        {
            var values = new DataValueExtBase[]
            {
                new DataValuePrimitiveDouble("a"), new DataValueListString("b"), new DataValueMatrix3DBool("c"), new DataValueMatrix3DDouble("d"),
                new DataValueItemsDateTimePrimitiveInt32("e"), new DataValueItemsNumberPrimitiveSingle("f"), new DataValueInfoList("g"), new DataValueInfoPatient("h"), new DataValueItemsTimeSpanPrimitiveDouble("i"),
            };
            // Item-series types combine a container code with an element-type code through |, as
            // in ItmsDtmPrm | I32, while the time-span double series has a single code of its own.
            Assert.Equal(new[] { EnumDataValueType.PrmDbl, EnumDataValueType.LstStr, EnumDataValueType.Mat3DBol, EnumDataValueType.Mat3DDbl, EnumDataValueType.ItmsDtmPrm | EnumDataValueType.I32,
                EnumDataValueType.ItmsNumPrm | EnumDataValueType.Sgl, EnumDataValueType.InfLst, EnumDataValueType.InfPat, EnumDataValueType.ItmsTmsPrmDbl },
                Array.ConvertAll(values, v => v.DataValueType));
            // DataType gives the higher category, here HigLst for the info list.
            Assert.Equal(EnumDataValueType.HigLst, values[6].DataType);
            // TableOfClasses turns a type code back into an instance of the matching class.
            Assert.IsType<DataValuePrimitiveDouble>(TableOfClasses.GetInstance(EnumDataValueType.PrmDbl, string.Empty));
        }

        [Fact]
        public void ItemConstructorsAndAddRangeKeepTheirValues()
        {
            Assert.Equal("text", new ItemNamePrimitiveString("text").value);
            Assert.Equal(5L, new ItemNumberPrimitiveInt64(5).value);
            // The single constructor argument sets value, so Number keeps 0.
            Assert.Equal(0L, new ItemNumberPrimitiveInt64(5).Number);

            var items = new Items<DataValueExtBase>();
            // Adding by name creates one item and AddRange adds another, for 2.
            items.Add("first");
            items.AddRange(new DataValueExtBase[] { new DataValuePrimitiveBool("second") });
            Assert.Equal(2, items.Count);
        }
    }
}
