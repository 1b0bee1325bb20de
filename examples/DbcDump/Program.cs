/*
 * Parses the one DBC file named on the command line with the adapter and writes one console line
 * for each event it raises, then the value that Parse returns. Each handler turns its event
 * arguments into text with its own lambda. Print catches null event arguments, List catches null
 * name collections, and Limits chooses the limit fields of an attribute definition by its data
 * type. The exit code is 2 for a wrong argument count and 0 otherwise, whatever Parse returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Common.BusData.ParserAdapter.DBC;

namespace DbcDump
{
    /// <summary>
    /// Prints each element of a DBC file as the adapter raises it, then the result code.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Parses the DBC file named by the argument.
        /// </summary>
        public static int Main(string[] args)
        {
            // Exactly one argument, the file path, is accepted; anything else prints the usage to
            // standard error and exits with 2.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: DbcDump <file.dbc>");
                return 2;
            }
            // The using block disposes the adapter once Parse returns, and also if Parse throws.
            using (DBCParserAdapter adapter = new DBCParserAdapter())
            {
                // Every handler is attached before Parse is called and only writes one line, so
                // the output follows the order in which the events are raised.
                adapter.ConversionFailed += (sender, message) => Console.WriteLine("conversion failed: " + message);
                adapter.OnError += (sender, e) => Print("error", e, x => $"{x.MessageType} {x.MessageKind} {x.Keyword} line {x.Line}: {x.Message}");
                adapter.OnPercentage += (sender, e) => Print("percentage", e, x => $"{x.Percentage} % at line {x.Line}");
                adapter.OnVersion += (sender, e) => Print("version", e, x => $"\"{x.Version}\"");
                adapter.OnBitTiming += (sender, e) => Print("bit timing", e, x => $"available {x.Available}, baudrate {x.Baudrate}, BTR1 {x.BusTimingRegister1}, BTR2 {x.BusTimingRegister2}");
                adapter.OnNetworkNode += (sender, e) => Print("network nodes", e, x => List(x.Nodes));
                adapter.OnFrame += (sender, e) => Print("frame", e, x => $"{x.ID} {x.Name}, {x.ByteCount} bytes, from {x.NodeName}");
                adapter.OnSignal += (sender, e) => Print("signal", e, x => $"{x.Name} {x.Type} {x.MultiplexID}, bits {x.StartBit}|{x.BitCount} {x.ByteType} {x.Sign}, ({x.Factor},{x.Offset}) [{x.Min}|{x.Max}] \"{x.Unit}\", to {List(x.Nodes)}");
                adapter.OnTxNetworkNodes += (sender, e) => Print("frame transmitters", e, x => $"{x.ID}: {List(x.Nodes)}");
                adapter.OnComment += (sender, e) => Print("comment", e, x => $"{x.Keyword} node {x.Node}, frame {x.MessageID}, signal {x.Signal}: \"{x.Comment}\"");
                adapter.OnAttributeDefinition += (sender, e) => Print("attribute definition", e, x => $"{x.Keyword} \"{x.Name}\" {x.DataType}{Limits(x)}");
                adapter.OnAttributeDefault += (sender, e) => Print("attribute default", e, x => $"\"{x.Name}\" {x.DataType}: string \"{x.DefaultString}\", int {x.DefaultInt}, double {x.DefaultDouble}");
                adapter.OnAttributeAssignment += (sender, e) => Print("attribute", e, x => $"\"{x.Name}\" of {x.ObjectType} {x.ObjectName}, frame {x.MessageID}, {x.DataType}: string \"{x.StringValue}\", int {x.IntValue}, double {x.DoubleValue}");
                // A null ValueList prints "none" instead of throwing. Each pair prints as its key
                // and then its quoted value, so two pairs give 0 "Off", 1 "On".
                adapter.OnValue += (sender, e) => Print("values", e, x => $"{x.ObjectType} frame {x.MessageID} {x.ObjectName}: " + (x.ValueList == null ? "none" : string.Join(", ", x.ValueList.ValuePairs.Select(p => $"{p.Key} \"{p.Value}\""))));
                adapter.OnSignalType += (sender, e) => Print("signal type", e, x => $"frame {x.MessageID} {x.SignalName}: {x.IEEEFloatFlag}");
                adapter.OnSignalGroup += (sender, e) => Print("signal group", e, x => $"frame {x.MessageID} {x.GroupName} {x.GroupID}: {List(x.Signals)}");
                // Each range prints as Min-Max, so the ranges 0 to 3 and 8 to 8 give "0-3, 8-8".
                adapter.OnMultiSignalValues += (sender, e) => Print("multiplexer ranges", e, x => $"frame {x.MessageID} {x.SignalDestination} under {x.SignalSource}: " + string.Join(", ", x.MinMaxList.Select(r => $"{r.Min}-{r.Max}")));
                // The result code is printed only; it does not change the exit code.
                Console.WriteLine("result: " + adapter.Parse(args[0]));
            }
            return 0;
        }

        /// <summary>
        /// Generic so that each lambda sees the typed fields of its event; a null argument prints
        /// "name: null" and does not call the lambda.
        /// </summary>
        private static void Print<T>(string name, T eventArgs, Func<T, string> fields) where T : class
        {
            Console.WriteLine(name + ": " + (eventArgs == null ? "null" : fields(eventArgs)));
        }

        /// <summary>
        /// Null gives "null" and an empty collection gives an empty string; names are joined by
        /// commas without spaces, so A and B give "A,B".
        /// </summary>
        private static string List(ICollection<string> names)
        {
            return names == null ? "null" : string.Join(",", names);
        }

        /// <summary>
        /// Shows limits only for the data types that have them: INT and HEX through LongValue,
        /// FLOAT through DoubleValue, and ENUM as its value list. For example, INT from 0 to 255
        /// gives " 0..255". The leading space sets the limits apart from the data type printed
        /// before them, and every other type adds nothing.
        /// </summary>
        private static string Limits(AttributeDefinitionEventArgs definition)
        {
            switch (definition.DataType)
            {
                case DBC_DATATYPE.DBC_DT_INT:
                case DBC_DATATYPE.DBC_DT_HEX:
                    return $" {definition.Min.LongValue}..{definition.Max.LongValue}";
                case DBC_DATATYPE.DBC_DT_FLOAT:
                    return $" {definition.Min.DoubleValue}..{definition.Max.DoubleValue}";
                case DBC_DATATYPE.DBC_DT_ENUM:
                    return " " + List(definition.EnumValues);
                default:
                    return "";
            }
        }
    }
}
