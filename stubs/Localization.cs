// Stand-in for Unity Localization: string tables held in memory, looked up by table and key.
using System.Collections.Generic;
using UnityEngine.Localization.Tables;

namespace UnityEngine.Localization
{
    public class LocalizedString
    {
        public LocalizedString(TableReference p_table, TableEntryReference p_entry)
        {
            TableReference = p_table;
            TableEntryReference = p_entry;
        }

        public TableReference TableReference { get; }
        public TableEntryReference TableEntryReference { get; }
    }
}

namespace UnityEngine.Localization.Tables
{
    public struct TableReference
    {
        public string TableCollectionName;

        public static implicit operator TableReference(string p_name) => new TableReference { TableCollectionName = p_name };
    }

    public struct TableEntryReference
    {
        public string Key;

        public static implicit operator TableEntryReference(string p_key) => new TableEntryReference { Key = p_key };
    }

    public class StringTableEntry
    {
        public string Key { get; internal set; }
        public string Value { get; internal set; }
        public StringTable Table { get; internal set; }
    }

    public class StringTable
    {
        private readonly Dictionary<string, StringTableEntry> _entries = new Dictionary<string, StringTableEntry>();

        public string TableCollectionName { get; internal set; }

        public StringTableEntry AddEntry(string p_key, string p_value) => _entries[p_key] = new StringTableEntry { Key = p_key, Value = p_value, Table = this };
        public StringTableEntry GetEntry(string p_key) => _entries.GetValueOrDefault(p_key);
    }
}

namespace UnityEngine.Localization.Settings
{
    public class LocalizedStringDatabase
    {
        private readonly Dictionary<string, StringTable> _tables = new Dictionary<string, StringTable>();

        public StringTable GetTable(TableReference p_table)
        {
            var name = p_table.TableCollectionName;
            if (!_tables.TryGetValue(name, out var table))
                _tables[name] = table = new StringTable { TableCollectionName = name };
            return table;
        }

        public (StringTable Table, StringTableEntry Entry) GetTableEntry(TableReference p_table, TableEntryReference p_entry)
        {
            var table = GetTable(p_table);
            return (table, table.GetEntry(p_entry.Key));
        }

        public string GetLocalizedString(TableReference p_table, TableEntryReference p_entry)
        {
            return GetTableEntry(p_table, p_entry).Entry?.Value ?? $"No translation found for '{p_entry.Key}' in {p_table.TableCollectionName}";
        }
    }

    public static class LocalizationSettings
    {
        public static LocalizedStringDatabase StringDatabase { get; set; } = new LocalizedStringDatabase();
    }
}
