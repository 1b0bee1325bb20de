// Stand-in for the native DBC parser library, which is not available here: a small DBC reader.
// It splits the text into tokens, reads it statement by statement, copies each element into its
// native structure and calls the function pointer of the element's slot in the callback table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Kinds of tokens of a DBC file.
/// </summary>
internal enum DBCTokenKind
{
    Identifier,
    Number,
    String,
    Symbol,
}

/// <summary>
/// Token of a DBC file.
/// </summary>
internal class DBCToken
{
    public DBCTokenKind Kind;
    public string Text;
    /// <summary>
    /// Lines of the first and the last character; a string may span lines.
    /// </summary>
    public uint Line;
    public uint EndLine;
    /// <summary>
    /// True for the first token of a line, and for one that white space precedes on its line.
    /// </summary>
    public bool StartsLine;
    public bool Indented;
}

/// <summary>
/// A statement that breaks its syntax.
/// </summary>
internal class DBCSyntaxException : Exception
{
    public uint Line;

    public DBCSyntaxException(uint line, string message) : base(message)
    {
        this.Line = line;
    }
}

/// <summary>
/// Reads the statements of a DBC text and calls back for each.
/// </summary>
internal unsafe class DBCFileParser
{
    /// <summary>
    /// Keyword, callback slot (-1: no event) and end of each statement: 'L' at the end of its
    /// line, ';' after its semicolon, 'B' before the next line that is not indented.
    /// </summary>
    private static readonly Dictionary<string, (DBC_KEYWORD Keyword, int Slot, char End)> Statements = new Dictionary<string, (DBC_KEYWORD, int, char)>
    {
        { "VERSION", (DBC_KEYWORD.DBC_KW_VERSION, 2, 'L') },
        { "NS_", (DBC_KEYWORD.DBC_KW_NS, -1, 'B') },
        { "BS_", (DBC_KEYWORD.DBC_KW_BS, 4, 'L') },
        { "BU_", (DBC_KEYWORD.DBC_KW_BU, 5, 'L') },
        { "BO_", (DBC_KEYWORD.DBC_KW_BO, 6, 'L') },
        { "SG_", (DBC_KEYWORD.DBC_KW_SG, 7, 'L') },
        { "BO_TX_BU_", (DBC_KEYWORD.DBC_KW_BO_TX_BU, 8, ';') },
        { "CM_", (DBC_KEYWORD.DBC_KW_CM, 11, ';') },
        { "BA_DEF_", (DBC_KEYWORD.DBC_KW_BA_DEF, 12, ';') },
        { "BA_DEF_DEF_", (DBC_KEYWORD.DBC_KW_BA_DEF_DEF, 14, ';') },
        { "BA_", (DBC_KEYWORD.DBC_KW_BA, 16, ';') },
        { "VAL_", (DBC_KEYWORD.DBC_KW_VAL, 20, ';') },
        { "SIG_VALTYPE_", (DBC_KEYWORD.DBC_KW_SIG_VALTYPE, 23, ';') },
        { "SIG_GROUP_", (DBC_KEYWORD.DBC_KW_SIG_GROUP, 24, ';') },
        { "SG_MUL_VAL_", (DBC_KEYWORD.DBC_KW_SG_MUL_VAL, 25, ';') },
        { "VAL_TABLE_", (DBC_KEYWORD.DBC_KW_VAL_TABLE, -1, ';') },
        { "EV_", (DBC_KEYWORD.DBC_KW_EV, -1, ';') },
        { "ENVVAR_DATA_", (DBC_KEYWORD.DBC_KW_ENVVAR_DATA, -1, ';') },
        { "CAT_DEF_", (DBC_KEYWORD.DBC_KW_CAT_DEF, -1, ';') },
        { "CAT_", (DBC_KEYWORD.DBC_KW_CAT, -1, ';') },
        { "FILTER", (DBC_KEYWORD.DBC_KW_FILTER, -1, ';') },
        { "BA_DEF_REL_", (DBC_KEYWORD.DBC_KW_BA_DEF_REL, -1, ';') },
        { "BU_BO_REL_", (DBC_KEYWORD.DBC_KW_BU_BO_REL, -1, ';') },
        { "BU_SG_REL_", (DBC_KEYWORD.DBC_KW_BU_SG_REL, -1, ';') },
        { "BU_EV_REL_", (DBC_KEYWORD.DBC_KW_BU_EV_REL, -1, ';') },
        { "BA_DEF_DEF_REL_", (DBC_KEYWORD.DBC_KW_BA_DEF_DEF_REL, -1, ';') },
        { "BA_REL_", (DBC_KEYWORD.DBC_KW_BA_REL, -1, ';') },
        { "BA_DEF_SGTYPE_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
        { "BA_SGTYPE_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
        { "SGTYPE_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
        { "SGTYPE_VAL_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
        { "SIG_TYPE_REF_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
        { "SIGTYPE_VALTYPE_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
        { "EV_DATA_", (DBC_KEYWORD.DBC_KW_UNDEFINED, -1, ';') },
    };

    /// <summary>
    /// Object kinds of comments and attributes, in the order of their keywords.
    /// </summary>
    private static readonly string[] ObjectKinds = { "BU_", "BO_", "SG_", "EV_" };
    private static readonly DBC_KEYWORD[] ObjectKeywords = { DBC_KEYWORD.DBC_KW_BU, DBC_KEYWORD.DBC_KW_BO, DBC_KEYWORD.DBC_KW_SG, DBC_KEYWORD.DBC_KW_EV };

    private readonly Callbacks callbacks;
    private readonly bool showUnusedCallbackErrors;
    private readonly List<IntPtr> allocations = new List<IntPtr>();
    private readonly Dictionary<string, DBC_DATATYPE> attributeTypes = new Dictionary<string, DBC_DATATYPE>();
    private List<DBCToken> tokens;
    private int position;
    private int end;
    private uint lineCount;
    private uint percentage;
    private DBC_PARSER_ERROR_CODES result;

    public DBCFileParser(Callbacks callbacks, bool showUnusedCallbackErrors)
    {
        this.callbacks = callbacks;
        this.showUnusedCallbackErrors = showUnusedCallbackErrors;
    }

    /// <summary>
    /// Parses the text of a DBC file.
    /// </summary>
    /// <returns>DBC_OK, or DBC_WARNING or DBC_ERROR after the worst message reported.</returns>
    public DBC_PARSER_ERROR_CODES Parse(string text)
    {
        this.tokens = DBCFileParser.Tokenize(text, out this.lineCount);
        this.result = DBC_PARSER_ERROR_CODES.DBC_OK;
        this.position = 0;
        while (this.position < this.tokens.Count)
        {
            DBCToken head = this.tokens[this.position];
            (DBC_KEYWORD Keyword, int Slot, char End) statement;
            if (head.Kind != DBCTokenKind.Identifier || !DBCFileParser.Statements.TryGetValue(head.Text, out statement))
            {
                this.end = this.FindEnd(this.position + 1, 'L');
                this.Report(DBC_PARSER_ERROR_CODES.DBC_ERROR, DBC_CALLBACK_MESSAGES.DBC_CM_UNKNOWN_EXPRESSION, DBC_KEYWORD.DBC_KW_UNDEFINED, head.Line, "Unknown expression '" + head.Text + "'");
            }
            else
            {
                this.end = this.FindEnd(++this.position, statement.End);
                try
                {
                    this.ParseStatement(head, statement);
                }
                catch (DBCSyntaxException exception)
                {
                    this.Report(DBC_PARSER_ERROR_CODES.DBC_ERROR, DBC_CALLBACK_MESSAGES.DBC_CM_SYNTAX_ERROR, statement.Keyword, exception.Line, head.Text + ": " + exception.Message);
                }
                finally
                {
                    this.FreeAllocations();
                }
            }
            this.position = this.end;
            this.Progress(this.tokens[this.end - 1].EndLine);
        }
        this.Progress(this.lineCount);
        return this.result;
    }

    private void ParseStatement(DBCToken head, (DBC_KEYWORD Keyword, int Slot, char End) statement)
    {
        void* element = null;
        if (statement.Slot >= 0)
        {
            element = this.ParseElement(head.Text);
            if (statement.End == ';')
            {
                this.Expect(";");
            }
            if (this.position < this.end)
            {
                throw this.Expected("the end of the line", this.tokens[this.position]);
            }
        }
        if (statement.Slot >= 0 && this.callbacks[statement.Slot] != IntPtr.Zero)
        {
            this.Call(statement.Slot, element);
        }
        else if (this.showUnusedCallbackErrors)
        {
            this.Report(DBC_PARSER_ERROR_CODES.DBC_WARNING, DBC_CALLBACK_MESSAGES.DBC_CM_UNDEFINED, statement.Keyword, head.Line, head.Text + " is not used: no callback takes it");
        }
    }

    /// <summary>
    /// Reads the element of a statement after its keyword into its native structure.
    /// </summary>
    private void* ParseElement(string keyword)
    {
        switch (keyword)
        {
            case "VERSION":
                return this.Text(this.QuotedText("the version text"));
            case "BS_":
                return this.ParseBitTiming();
            case "BU_":
                Struct_BU* networkNode = this.Allocate<Struct_BU>(1);
                this.Expect(":");
                networkNode->nodes = this.Names(null);
                return networkNode;
            case "BO_":
                Struct_BO* frame = this.Allocate<Struct_BO>(1);
                frame->id = (uint)this.Integer("the frame id");
                frame->name = this.Text(this.Identifier("the frame name"));
                this.Expect(":");
                frame->byteCount = (uint)this.Integer("the byte count");
                frame->nodeName = this.Text(this.Identifier("the transmitter"));
                return frame;
            case "SG_":
                return this.ParseSignal();
            case "BO_TX_BU_":
                Struct_BO_TX_BU* txNetworkNodes = this.Allocate<Struct_BO_TX_BU>(1);
                txNetworkNodes->id = (uint)this.Integer("the frame id");
                this.Expect(":");
                txNetworkNodes->nodes = this.Names(",");
                return txNetworkNodes;
            case "CM_":
                Struct_CM* comment = this.Allocate<Struct_CM>(1);
                sbyte* objectName = null;
                int kind = this.ObjectReference(&objectName, &comment->messageID);
                comment->keyword = (int)(kind < 0 ? DBC_KEYWORD.DBC_KW_CM : DBC_KEYWORD.DBC_KW_CM_BU + kind);
                if (kind == 0)
                {
                    comment->node = objectName;
                }
                else
                {
                    comment->signal = objectName;
                }
                comment->comment = this.Text(this.QuotedText("the comment text"));
                return comment;
            case "BA_DEF_":
                return this.ParseAttributeDefinition();
            case "BA_DEF_DEF_":
                Struct_BA_DEF_DEF* attributeDefault = this.Allocate<Struct_BA_DEF_DEF>(1);
                attributeDefault->name = this.AttributeName(&attributeDefault->dataType);
                this.AttributeValue(&attributeDefault->default_s, &attributeDefault->default_d, &attributeDefault->default_f);
                return attributeDefault;
            case "BA_":
                Struct_BA* attributeAssignment = this.Allocate<Struct_BA>(1);
                attributeAssignment->name = this.AttributeName(&attributeAssignment->dataType);
                int objectKind = this.ObjectReference(&attributeAssignment->objectName, &attributeAssignment->messageID);
                attributeAssignment->objectType = (int)(objectKind < 0 ? DBC_KEYWORD.DBC_KW_DATABASE : DBCFileParser.ObjectKeywords[objectKind]);
                this.AttributeValue(&attributeAssignment->s_value, &attributeAssignment->d_value, &attributeAssignment->f_value);
                return attributeAssignment;
            case "VAL_":
                return this.ParseValues();
            case "SIG_VALTYPE_":
                Struct_SIG_VALTYPE* signalType = this.Allocate<Struct_SIG_VALTYPE>(1);
                signalType->messageID = (uint)this.Integer("the frame id");
                signalType->signalname = this.Text(this.Identifier("the signal name"));
                this.Expect(":");
                signalType->IEEEFloatFlag = (uint)this.Integer("the value type");
                return signalType;
            case "SIG_GROUP_":
                Struct_SIG_GROUP* signalGroup = this.Allocate<Struct_SIG_GROUP>(1);
                signalGroup->messageID = (uint)this.Integer("the frame id");
                signalGroup->groupName = this.Text(this.Identifier("the group name"));
                signalGroup->groupID = (uint)this.Integer("the group number");
                this.Expect(":");
                signalGroup->signals = this.Names(null);
                return signalGroup;
            default: // SG_MUL_VAL_, the last statement with an event
                return this.ParseMultiSignalValues();
        }
    }

    /// <summary>
    /// BS_: [baudrate : BTR1 , BTR2]
    /// </summary>
    private Struct_BS* ParseBitTiming()
    {
        Struct_BS* bitTiming = this.Allocate<Struct_BS>(1);
        this.Expect(":");
        if (this.position < this.end)
        {
            bitTiming->available = 1;
            bitTiming->baudrate = (uint)this.Integer("the baudrate");
            this.Expect(":");
            bitTiming->busTimingRegister1 = (uint)this.Integer("BTR1");
            this.Expect(",");
            bitTiming->busTimingRegister2 = (uint)this.Integer("BTR2");
        }
        return bitTiming;
    }

    /// <summary>
    /// SG_ name [M | mN | mNM] : start|length@order sign (factor,offset) [min|max] "unit" receivers
    /// </summary>
    private Struct_SG* ParseSignal()
    {
        Struct_SG* signal = this.Allocate<Struct_SG>(1);
        signal->name = this.Text(this.Identifier("the signal name"));
        if (this.IsNext(DBCTokenKind.Identifier))
        {
            DBCToken multiplexer = this.tokens[this.position++];
            string text = multiplexer.Text;
            bool extended = text.Length > 2 && text.EndsWith('M');
            if (text == "M")
            {
                signal->type = (int)DBC_SIGNALTYPE.DBC_ST_MODE;
            }
            else if (text[0] == 'm' && uint.TryParse(text.Substring(1, text.Length - (extended ? 2 : 1)), NumberStyles.None, CultureInfo.InvariantCulture, out signal->multiplexID))
            {
                signal->type = (int)(extended ? DBC_SIGNALTYPE.DBC_ST_EXT_MODE : DBC_SIGNALTYPE.DBC_ST_MULTIPLEX);
            }
            else
            {
                throw this.Expected("M, mN or mNM", multiplexer);
            }
        }
        this.Expect(":");
        signal->startBit = (uint)this.Integer("the start bit");
        this.Expect("|");
        signal->bitCount = (uint)this.Integer("the length");
        this.Expect("@");
        long order = this.Integer("the byte order");
        if (order != 0 && order != 1)
        {
            throw this.Expected("0 or 1 for the byte order", this.tokens[this.position - 1]);
        }
        signal->byteType = (int)(order == 1 ? DBC_BYTETYPE.DBC_BT_INTEL : DBC_BYTETYPE.DBC_BT_MOTOROLA);
        DBCToken sign = this.Next("+ or -");
        if (sign.Kind != DBCTokenKind.Symbol || (sign.Text != "+" && sign.Text != "-"))
        {
            throw this.Expected("+ or -", sign);
        }
        signal->sign = (int)(sign.Text == "+" ? ALGEBRAIC_SIGN.PLUS : ALGEBRAIC_SIGN.MINUS);
        this.Expect("(");
        signal->factor = this.Number("the factor");
        this.Expect(",");
        signal->offset = this.Number("the offset");
        this.Expect(")");
        this.Expect("[");
        signal->min = this.Number("the minimum");
        this.Expect("|");
        signal->max = this.Number("the maximum");
        this.Expect("]");
        signal->unit = this.Text(this.QuotedText("the unit"));
        signal->nodes = this.Names(",");
        return signal;
    }

    /// <summary>
    /// BA_DEF_ [BU_|BO_|SG_|EV_] "name" INT min max | HEX min max | FLOAT min max | STRING | ENUM "a","b",...
    /// </summary>
    private Struct_BA_DEF* ParseAttributeDefinition()
    {
        Struct_BA_DEF* attributeDefinition = this.Allocate<Struct_BA_DEF>(1);
        int kind = this.IsNext(DBCTokenKind.Identifier) ? this.ObjectKind() : -1;
        attributeDefinition->keyword = (int)(kind < 0 ? DBC_KEYWORD.DBC_KW_BA_DEF : DBC_KEYWORD.DBC_KW_BA_DEF_BU + kind);
        string name = this.QuotedText("the attribute name");
        attributeDefinition->name = this.Text(name);
        DBCToken type = this.Next("INT, HEX, FLOAT, STRING or ENUM");
        switch (type.Kind == DBCTokenKind.Identifier ? type.Text : null)
        {
            case "INT":
            case "HEX":
                attributeDefinition->dataType = (int)(type.Text == "INT" ? DBC_DATATYPE.DBC_DT_INT : DBC_DATATYPE.DBC_DT_HEX);
                attributeDefinition->limits.min = (int)this.Integer("the minimum");
                attributeDefinition->limits.max = (int)this.Integer("the maximum");
                break;
            case "FLOAT":
                attributeDefinition->dataType = (int)DBC_DATATYPE.DBC_DT_FLOAT;
                attributeDefinition->limits.dmin = this.Number("the minimum");
                attributeDefinition->limits.dmax = this.Number("the maximum");
                break;
            case "STRING":
                attributeDefinition->dataType = (int)DBC_DATATYPE.DBC_DT_STRING;
                break;
            case "ENUM":
                attributeDefinition->dataType = (int)DBC_DATATYPE.DBC_DT_ENUM;
                List<string> values = new List<string>();
                do
                {
                    values.Add(this.QuotedText("an enum value"));
                }
                while (this.Skip(","));
                attributeDefinition->limits.enums = this.Identifiers(values);
                break;
            default:
                throw this.Expected("INT, HEX, FLOAT, STRING or ENUM", type);
        }
        this.attributeTypes[name] = (DBC_DATATYPE)attributeDefinition->dataType;
        return attributeDefinition;
    }

    /// <summary>
    /// VAL_ id signal (value "description")* or VAL_ variable (value "description")*
    /// </summary>
    private Struct_VAL* ParseValues()
    {
        Struct_VAL* value = this.Allocate<Struct_VAL>(1);
        bool ofSignal = this.IsNext(DBCTokenKind.Number);
        value->keyword = (int)(ofSignal ? DBC_KEYWORD.DBC_KW_VAL_SN : DBC_KEYWORD.DBC_KW_VAL_EVN);
        if (ofSignal)
        {
            value->messageID = (uint)this.Integer("the frame id");
        }
        value->objectName = this.Text(this.Identifier("the signal or variable name"));
        List<(int Value, string Description)> pairs = new List<(int, string)>();
        while (this.IsNext(DBCTokenKind.Number) || this.IsNext(DBCTokenKind.Symbol, "-"))
        {
            pairs.Add(((int)this.Integer("a value"), this.QuotedText("the description")));
        }
        value->length = (uint)pairs.Count;
        value->values = pairs.Count > 0 ? this.Allocate<Struct_VAL_PAIR>(pairs.Count) : null;
        for (int i = 0; i < pairs.Count; i++)
        {
            value->values[i].value = pairs[i].Value;
            value->values[i].description = this.Text(pairs[i].Description);
        }
        return value;
    }

    /// <summary>
    /// SG_MUL_VAL_ id multiplexedSignal multiplexorSwitch a-b, c-d
    /// </summary>
    private Struct_SG_MUL_VAL* ParseMultiSignalValues()
    {
        Struct_SG_MUL_VAL* multiSignalValues = this.Allocate<Struct_SG_MUL_VAL>(1);
        multiSignalValues->messageID = (uint)this.Integer("the frame id");
        multiSignalValues->multiplexedSignal = this.Text(this.Identifier("the multiplexed signal"));
        multiSignalValues->multiplexorSwitch = this.Text(this.Identifier("the multiplexor switch"));
        List<(uint Min, uint Max)> ranges = new List<(uint, uint)>();
        do
        {
            uint min = (uint)this.Integer("the lowest value");
            this.Expect("-");
            ranges.Add((min, (uint)this.Integer("the highest value")));
        }
        while (this.Skip(","));
        multiSignalValues->numOfRanges = (uint)ranges.Count;
        multiSignalValues->ranges = this.Allocate<Struct_SG_MUL_VAL_RANGE>(ranges.Count);
        for (int i = 0; i < ranges.Count; i++)
        {
            multiSignalValues->ranges[i].min = ranges[i].Min;
            multiSignalValues->ranges[i].max = ranges[i].Max;
        }
        return multiSignalValues;
    }

    /// <summary>
    /// Reads BU_, BO_, SG_ or EV_ and returns its index in ObjectKinds.
    /// </summary>
    private int ObjectKind()
    {
        DBCToken token = this.Next("BU_, BO_, SG_ or EV_");
        int kind = Array.IndexOf(DBCFileParser.ObjectKinds, token.Kind == DBCTokenKind.Identifier ? token.Text : null);
        if (kind < 0)
        {
            throw this.Expected("BU_, BO_, SG_ or EV_", token);
        }
        return kind;
    }

    /// <summary>
    /// Reads [BU_ node | BO_ id | SG_ id signal | EV_ variable] and returns the index of its kind
    /// in ObjectKinds, or -1 for the network.
    /// </summary>
    private int ObjectReference(sbyte** name, uint* messageID)
    {
        if (!this.IsNext(DBCTokenKind.Identifier))
        {
            return -1;
        }
        int kind = this.ObjectKind();
        if (DBCFileParser.ObjectKinds[kind] == "BO_" || DBCFileParser.ObjectKinds[kind] == "SG_")
        {
            *messageID = (uint)this.Integer("the frame id");
        }
        if (DBCFileParser.ObjectKinds[kind] != "BO_")
        {
            *name = this.Text(this.Identifier("the object name"));
        }
        return kind;
    }

    /// <summary>
    /// Reads the name of an attribute and gives the data type of its definition.
    /// </summary>
    private sbyte* AttributeName(int* dataType)
    {
        string name = this.QuotedText("the attribute name");
        DBC_DATATYPE type;
        *dataType = (int)(this.attributeTypes.TryGetValue(name, out type) ? type : DBC_DATATYPE.DBC_DT_UNDEFINED);
        return this.Text(name);
    }

    /// <summary>
    /// Reads the value of an attribute: a string, or a number as integer and double.
    /// </summary>
    private void AttributeValue(sbyte** stringValue, int* intValue, double* doubleValue)
    {
        if (this.IsNext(DBCTokenKind.String))
        {
            *stringValue = this.Text(this.QuotedText("the value"));
        }
        else
        {
            *doubleValue = this.Number("the value");
            *intValue = (int)*doubleValue;
        }
    }

    /// <summary>
    /// Reads names up to the end of the statement, with the separator between them if one is given.
    /// </summary>
    private IDENTIFIER_LIST* Names(string separator)
    {
        List<string> names = new List<string>();
        while (this.IsNext(DBCTokenKind.Identifier))
        {
            names.Add(this.tokens[this.position++].Text);
            if (separator != null && !this.Skip(separator))
            {
                break;
            }
        }
        return this.Identifiers(names);
    }

    private bool IsNext(DBCTokenKind kind, string text = null)
    {
        return this.position < this.end && this.tokens[this.position].Kind == kind && (text == null || this.tokens[this.position].Text == text);
    }

    private bool Skip(string symbol)
    {
        bool found = this.IsNext(DBCTokenKind.Symbol, symbol);
        this.position += found ? 1 : 0;
        return found;
    }

    private DBCToken Next(string expected)
    {
        if (this.position >= this.end)
        {
            throw this.Expected(expected, null);
        }
        return this.tokens[this.position++];
    }

    private void Expect(string symbol)
    {
        DBCToken token = this.Next("'" + symbol + "'");
        if (token.Kind != DBCTokenKind.Symbol || token.Text != symbol)
        {
            throw this.Expected("'" + symbol + "'", token);
        }
    }

    private string Identifier(string expected)
    {
        return this.Next(expected, DBCTokenKind.Identifier);
    }

    private string QuotedText(string expected)
    {
        return this.Next(expected, DBCTokenKind.String);
    }

    private string Next(string expected, DBCTokenKind kind)
    {
        DBCToken token = this.Next(expected);
        if (token.Kind != kind)
        {
            throw this.Expected(expected, token);
        }
        return token.Text;
    }

    private double Number(string expected)
    {
        bool negative = this.Skip("-");
        return double.Parse(this.Next(expected, DBCTokenKind.Number), CultureInfo.InvariantCulture) * (negative ? -1 : 1);
    }

    private long Integer(string expected)
    {
        bool negative = this.Skip("-");
        long value;
        if (!long.TryParse(this.Next(expected, DBCTokenKind.Number), NumberStyles.None, CultureInfo.InvariantCulture, out value))
        {
            throw this.Expected(expected + " as a whole number", this.tokens[this.position - 1]);
        }
        return negative ? -value : value;
    }

    private DBCSyntaxException Expected(string expected, DBCToken found)
    {
        uint line = found != null ? found.Line : this.tokens[this.end - 1].EndLine;
        return new DBCSyntaxException(line, "expected " + expected + ", found " + (found != null ? "'" + found.Text + "'" : "the end of the statement"));
    }

    /// <summary>
    /// Gives the index after the statement or line that goes on at the token index given.
    /// </summary>
    private int FindEnd(int index, char end)
    {
        for (; index < this.tokens.Count; index++)
        {
            DBCToken token = this.tokens[index];
            if (end == ';' && token.Kind == DBCTokenKind.Symbol && token.Text == ";")
            {
                return index + 1;
            }
            if (token.StartsLine && (end == 'L' || (end == 'B' && !token.Indented) || (end == ';' && token.Kind == DBCTokenKind.Identifier && DBCFileParser.Statements.ContainsKey(token.Text))))
            {
                return index;
            }
        }
        return index;
    }

    private void Report(DBC_PARSER_ERROR_CODES type, DBC_CALLBACK_MESSAGES kind, DBC_KEYWORD keyword, uint line, string message)
    {
        this.result = type > this.result ? type : this.result;
        if (this.callbacks[0] != IntPtr.Zero)
        {
            Struct_ERROR* error = this.Allocate<Struct_ERROR>(1);
            error->messageType = (int)type;
            error->messageKind = (int)kind;
            error->keyword = (int)keyword;
            error->line = line;
            error->errorMsg = this.Text(message);
            this.Call(0, error);
        }
    }

    /// <summary>
    /// Calls back when the whole-number percentage of the lines read has grown.
    /// </summary>
    private void Progress(uint line)
    {
        uint percent = this.lineCount == 0 ? 100 : (uint)((ulong)line * 100 / this.lineCount);
        if (percent > this.percentage)
        {
            this.percentage = percent;
            if (this.callbacks[1] != IntPtr.Zero)
            {
                Struct_PERCENTAGE* progress = this.Allocate<Struct_PERCENTAGE>(1);
                progress->percentage = percent;
                progress->line = line;
                this.Call(1, progress);
            }
        }
    }

    /// <summary>
    /// Calls the function pointer of a slot, then frees what was allocated for the call.
    /// </summary>
    private void Call(int slot, void* element)
    {
        ((delegate* unmanaged<void*, void>)(void*)this.callbacks[slot])(element);
        this.FreeAllocations();
    }

    private T* Allocate<T>(int count) where T : unmanaged
    {
        IntPtr memory = Marshal.AllocHGlobal(count * sizeof(T));
        NativeMemory.Clear((void*)memory, (nuint)(count * sizeof(T)));
        this.allocations.Add(memory);
        return (T*)memory;
    }

    private sbyte* Text(string text)
    {
        IntPtr memory = Marshal.StringToHGlobalAnsi(text);
        this.allocations.Add(memory);
        return (sbyte*)memory;
    }

    private IDENTIFIER_LIST* Identifiers(List<string> names)
    {
        IDENTIFIER_LIST* list = this.Allocate<IDENTIFIER_LIST>(1);
        list->numOfIdentifiers = (uint)names.Count;
        list->identifiers = (sbyte**)this.Allocate<IntPtr>(names.Count);
        for (int i = 0; i < names.Count; i++)
        {
            list->identifiers[i] = this.Text(names[i]);
        }
        return list;
    }

    private void FreeAllocations()
    {
        foreach (IntPtr memory in this.allocations)
        {
            Marshal.FreeHGlobal(memory);
        }
        this.allocations.Clear();
    }

    /// <summary>
    /// Splits a DBC text into tokens: names, numbers, strings, which may span lines, and single
    /// symbols, so that "3-5" and "@1-" need no spaces. Gives the number of lines as well.
    /// </summary>
    private static List<DBCToken> Tokenize(string text, out uint lineCount)
    {
        List<DBCToken> tokens = new List<DBCToken>();
        uint line = 1;
        uint lastLine = 0;
        int lineStart = 0;
        int i = 0;
        while (i < text.Length)
        {
            char c = text[i];
            if (c == '\n')
            {
                line++;
                lineStart = ++i;
                continue;
            }
            if (char.IsWhiteSpace(c))
            {
                i++;
                continue;
            }
            DBCToken token = new DBCToken();
            token.Line = line;
            token.StartsLine = line > lastLine;
            token.Indented = i > lineStart;
            int start = i;
            if (c == '"')
            {
                StringBuilder builder = new StringBuilder();
                for (i++; i < text.Length && text[i] != '"'; i++)
                {
                    if (text[i] == '\\' && i + 1 < text.Length && (text[i + 1] == '"' || text[i + 1] == '\\'))
                    {
                        i++;
                    }
                    line += text[i] == '\n' ? 1u : 0u;
                    builder.Append(text[i]);
                }
                i++;
                token.Kind = DBCTokenKind.String;
                token.Text = builder.ToString();
            }
            else
            {
                if (char.IsLetter(c) || c == '_')
                {
                    token.Kind = DBCTokenKind.Identifier;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                    {
                        i++;
                    }
                }
                else if (char.IsDigit(c))
                {
                    token.Kind = DBCTokenKind.Number;
                    i = DBCFileParser.NumberEnd(text, i);
                }
                else
                {
                    token.Kind = DBCTokenKind.Symbol;
                    i++;
                }
                token.Text = text.Substring(start, i - start);
            }
            token.EndLine = line;
            lastLine = line;
            tokens.Add(token);
        }
        lineCount = text.Length == 0 ? 0u : line - (text.EndsWith('\n') ? 1u : 0u);
        return tokens;
    }

    /// <summary>
    /// Gives the index after the digits, fraction and exponent of a number.
    /// </summary>
    private static int NumberEnd(string text, int i)
    {
        while (i < text.Length && char.IsDigit(text[i]))
        {
            i++;
        }
        if (i < text.Length && text[i] == '.')
        {
            for (i++; i < text.Length && char.IsDigit(text[i]); i++)
            {
            }
        }
        int exponent = i + (i + 1 < text.Length && (text[i + 1] == '+' || text[i + 1] == '-') ? 2 : 1);
        if (i < text.Length && (text[i] == 'e' || text[i] == 'E') && exponent < text.Length && char.IsDigit(text[exponent]))
        {
            for (i = exponent; i < text.Length && char.IsDigit(text[i]); i++)
            {
            }
        }
        return i;
    }
}
