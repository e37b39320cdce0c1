/*
 * Holds a report's field values in a dictionary keyed by field name and saves them to, or loads
 * them from, a binary file. The file has a header string, a format version and a field count, then
 * for each field its name, a one-byte kind tag and the value. A string is written as-is, a
 * DateTime as its 64-bit binary form, and an image as a length-prefixed PNG. readFromFile builds a
 * separate dictionary and swaps it in only after the whole file has parsed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TelveDex {
    /// <summary>
    /// The values of one report by field name: RTF strings, DateTime values and Images. A
    /// .solmeren file holds them all, each with a tag for its kind.
    /// </summary>
    public class InspectionReport {
        /// <summary>
        /// Both constants are written first and must match exactly on reading, or the file is
        /// rejected.
        /// </summary>
        private const string fileHeader = "SOLMEREN Home Inspector Report";
        private const int fileVersion = 1;

        private const byte kindString = 0;
        private const byte kindDateTime = 1;
        private const byte kindImage = 2;

        /// <summary>
        /// Keys are compared case-sensitively; setting a name a second time replaces its value.
        /// </summary>
        private Dictionary<string, object> fields = new Dictionary<string, object>();

        public void setFieldValue(string fieldName, object value) {
            fields[fieldName] = value;
        }

        /// <summary>
        /// Returns null for a field that holds no value.
        /// </summary>
        public object getFieldValue(string fieldName) {
            object value;
            if (fields.TryGetValue(fieldName, out value)) {
                return value;
            }
            return null;
        }

        public Dictionary<string, object>.Enumerator getFieldEnumerator() {
            return fields.GetEnumerator();
        }

        public void writeToFile(string fileName) {
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName))) {
                writer.Write(fileHeader);
                writer.Write(fileVersion);
                // The count is written before the entries so the reader knows how many
                // name/kind/value groups follow.
                writer.Write(fields.Count);

                foreach (KeyValuePair<string, object> field in fields) {
                    writer.Write(field.Key);

                    if (field.Value is string) {
                        writer.Write(kindString);
                        writer.Write((string)field.Value);
                    } else if (field.Value is DateTime) {
                        writer.Write(kindDateTime);
                        // ToBinary keeps the DateTime's Kind along with its ticks, so FromBinary
                        // restores the same value.
                        writer.Write(((DateTime)field.Value).ToBinary());
                    } else if (field.Value is Image) {
                        MemoryStream png = new MemoryStream();
                        ((Image)field.Value).Save(png, ImageFormat.Png);
                        writer.Write(kindImage);
                        // The length prefix lets the reader take exactly the PNG's bytes with
                        // ReadBytes and leave the stream at the next field name.
                        writer.Write((int)png.Length);
                        writer.Write(png.ToArray());
                    } else {
                        throw new InvalidDataException("The field \"" + field.Key + "\" holds a value that cannot be saved.");
                    }
                }
            }
        }

        /// <summary>
        /// Throws, leaving this report as it was, when the file is not a report.
        /// </summary>
        public void readFromFile(string fileName) {
            Dictionary<string, object> values = new Dictionary<string, object>();

            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName))) {
                try {
                    // Because of short-circuiting, the version is read only when the header
                    // matches.
                    if (reader.ReadString() != fileHeader || reader.ReadInt32() != fileVersion) {
                        throw new InvalidDataException();
                    }

                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        string fieldName = reader.ReadString();
                        byte kind = reader.ReadByte();

                        if (kind == kindString) {
                            values[fieldName] = reader.ReadString();
                        } else if (kind == kindDateTime) {
                            values[fieldName] = DateTime.FromBinary(reader.ReadInt64());
                        } else if (kind == kindImage) {
                            // A PNG that has been cut short yields fewer bytes than asked for, and
                            // Image.FromStream then throws ArgumentException, which the filter
                            // below catches.
                            byte[] png = reader.ReadBytes(reader.ReadInt32());
                            // A copy, so the picture does not depend on the stream staying open.
                            using (Image image = Image.FromStream(new MemoryStream(png))) {
                                values[fieldName] = new Bitmap(image);
                            }
                        } else {
                            throw new InvalidDataException();
                        }
                    }
                } catch (Exception exc) when (exc is InvalidDataException || exc is EndOfStreamException || exc is IOException || exc is ArgumentException) {
                    throw new InvalidDataException(Path.GetFileName(fileName) + " is not a SOLMEREN Home Inspector report.");
                }
            }

            // Reached only when every field has parsed, so a failed read leaves the previous
            // fields in place.
            fields = values;
        }
    }
}
