/*
 * These tests check the events and result codes of DBCParserAdapter. Each test writes a short DBC
 * text to a temporary file and parses it with a new adapter. Handlers are subscribed before the
 * parse and append each event's arguments to a list. The tests then compare the lists, in the
 * order the events were raised, with the values and codes the text should produce. Parse owns the
 * temporary file. Collect and Errors build on Parse: Collect watches one chosen event, and Errors
 * watches OnError and also hands back the result code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Common.BusData.ParserAdapter.DBC;
using Xunit;

// The parser library keeps one callback table for the process, so parses must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.Common.BusData.ParserAdapter.DBC.Tests
{
    /// <summary>
    /// Parses small DBC texts through DBCParserAdapter.Parse. The handlers only collect what
    /// they are given: an exception must not cross the parser's callback.
    /// </summary>
    public class DBCParserAdapterTests
    {
        /// <summary>
        /// Writes the text to a new temporary file, parses it and returns the adapter's result
        /// code. The finally block deletes the file whether Parse returns or throws, so failed
        /// tests leave no files behind.
        /// </summary>
        private static DBC_PARSER_ERROR_CODES Parse(DBCParserAdapter adapter, string text)
        {
            // GetTempFileName creates an empty file under a unique name. The next line overwrites
            // it, so no path is ever shared between parses.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, text);
                // The result is taken before the finally block deletes the file, so the parser
                // must be done reading by the time Parse returns.
                return adapter.Parse(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Gives each call its own adapter, so handlers from earlier parses never add events. The
        /// caller picks the event through subscribe, for example (a, h) =&gt; a.OnVersion += h. The
        /// result code is dropped, so tests that need it use Errors or Parse.
        /// </summary>
        private static List<T> Collect<T>(string text, Action<DBCParserAdapter, ExternalEventDelegate<T>> subscribe)
        {
            List<T> events = new List<T>();
            DBCParserAdapter adapter = new DBCParserAdapter();
            // Subscription has to come before Parse because events are raised during the parse.
            // The sender argument is ignored here.
            subscribe(adapter, (sender, eventArgs) => events.Add(eventArgs));
            Parse(adapter, text);
            return events;
        }

        /// <summary>
        /// Subscribes on an adapter the caller passes in, so the caller can set options such as
        /// UnusedCallbackErrorsEnabled or add handlers first. The out parameter returns the result
        /// code next to the collected errors.
        /// </summary>
        private static List<ErrorEventArgs> Errors(DBCParserAdapter adapter, string text, out DBC_PARSER_ERROR_CODES result)
        {
            List<ErrorEventArgs> errors = new List<ErrorEventArgs>();
            adapter.OnError += (sender, eventArgs) => errors.Add(eventArgs);
            result = Parse(adapter, text);
            return errors;
        }

        [Fact]
        public void Version()
        {
            // Assert.Single fails on zero events or on more than one. The version keeps its inner
            // space and loses the surrounding quotes.
            VersionEventArgs version = Assert.Single(Collect<VersionEventArgs>("VERSION \"1.2 beta\"\n", (a, h) => a.OnVersion += h));
            Assert.Equal("1.2 beta", version.Version);
        }

        [Fact]
        public void BitTimingWithAndWithoutValues()
        {
            // The values after the colon arrive in order as baud rate, then the first and second
            // timing registers.
            BitTimingEventArgs withValues = Assert.Single(Collect<BitTimingEventArgs>("BS_: 500 : 12,34\n", (a, h) => a.OnBitTiming += h));
            Assert.True(withValues.Available);
            Assert.Equal(new uint[] { 500, 12, 34 }, new[] { withValues.Baudrate, withValues.BusTimingRegister1, withValues.BusTimingRegister2 });
            // A bare BS_: still raises exactly one event, with Available false and the numbers
            // left at zero, even though a BU_ statement follows it.
            BitTimingEventArgs withoutValues = Assert.Single(Collect<BitTimingEventArgs>("BS_:\nBU_: A\n", (a, h) => a.OnBitTiming += h));
            Assert.False(withoutValues.Available);
            Assert.Equal(0u, withoutValues.Baudrate);
        }

        [Fact]
        public void NetworkNodes()
        {
            // The space-separated node names of one BU_ line arrive as one event holding the names
            // in file order.
            NetworkNodeEventArgs nodes = Assert.Single(Collect<NetworkNodeEventArgs>("BU_: Engine Gateway Dashboard\n", (a, h) => a.OnNetworkNode += h));
            Assert.Equal(new[] { "Engine", "Gateway", "Dashboard" }, nodes.Nodes);
        }

        [Fact]
        public void Frame()
        {
            DBCParserAdapter adapter = new DBCParserAdapter();
            object sender = null;
            FrameEventArgs frame = null;
            // The sender is captured so the test can check that the adapter passes itself as
            // sender.
            adapter.OnFrame += (s, e) => { sender = s; frame = e; };
            Parse(adapter, "BO_ 2364540158 EngineData: 8 Engine\n");
            Assert.Same(adapter, sender);
            // The ID is larger than int.MaxValue, so this checks that it arrives as the full
            // unsigned value.
            Assert.Equal(2364540158u, frame.ID);
            Assert.Equal("EngineData", frame.Name);
            Assert.Equal(8, frame.ByteCount);
            Assert.Equal("Engine", frame.NodeName);
        }

        [Fact]
        public void Signals()
        {
            // Signal lines read: name, an optional multiplexer marker, colon, start|length@byte
            // order and sign, (factor,offset), [min|max], quoted unit, receivers. Each SG_ line
            // raises one event, in file order.
            List<SignalEventArgs> signals = Collect<SignalEventArgs>(
                "BO_ 100 Data: 8 Engine\n" +
                " SG_ Speed : 0|16@1+ (0.1,0) [0|6553.5] \"km/h\" Gateway,Dashboard\n" +
                " SG_ Temperature : 23|8@0- (1,-40) [-40|215] \"degC\" Dashboard\n" +
                " SG_ Selector M : 0|8@1+ (1,0) [0|255] \"\" Dashboard\n" +
                " SG_ Pressure m12 : 8|16@1+ (0.5,0) [0|1E3] \"kPa\" Dashboard\n",
                (a, h) => a.OnSignal += h);
            Assert.Equal(4, signals.Count);
            SignalEventArgs speed = signals[0];
            // Speed has no marker, so it is a standard signal, and 0|16 gives start bit 0 and 16
            // bits.
            Assert.Equal(("Speed", DBC_SIGNALTYPE.DBC_ST_STANDARD, 0u, 16u), (speed.Name, speed.Type, speed.StartBit, speed.BitCount));
            // Byte order 1 gives Intel and 0 gives Motorola; + and - give the sign.
            Assert.Equal((DBC_BYTETYPE.DBC_BT_INTEL, ALGEBRAIC_SIGN.PLUS), (speed.ByteType, speed.Sign));
            // The doubles are compared exactly, so 0.1 and 6553.5 must come out of the text as
            // those exact parsed values.
            Assert.Equal((0.1, 0.0, 0.0, 6553.5), (speed.Factor, speed.Offset, speed.Min, speed.Max));
            Assert.Equal("km/h", speed.Unit);
            Assert.Equal(new[] { "Gateway", "Dashboard" }, speed.Nodes);
            SignalEventArgs temperature = signals[1];
            Assert.Equal((DBC_BYTETYPE.DBC_BT_MOTOROLA, ALGEBRAIC_SIGN.MINUS), (temperature.ByteType, temperature.Sign));
            Assert.Equal((1.0, -40.0, -40.0, 215.0), (temperature.Factor, temperature.Offset, temperature.Min, temperature.Max));
            // The marker M makes the signal a mode signal.
            Assert.Equal(DBC_SIGNALTYPE.DBC_ST_MODE, signals[2].Type);
            // The marker m12 makes a multiplexed signal with MultiplexID 12, and the maximum 1E3
            // in exponent form becomes 1000.0.
            Assert.Equal((DBC_SIGNALTYPE.DBC_ST_MULTIPLEX, 12ul, 1000.0), (signals[3].Type, signals[3].MultiplexID, signals[3].Max));
        }

        [Fact]
        public void FrameTransmitters()
        {
            // The transmitter names are comma-separated and the statement ends with a semicolon.
            TxNetworkNodesEventArgs transmitters = Assert.Single(Collect<TxNetworkNodesEventArgs>("BO_TX_BU_ 200 : Gateway,Engine;\n", (a, h) => a.OnTxNetworkNodes += h));
            Assert.Equal(200u, transmitters.ID);
            Assert.Equal(new[] { "Gateway", "Engine" }, transmitters.Nodes);
        }

        [Fact]
        public void ProgressGrowsToHundred()
        {
            // Builds seven one-line statements, BU_: N1 through BU_: N7.
            string text = string.Concat(Enumerable.Range(1, 7).Select(i => "BU_: N" + i + "\n"));
            List<PercentageEventArgs> progress = Collect<PercentageEventArgs>(text, (a, h) => a.OnPercentage += h);
            Assert.Equal(new uint[] { 14, 28, 42, 57, 71, 85, 100 }, progress.Select(p => p.Percentage));
            Assert.Equal(7u, progress.Last().Line);
        }

        [Fact]
        public void MissingFileIsReportedWithoutCallbacks()
        {
            DBCParserAdapter adapter = new DBCParserAdapter();
            int events = 0;
            adapter.OnError += (sender, e) => events++;
            adapter.OnPercentage += (sender, e) => events++;
            // A fresh GUID name makes sure the file does not exist. The failure comes back only as
            // the return code, with no error or progress event.
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_ERROR_FILE_COULD_NOT_BE_OPENED_FOR_PARSING, adapter.Parse(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dbc")));
            Assert.Equal(0, events);
        }

        [Fact]
        public void UnknownKeywordAndSyntaxErrorAreReportedAndParsingGoesOn()
        {
            DBCParserAdapter adapter = new DBCParserAdapter();
            List<FrameEventArgs> frames = new List<FrameEventArgs>();
            adapter.OnFrame += (sender, e) => frames.Add(e);
            DBC_PARSER_ERROR_CODES result;
            List<ErrorEventArgs> errors = Errors(adapter, "FOO bar BO_ 1 X: 1 Y\nBO_ 100 Engine 8 Node\nBO_ 200 Body: 4 Node\n", out result);
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_ERROR, result);
            Assert.Equal(2, errors.Count);
            // The unknown word gives an unknown-expression error with an undefined keyword, and
            // its line is 1.
            Assert.Equal((DBC_PARSER_ERROR_CODES.DBC_ERROR, DBC_CALLBACK_MESSAGES.DBC_CM_UNKNOWN_EXPRESSION, DBC_KEYWORD.DBC_KW_UNDEFINED, 1u), (errors[0].MessageType, errors[0].MessageKind, errors[0].Keyword, errors[0].Line));
            Assert.Contains("FOO", errors[0].Message);
            Assert.Equal((DBC_PARSER_ERROR_CODES.DBC_ERROR, DBC_CALLBACK_MESSAGES.DBC_CM_SYNTAX_ERROR, DBC_KEYWORD.DBC_KW_BO, 2u), (errors[1].MessageType, errors[1].MessageKind, errors[1].Keyword, errors[1].Line));
            Assert.Contains("expected ':'", errors[1].Message);
            Assert.Equal(200u, Assert.Single(frames).ID);
        }

        [Fact]
        public void SyntaxErrorsOfSignalsAndStatementsMissingTheirSemicolon()
        {
            DBC_PARSER_ERROR_CODES result;
            // The lines in order: frame, bad multiplexer marker, byte order 2, extra token after
            // the receivers, BO_TX_BU_ without its semicolon, a valid BU_, and a CM_ with a second
            // string.
            List<ErrorEventArgs> errors = Errors(new DBCParserAdapter(),
                "BO_ 1 A: 8 N\n SG_ S x2 : 0|8@1+ (1,0) [0|1] \"\" N\n SG_ S : 0|8@2+ (1,0) [0|1] \"\" N\n SG_ S : 0|8@1+ (1,0) [0|1] \"\" N extra\n" +
                "BO_TX_BU_ 1 : N\nBU_: N\nCM_ \"a\" \"b\";\n", out result);
            Assert.Equal(new uint[] { 2, 3, 4, 5, 7 }, errors.Select(e => e.Line));
            // Each message has a prefix ending in ": ", and the comparison uses only the text
            // after that first separator.
            Assert.Equal(new[] { "expected M, mN or mNM, found 'x2'", "expected 0 or 1 for the byte order, found '2'", "expected the end of the line, found 'extra'", "expected ';', found the end of the statement", "expected ';', found 'b'" },
                errors.Select(e => e.Message.Substring(e.Message.IndexOf(": ") + 2)));
        }

        [Fact]
        public void UnusedCallbackWarningsOnlyWhenEnabled()
        {
            // An NS_ block with tab-indented CM_ and BA_ entries, followed by one frame.
            const string text = "NS_ :\n\tCM_\n\tBA_\nBO_ 100 Engine: 8 Node\n";
            DBC_PARSER_ERROR_CODES result;
            // With UnusedCallbackErrorsEnabled at its default, a file with no matching handlers
            // gives no errors and DBC_OK.
            Assert.Empty(Errors(new DBCParserAdapter(), text, out result));
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_OK, result);
            DBCParserAdapter adapter = new DBCParserAdapter();
            adapter.UnusedCallbackErrorsEnabled = true;
            List<ErrorEventArgs> warnings = Errors(adapter, text, out result);
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_WARNING, result);
            Assert.Equal(new[] { (DBC_KEYWORD.DBC_KW_NS, 1u), (DBC_KEYWORD.DBC_KW_BO, 4u) }, warnings.Select(w => (w.Keyword, w.Line)));
            Assert.All(warnings, w => Assert.Equal((DBC_PARSER_ERROR_CODES.DBC_WARNING, DBC_CALLBACK_MESSAGES.DBC_CM_UNDEFINED), (w.MessageType, w.MessageKind)));
            Assert.Contains("BO_", warnings[1].Message);
        }

        [Fact]
        public void ResultCodeDoesNotDependOnErrorSubscribers()
        {
            // No handler is subscribed in any of these parses, so the codes OK, ERROR and WARNING
            // come from the text and the options alone.
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_OK, Parse(new DBCParserAdapter(), "BU_: A\n"));
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_ERROR, Parse(new DBCParserAdapter(), "BU_: A\nBO_ x\n"));
            DBCParserAdapter adapter = new DBCParserAdapter();
            adapter.UnusedCallbackErrorsEnabled = true;
            // With the option on, a valid BU_ line whose event has no handler turns the result
            // into DBC_WARNING.
            Assert.Equal(DBC_PARSER_ERROR_CODES.DBC_WARNING, Parse(adapter, "BU_: A\n"));
        }

        [Fact]
        public void Comments()
        {
            // One comment of each scope: network, node, frame, signal and environment variable.
            // The signal comment spans two lines inside its quotes.
            List<CommentEventArgs> comments = Collect<CommentEventArgs>(
                "CM_ \"Network\";\nCM_ BU_ Engine \"Node\";\nCM_ BO_ 100 \"Frame\";\nCM_ SG_ 100 Speed \"Signal\non two lines\";\nCM_ EV_ Ignition \"Variable\";\n",
                (a, h) => a.OnComment += h);
            Assert.Equal(new[] { DBC_KEYWORD.DBC_KW_CM, DBC_KEYWORD.DBC_KW_CM_BU, DBC_KEYWORD.DBC_KW_CM_BO, DBC_KEYWORD.DBC_KW_CM_SG, DBC_KEYWORD.DBC_KW_CM_EV }, comments.Select(c => c.Keyword));
            // The line break inside the quoted signal comment is kept as it is.
            Assert.Equal(new[] { "Network", "Node", "Frame", "Signal\non two lines", "Variable" }, comments.Select(c => c.Comment));
            // Fields that a scope does not use stay null, or 0 for MessageID. Only the node
            // comment fills Node.
            Assert.Equal(new[] { null, "Engine", null, null, null }, comments.Select(c => c.Node));
            Assert.Equal(new uint[] { 0, 0, 100, 100, 0 }, comments.Select(c => c.MessageID));
            // The name of an EV_ comment is reported in Signal, the same field that holds a
            // signal's name.
            Assert.Equal(new[] { null, null, null, "Speed", "Ignition" }, comments.Select(c => c.Signal));
        }

        [Fact]
        public void AttributeDefinitions()
        {
            // The object prefix after BA_DEF_ picks the keyword, and a definition with no prefix
            // gets plain DBC_KW_BA_DEF. The range is read according to the data type.
            List<AttributeDefinitionEventArgs> definitions = Collect<AttributeDefinitionEventArgs>(
                "BA_DEF_ BU_ \"Layer\" INT -5 255;\nBA_DEF_ BO_ \"Flags\" HEX 0 65535;\nBA_DEF_ SG_ \"Scale\" FLOAT -1.5 1E3;\nBA_DEF_ \"Bus\" STRING ;\nBA_DEF_ EV_ \"Mode\" ENUM \"Off\",\"On\";\n",
                (a, h) => a.OnAttributeDefinition += h);
            Assert.Equal(new[] { DBC_KEYWORD.DBC_KW_BA_DEF_BU, DBC_KEYWORD.DBC_KW_BA_DEF_BO, DBC_KEYWORD.DBC_KW_BA_DEF_SG, DBC_KEYWORD.DBC_KW_BA_DEF, DBC_KEYWORD.DBC_KW_BA_DEF_EV }, definitions.Select(d => d.Keyword));
            Assert.Equal(new[] { "Layer", "Flags", "Scale", "Bus", "Mode" }, definitions.Select(d => d.Name));
            Assert.Equal(new[] { DBC_DATATYPE.DBC_DT_INT, DBC_DATATYPE.DBC_DT_HEX, DBC_DATATYPE.DBC_DT_FLOAT, DBC_DATATYPE.DBC_DT_STRING, DBC_DATATYPE.DBC_DT_ENUM }, definitions.Select(d => d.DataType));
            // INT and HEX ranges are read through LongValue, FLOAT ranges through DoubleValue.
            Assert.Equal((-5, 255), (definitions[0].Min.LongValue, definitions[0].Max.LongValue));
            Assert.Equal((0, 65535), (definitions[1].Min.LongValue, definitions[1].Max.LongValue));
            Assert.Equal((-1.5, 1000.0), (definitions[2].Min.DoubleValue, definitions[2].Max.DoubleValue));
            // STRING has no range, so Min is null rather than a zero value.
            Assert.Null(definitions[3].Min);
            Assert.Equal(new[] { "Off", "On" }, definitions[4].EnumValues);
        }

        [Fact]
        public void AttributeDefaultsTakeTheTypeOfTheirDefinition()
        {
            // A default takes its type from an earlier BA_DEF_ of the same name, so the
            // definitions come first in the text. "Undefined" has no definition at all.
            List<AttributeDefaultEventArgs> defaults = Collect<AttributeDefaultEventArgs>(
                "BA_DEF_ \"Bus\" STRING ;\nBA_DEF_ SG_ \"Scale\" FLOAT 0 10;\nBA_DEF_DEF_ \"Bus\" \"CAN\";\nBA_DEF_DEF_ \"Scale\" 2.5;\nBA_DEF_DEF_ \"Undefined\" -3;\n",
                (a, h) => a.OnAttributeDefault += h);
            Assert.Equal(new[] { "Bus", "Scale", "Undefined" }, defaults.Select(d => d.Name));
            Assert.Equal(new[] { DBC_DATATYPE.DBC_DT_STRING, DBC_DATATYPE.DBC_DT_FLOAT, DBC_DATATYPE.DBC_DT_UNDEFINED }, defaults.Select(d => d.DataType));
            // Only the string default fills DefaultString, and the numeric defaults leave it null.
            Assert.Equal(new[] { "CAN", null, null }, defaults.Select(d => d.DefaultString));
            // Scale's 2.5 shows up as DefaultInt 2 with DefaultDouble 2.5. The untyped -3 fills
            // both fields, and the string default leaves both at zero.
            Assert.Equal(new[] { (0, 0.0), (2, 2.5), (-3, -3.0) }, defaults.Select(d => (d.DefaultInt, d.DefaultDouble)));
        }

        [Fact]
        public void AttributeAssignments()
        {
            // Bus and Layer are defined before they are assigned; Cycle and Scale have no
            // definition.
            List<AttributeAssignmentEventArgs> assignments = Collect<AttributeAssignmentEventArgs>(
                "BA_DEF_ \"Bus\" STRING ;\nBA_DEF_ BU_ \"Layer\" INT 0 9;\nBA_ \"Bus\" \"CAN FD\";\nBA_ \"Layer\" BU_ Engine 2;\nBA_ \"Cycle\" BO_ 100 20;\nBA_ \"Scale\" SG_ 100 Speed 0.25;\n",
                (a, h) => a.OnAttributeAssignment += h);
            Assert.Equal(new[] { "Bus", "Layer", "Cycle", "Scale" }, assignments.Select(b => b.Name));
            // An assignment without an object keyword gets DBC_KW_DATABASE as its object type.
            Assert.Equal(new[] { DBC_KEYWORD.DBC_KW_DATABASE, DBC_KEYWORD.DBC_KW_BU, DBC_KEYWORD.DBC_KW_BO, DBC_KEYWORD.DBC_KW_SG }, assignments.Select(b => b.ObjectType));
            Assert.Equal(new[] { null, "Engine", null, "Speed" }, assignments.Select(b => b.ObjectName));
            Assert.Equal(new uint[] { 0, 0, 100, 100 }, assignments.Select(b => b.MessageID));
            // Assignments whose name has no definition get DBC_DT_UNDEFINED.
            Assert.Equal(new[] { DBC_DATATYPE.DBC_DT_STRING, DBC_DATATYPE.DBC_DT_INT, DBC_DATATYPE.DBC_DT_UNDEFINED, DBC_DATATYPE.DBC_DT_UNDEFINED }, assignments.Select(b => b.DataType));
            Assert.Equal("CAN FD", assignments[0].StringValue);
            // Numbers fill both IntValue and DoubleValue, so 0.25 gives IntValue 0.
            Assert.Equal(new[] { (2, 2.0), (20, 20.0), (0, 0.25) }, assignments.Skip(1).Select(b => (b.IntValue, b.DoubleValue)));
        }

        [Fact]
        public void ValueDescriptionsOfSignalsAndVariables()
        {
            // A VAL_ with a message ID before the name is a signal list. Without the ID it is an
            // environment-variable list with MessageID 0.
            List<ValueEventArgs> values = Collect<ValueEventArgs>("VAL_ 100 Temperature -40 \"Minimum\" 215 \"Maximum\" ;\nVAL_ Ignition 0 \"Off\" 1 \"On\";\n", (a, h) => a.OnValue += h);
            Assert.Equal(new[] { (DBC_KEYWORD.DBC_KW_VAL_SN, 100u, "Temperature"), (DBC_KEYWORD.DBC_KW_VAL_EVN, 0u, "Ignition") }, values.Select(v => (v.ObjectType, v.MessageID, v.ObjectName)));
            Assert.All(values, v => Assert.Equal(DBC_VALUE_LIST_TYPE.DBC_VL_PAIR, v.ValueList.Type));
            // Value and description pairs become a dictionary with int keys, and negative values
            // such as -40 are kept.
            Assert.Equal(new Dictionary<int, string> { { -40, "Minimum" }, { 215, "Maximum" } }, values[0].ValueList.ValuePairs);
            Assert.Equal(new Dictionary<int, string> { { 0, "Off" }, { 1, "On" } }, values[1].ValueList.ValuePairs);
        }

        [Fact]
        public void ValueDescriptionWithoutPairsHasNoList()
        {
            // A VAL_ with no pairs still raises one event, with its name filled in.
            ValueEventArgs value = Assert.Single(Collect<ValueEventArgs>("VAL_ 100 Temperature ;\n", (a, h) => a.OnValue += h));
            Assert.Equal("Temperature", value.ObjectName);
            // With no pairs, ValueList is null rather than an empty list.
            Assert.Null(value.ValueList);
        }

        [Fact]
        public void RepeatedValueFailsTheConversion()
        {
            DBCParserAdapter adapter = new DBCParserAdapter();
            List<string> failures = new List<string>();
            List<ValueEventArgs> values = new List<ValueEventArgs>();
            adapter.ConversionFailed += (sender, message) => failures.Add(message);
            adapter.OnValue += (sender, e) => values.Add(e);
            // Value 1 appears twice, so building the dictionary fails.
            Parse(adapter, "VAL_ 100 Mode 1 \"On\" 1 \"Again\" ;\n");
            // The failure is reported once through ConversionFailed, and its message says a key
            // was repeated.
            Assert.Contains("same key", Assert.Single(failures));
            // OnValue is still raised once for the statement, but its argument is null.
            Assert.Null(Assert.Single(values));
        }

        [Fact]
        public void SignalType()
        {
            // The flag after the colon is passed on as the number 2.
            SignalTypeEventArgs signalType = Assert.Single(Collect<SignalTypeEventArgs>("SIG_VALTYPE_ 200 Volume : 2;\n", (a, h) => a.OnSignalType += h));
            Assert.Equal((200u, "Volume", 2u), (signalType.MessageID, signalType.SignalName, signalType.IEEEFloatFlag));
        }

        [Fact]
        public void SignalGroup()
        {
            // The group ID follows the group name, and the signal names after the colon are
            // space-separated up to the semicolon.
            SignalGroupEventArgs group = Assert.Single(Collect<SignalGroupEventArgs>("SIG_GROUP_ 100 Drive 1 : Speed Temperature;\n", (a, h) => a.OnSignalGroup += h));
            Assert.Equal((100u, "Drive", 1u), (group.MessageID, group.GroupName, group.GroupID));
            Assert.Equal(new[] { "Speed", "Temperature" }, group.Signals);
        }

        [Fact]
        public void MultiplexerRanges()
        {
            // The first name after the message ID is reported as SignalDestination and the second
            // as SignalSource. The ranges are comma-separated min-max pairs.
            MultiSignalValuesEventArgs ranges = Assert.Single(Collect<MultiSignalValuesEventArgs>("SG_MUL_VAL_ 200 Volume Level 3-5, 7-9;\n", (a, h) => a.OnMultiSignalValues += h));
            Assert.Equal((200u, "Level", "Volume"), (ranges.MessageID, ranges.SignalSource, ranges.SignalDestination));
            Assert.Equal(new[] { (3u, 5u), (7u, 9u) }, ranges.MinMaxList.Select(r => (r.Min, r.Max)));
        }
    }
}
