/*
 * Round-trips Relations and CommentsMain through the UniversalXmlV4 writers in a temporary folder
 * made for each test. Relations are saved under a Relations subfolder, and FromXml reads them back
 * as an array in the order they were added. A second save with fewer relations must leave only the
 * remaining ones. Comments for one value go to a .cmt file named after that value and are read
 * into a fresh CommentsMain.
 */
using System;
using System.IO;
using UniversalDataV4.Comments;
using UniversalXmlV4.Comment;
using Xunit;
using static UniversalDataV4.Constants.ConstantTypes;
using DataRelations = UniversalDataV4.Relations;

namespace Tests.UniversalXmlV4
{
    public class RelationsCommentsXmlTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "s7-" + Guid.NewGuid().ToString("N"));

        public RelationsCommentsXmlTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void RelationsAreReadBackInOrderWithEmptyPathLists()
        {
            DataRelations.Relations relations = new DataRelations.Relations();
            DataRelations.Relation first = relations.Add("First");
            // Milliseconds are set so the equality check after reading shows the stored time keeps
            // sub-second precision.
            first.DateTimeFrom = new DateTime(2020, 1, 2, 3, 4, 5, 678);
            // Two From path items of different types let the checks cover both order and type.
            // PathItemsTo stays empty and Second has no path items at all, so empty lists must
            // survive the round trip.
            first.AddPathItemsFrom(new DataRelations.PathItem(EnumDataValueType.HigPat, "P"), false);
            first.AddPathItemsFrom(new DataRelations.PathItem(EnumDataValueType.HigDev, "D"), false);
            relations.Add("Second");

            global::UniversalXmlV4.Relation.Relations.ToXml(dir, relations);
            DataRelations.Relation[] read = global::UniversalXmlV4.Relation.Relations.FromXml(dir);

            // One file per relation: two relations give two files in the Relations subfolder.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "Relations")).Length);
            Assert.Equal(new[] { "First", "Second" }, Array.ConvertAll(read, r => r.Name));
            Assert.Equal(first.DateTimeFrom, read[0].DateTimeFrom);
            Assert.Equal(new[] { "P", "D" }, Array.ConvertAll(read[0].PathItemsFrom, p => p.name));
            Assert.Equal(EnumDataValueType.HigDev, read[0].PathItemsFrom[1].type);
            Assert.Empty(read[0].PathItemsTo);
            Assert.Empty(read[1].PathItemsFrom);
        }

        [Fact]
        public void SavingFewerRelationsRemovesTheOldFiles()
        {
            DataRelations.Relations relations = new DataRelations.Relations();
            relations.Add("First");
            DataRelations.Relation second = relations.Add("Second");
            global::UniversalXmlV4.Relation.Relations.ToXml(dir, relations);
            // After the removal and a second ToXml, FromXml must return one relation, so Second's
            // earlier file must not come back.
            relations.Remove(second);
            global::UniversalXmlV4.Relation.Relations.ToXml(dir, relations);

            Assert.Single(global::UniversalXmlV4.Relation.Relations.FromXml(dir));
        }

        [Fact]
        public void CommentsAreWrittenToTheCmtFileAndReadBack()
        {
            CommentsMain comments = new CommentsMain();
            // The key, value, level and timestamp differ between the two entries, so a swapped or
            // dropped field shows up in the checks.
            comments.Add("Note", "first", 1, new DateTime(2021, 5, 6, 7, 8, 9, 10));
            comments.Add("Doctor", "second", 2, new DateTime(2022, 1, 1));

            // The value name V0000003 becomes the file name, with the .cmt extension, in dir.
            Comments.ToXml(dir, "V0000003", comments);
            CommentsMain read = new CommentsMain();
            Comments.FromXml(dir, "V0000003", read);

            Assert.True(File.Exists(Path.Combine(dir, "V0000003.cmt")));
            Assert.Equal(new[] { "Note", "Doctor" }, Array.ConvertAll(read.Comments, c => c.Key));
            Assert.Equal(new[] { "first", "second" }, Array.ConvertAll(read.Comments, c => c.Value));
            Assert.Equal(2, read.Comments[1].Level);
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9, 10), read.Comments[0].DateTime);
        }
    }
}
