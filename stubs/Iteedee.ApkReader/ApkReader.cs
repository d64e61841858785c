// Stand-in for Iteedee.ApkReader.ApkReader: reads package, version and label from an APK's binary AndroidManifest.xml,
// resolving a label that names a string resource through resources.arsc (the default-language value).
using System;
using System.Text;

namespace Iteedee.ApkReader
{
    /// <summary>
    /// Only package name, version code, version name and label are carried, unlike the library's
    /// ApkInfo, which also holds further manifest data such as SDK versions and permissions.
    /// </summary>
    public class ApkInfo
    {
        public string packageName = string.Empty;
        public string versionCode = string.Empty;
        public string versionName = string.Empty;
        public string label = string.Empty;
    }

    public class ApkReader
    {
        private const int StringPoolType = 0x0001, XmlStartElementType = 0x0102, TablePackageType = 0x0200, TableTypeType = 0x0201;
        private const byte TypeReference = 0x01, TypeString = 0x03;

        public ApkInfo extractInfo(byte[] manifest, byte[] resources)
        {
            var info = new ApkInfo();
            string[] strings = null;
            int pos = ReadUInt16(manifest, 2); // after the file header
            while (pos + 8 <= manifest.Length)
            {
                int type = ReadUInt16(manifest, pos), size = ReadInt32(manifest, pos + 4);
                if (size <= 0) break;
                if (type == StringPoolType && strings == null)
                {
                    strings = ReadStringPool(manifest, pos);
                }
                else if (type == XmlStartElementType)
                {
                    ReadElement(manifest, pos, strings, resources, info);
                }
                pos += size;
            }
            return info;
        }

        private static void ReadElement(byte[] data, int chunk, string[] strings, byte[] resources, ApkInfo info)
        {
            int ext = chunk + ReadUInt16(data, chunk + 2);
            string element = strings[ReadInt32(data, ext + 4)];
            int attributeStart = ReadUInt16(data, ext + 8), attributeSize = ReadUInt16(data, ext + 10), count = ReadUInt16(data, ext + 12);
            for (int i = 0; i < count; i++)
            {
                int a = ext + attributeStart + i * attributeSize;
                string name = strings[ReadInt32(data, a + 4)];
                int raw = ReadInt32(data, a + 8);
                byte dataType = data[a + 15];
                int value = ReadInt32(data, a + 16);
                string text = raw >= 0 ? strings[raw]
                    : dataType == TypeString ? strings[value]
                    : dataType == TypeReference ? ResolveString(resources, value)
                    : value.ToString();
                if (element == "manifest" && name == "package") info.packageName = text ?? string.Empty;
                else if (element == "manifest" && name == "versionCode") info.versionCode = text ?? string.Empty;
                else if (element == "manifest" && name == "versionName") info.versionName = text ?? string.Empty;
                else if (element == "application" && name == "label") info.label = text ?? string.Empty;
            }
        }

        /// <summary>The string a resource id (0xPPTTEEEE) stands for; the value without a language is preferred.</summary>
        private static string ResolveString(byte[] table, int id)
        {
            if (table == null) return null;
            int packageId = (id >> 24) & 0xFF, typeId = (id >> 16) & 0xFF, entry = id & 0xFFFF;
            string[] values = null;
            string found = null;
            int pos = ReadUInt16(table, 2);
            while (pos + 8 <= table.Length)
            {
                int type = ReadUInt16(table, pos), size = ReadInt32(table, pos + 4);
                if (size <= 0) break;
                if (type == StringPoolType) values = ReadStringPool(table, pos);
                else if (type == TablePackageType && ReadInt32(table, pos + 8) == packageId)
                {
                    int inner = pos + ReadUInt16(table, pos + 2), end = pos + size;
                    while (inner + 8 <= end)
                    {
                        int innerType = ReadUInt16(table, inner), innerSize = ReadInt32(table, inner + 4);
                        if (innerSize <= 0) break;
                        if (innerType == TableTypeType && table[inner + 8] == typeId)
                        {
                            string value = ReadTypeEntry(table, inner, entry, values, out bool defaultLanguage);
                            if (value != null && (found == null || defaultLanguage)) found = value;
                            if (value != null && defaultLanguage) return found;
                        }
                        inner += innerSize;
                    }
                }
                pos += size;
            }
            return found;
        }

        private static string ReadTypeEntry(byte[] table, int chunk, int entry, string[] values, out bool defaultLanguage)
        {
            int headerSize = ReadUInt16(table, chunk + 2), entryCount = ReadInt32(table, chunk + 12), entriesStart = ReadInt32(table, chunk + 16);
            defaultLanguage = table[chunk + 20 + 8] == 0 && table[chunk + 20 + 9] == 0; // config: size, imsi, then language
            if (entry >= entryCount) return null;
            int offset = ReadInt32(table, chunk + headerSize + entry * 4);
            if (offset == -1) return null;
            int e = chunk + entriesStart + offset;
            int entrySize = ReadUInt16(table, e), flags = ReadUInt16(table, e + 2);
            if ((flags & 0x0001) != 0) return null; // a map (style, plural...), not a string
            int v = e + entrySize;
            return table[v + 3] == TypeString && values != null ? values[ReadInt32(table, v + 4)] : null;
        }

        private static string[] ReadStringPool(byte[] data, int chunk)
        {
            int headerSize = ReadUInt16(data, chunk + 2), count = ReadInt32(data, chunk + 8), flags = ReadInt32(data, chunk + 16);
            int stringsStart = chunk + ReadInt32(data, chunk + 20);
            bool utf8 = (flags & 0x100) != 0;
            var result = new string[count];
            for (int i = 0; i < count; i++)
            {
                int p = stringsStart + ReadInt32(data, chunk + headerSize + i * 4);
                if (utf8)
                {
                    ReadUtf8Length(data, ref p); // length in UTF-16 units
                    int bytes = ReadUtf8Length(data, ref p);
                    result[i] = Encoding.UTF8.GetString(data, p, bytes);
                }
                else
                {
                    int length = ReadUInt16(data, p);
                    p += 2;
                    if ((length & 0x8000) != 0)
                    {
                        length = ((length & 0x7FFF) << 16) | ReadUInt16(data, p);
                        p += 2;
                    }
                    result[i] = Encoding.Unicode.GetString(data, p, length * 2);
                }
            }
            return result;
        }

        private static int ReadUtf8Length(byte[] data, ref int p)
        {
            int length = data[p++];
            if ((length & 0x80) != 0) length = ((length & 0x7F) << 8) | data[p++];
            return length;
        }

        private static int ReadUInt16(byte[] data, int p) => data[p] | (data[p + 1] << 8);

        private static int ReadInt32(byte[] data, int p) => BitConverter.ToInt32(data, p);
    }
}
