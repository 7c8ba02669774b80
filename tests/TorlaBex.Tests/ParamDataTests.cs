using System;
using System.Collections;
using Xunit;

namespace TorlaBex.Tests
{
    public class ParamDataTests
    {
        [Fact]
        public void TableHoldsEachKindWithNestedTablesAndArrays()
        {
            // SetObject keeps the reference, as the Same check shows.
            object owner = new object();
            PDTable root = new PDTable();
            root.SetInt("hp", -100);
            root.SetUInt("gold", uint.MaxValue);
            root.SetInt16("level", -3);
            root.SetUInt16("slots", 65535);
            root.SetFloat("speed", 1.5f);
            root.SetString("name", "hero");
            root.SetBool("alive", true);
            root.SetEnum("ease", EaseType.BackOut);
            root.SetObject("owner", owner);
            root.AddTable("stats").SetInt("str", 12);
            // AddArray returns the array, and AddTable appends its element 0.
            root.AddArray("items").AddTable().SetString("name", "sword");

            Assert.Equal(-100, root.GetInt("hp"));
            Assert.Equal(uint.MaxValue, root.GetUInt("gold"));
            Assert.Equal(-3, root.GetInt16("level"));
            Assert.Equal(65535, root.GetUInt16("slots"));
            Assert.Equal(1.5f, root.GetFloat("speed"));
            Assert.Equal("hero", root.GetString("name"));
            Assert.True(root.GetBool("alive"));
            Assert.Equal(EaseType.BackOut, root.GetEnum("ease", EaseType.None));
            Assert.Same(owner, root.GetObject("owner"));
            Assert.Equal(12, root.GetTable("stats").GetInt("str"));
            Assert.Equal("sword", root.GetArray("items").GetTable(0).GetString("name"));
            Assert.Equal(EPDType.Table, root.DataType);
        }

        [Fact]
        public void MissingEmptyAndOtherKindKeysGiveTheDefault()
        {
            PDTable table = new PDTable();
            table.SetString("name", "hero");
            // Empty and null keys are ignored.
            table.SetInt("", 5);
            table.SetInt(null, 5);

            Assert.False(table.HasValue(""));
            Assert.Equal(0, table.GetInt("missing"));
            // A key of another kind gives the supplied default.
            Assert.Equal(7, table.GetInt("name", 7));
            Assert.Equal(7u, table.GetUInt("name", 7));
            Assert.Equal(0f, table.GetFloat("name"));
            Assert.False(table.GetBool("name"));
            // A missing string gives the empty string when no default is passed.
            Assert.Equal(string.Empty, table.GetString("missing"));
            Assert.Equal("x", table.GetString("", "x"));
            Assert.Equal(EaseType.Linear, table.GetEnum("name", EaseType.Linear));
            Assert.Null(table.GetObject("name"));

            string error = ConsoleCapture.Run(() =>
            {
                // GetTable and GetArray log the key and return null for a missing or wrong-kind
                // key.
                Assert.Null(table.GetTable("name"));
                Assert.Null(table.GetArray("missing"));
            }).error;
            Assert.Contains("PDTable can not get:name", error);
        }

        [Fact]
        public void SettersAndAddsReplaceAnotherEntry()
        {
            PDTable table = new PDTable();
            table.SetString("value", "text");
            // Setting another kind under a key replaces the entry, so the string is gone.
            table.SetInt("value", 3);
            Assert.Equal(3, table.GetInt("value"));
            Assert.Equal("none", table.GetString("value", "none"));

            PDTable old = table.AddTable("child");
            old.SetInt("a", 1);
            // AddTable on an existing key returns a fresh empty table. The old contents are not
            // carried over.
            Assert.False(table.AddTable("child").HasValue("a"));

            table.AddArray("list").AddTable();
            // AddArray likewise starts a new empty array.
            Assert.Equal(0, table.AddArray("list").GetCount());

            table.SetObject("obj", "a string");
            // GetObject<T> gives null when the stored object is not a T.
            Assert.Null(table.GetObject<Uri>("obj"));
            Assert.Equal("a string", table.GetObject<string>("obj"));

            table.DelValue("value");
            Assert.False(table.HasValue("value"));
            table.Clear();
            Assert.False(table.HasValue("obj"));
        }

        [Fact]
        public void AddTableMergesByReferenceAndOverwrites()
        {
            PDTable target = new PDTable();
            target.SetInt("a", 1);
            target.SetInt("b", 2);
            PDTable source = new PDTable();
            source.SetInt("b", 20);
            PDTable shared = source.AddTable("shared");

            // Merging copies entries by reference and overwrites matching keys. Target's "a"
            // stays.
            target.AddTable(source);

            Assert.Equal(1, target.GetInt("a"));
            Assert.Equal(20, target.GetInt("b"));
            Assert.Same(shared, target.GetTable("shared"));
            source.SetInt("b", 30);
            // The later SetInt on source shows in target. Setting the same kind updates the shared
            // holder in place.
            Assert.Equal(30, target.GetInt("b"));
        }

        [Fact]
        public void AddFromHashtableStoresEachValueAsItsKind()
        {
            Hashtable hashtable = new Hashtable
            {
                { "int", 1 }, { "uint", 2u }, { "short", (short)3 }, { "ushort", (ushort)4 },
                { "float", 5.5f }, { "enum", EaseType.CubicIn }, { "string", "six" }, { "bool", true },
                { "null", null }, { 7, "dropped" },
            };
            PDTable table = new PDTable();
            table.AddFromHashtable(hashtable);

            Assert.Equal(1, table.GetInt("int"));
            Assert.Equal(2u, table.GetUInt("uint"));
            Assert.Equal(3, table.GetInt16("short"));
            Assert.Equal(4, table.GetUInt16("ushort"));
            Assert.Equal(5.5f, table.GetFloat("float"));
            Assert.Equal(EaseType.CubicIn, table.GetEnum("enum", EaseType.None));
            Assert.Equal("six", table.GetString("string"));
            Assert.True(table.GetBool("bool"));
            Assert.True(table.HasValue("null"));
            Assert.Null(table.GetObject("null"));
        }

        [Fact]
        public void ArrayReadsAndWritesOnlyExistingElementsOfTheSameKind()
        {
            PDArray array = new PDArray();
            PDTable first = array.AddTable();
            array.AddArray();
            // The public mData list lets the test place one holder of each kind. Indexes: 0 table,
            // 1 array, 2 int, 3 uint, 4 float, 5 string, 6 object.
            array.mData.Add(new PDInt());
            array.mData.Add(new PDUInt());
            array.mData.Add(new PDFloat());
            array.mData.Add(new PDString());
            array.mData.Add(new PDObject());

            // Setters only overwrite an existing element of the same kind. They never append, so
            // the count stays 7.
            array.SetInt(2, 7);
            array.SetUInt(3, 8);
            array.SetFloat(4, 0.5f);
            array.SetString(5, "text");
            array.SetObject(6, first);
            Assert.Equal(7, array.GetCount());
            Assert.Equal(7, array.GetInt(2));
            Assert.Equal(8u, array.GetUInt(3));
            Assert.Equal(0.5f, array.GetFloat(4));
            Assert.Equal("text", array.GetString(5));
            Assert.Same(first, array.GetObject(6));
            Assert.Same(first, array.GetTable(0));
            Assert.Equal(EPDType.Array, array.GetArray(1).DataType);

            PDTable replacement = new PDTable();
            array.SetTable(0, replacement);
            Assert.Same(replacement, array.GetTable(0));

            string error = ConsoleCapture.Run(() =>
            {
                // Each of these setters hits an element of another kind, so it is logged and
                // changes nothing.
                array.SetInt(5, 1);
                array.SetTable(2, new PDTable());
                array.SetArray(0, new PDArray());
                // A negative index, a wrong kind or an index past the end gives the default or
                // null.
                Assert.Equal(0, array.GetInt(-1));
                Assert.Equal(string.Empty, array.GetString(2));
                Assert.Null(array.GetTable(7));
            }).error;
            Assert.Contains("PDArray can not set:5", error);
            Assert.Equal("text", array.GetString(5));
            Assert.Equal(7, array.GetInt(2));
            Assert.Same(replacement, array.GetTable(0));
            // HasValue is false past the last index.
            Assert.False(array.HasValue(7));

            array.Clear();
            Assert.Equal(0, array.GetCount());
        }

        [Fact]
        public void EachHolderReportsItsKind()
        {
            Assert.Equal(EPDType.Int, new PDInt().DataType);
            Assert.Equal(EPDType.UInt, new PDUInt().DataType);
            Assert.Equal(EPDType.Int16, new PDInt16().DataType);
            Assert.Equal(EPDType.UInt16, new PDUInt16().DataType);
            Assert.Equal(EPDType.Byte, new PDByte().DataType);
            Assert.Equal(EPDType.SByte, new PDSByte().DataType);
            Assert.Equal(EPDType.Float, new PDFloat().DataType);
            Assert.Equal(EPDType.Double, new PDDouble().DataType);
            Assert.Equal(EPDType.String, new PDString().DataType);
            Assert.Equal(EPDType.Bool, new PDBool().DataType);
            Assert.Equal(EPDType.Enum, new PDEnum().DataType);
            Assert.Equal(EPDType.Object, new PDObject().DataType);
        }
    }
}
