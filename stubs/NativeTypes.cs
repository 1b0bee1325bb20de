// Stand-in for the native DBC parser library, which is not available here: the structures that
// the parser hands to the adapter's callbacks, with the members that the adapter reads.
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Error or warning reported by the parser.
/// </summary>
public unsafe struct Struct_ERROR
{
    /// <summary>
    /// Result code, a DBC_PARSER_ERROR_CODES value.
    /// </summary>
    public int messageType;
    /// <summary>
    /// Kind of message, a DBC_CALLBACK_MESSAGES value.
    /// </summary>
    public int messageKind;
    /// <summary>
    /// Keyword of the statement, a DBC_KEYWORD value.
    /// </summary>
    public int keyword;
    /// <summary>
    /// Line of the file, counted from 1.
    /// </summary>
    public uint line;
    /// <summary>
    /// Message text.
    /// </summary>
    public sbyte* errorMsg;
}

/// <summary>
/// Progress of the parser.
/// </summary>
public struct Struct_PERCENTAGE
{
    /// <summary>
    /// Whole-number percentage of the lines read.
    /// </summary>
    public uint percentage;
    /// <summary>
    /// Last line read.
    /// </summary>
    public uint line;
}

/// <summary>
/// Version of the file: its memory is the version text itself.
/// </summary>
public struct Struct_VERSION
{
}

/// <summary>
/// Bit timing (BS_).
/// </summary>
public struct Struct_BS
{
    /// <summary>
    /// 1 when the statement holds values, else 0.
    /// </summary>
    public int available;
    /// <summary>
    /// Baudrate.
    /// </summary>
    public uint baudrate;
    /// <summary>
    /// Bus timing register 1.
    /// </summary>
    public uint busTimingRegister1;
    /// <summary>
    /// Bus timing register 2.
    /// </summary>
    public uint busTimingRegister2;
}

/// <summary>
/// List of identifiers.
/// </summary>
public unsafe struct IDENTIFIER_LIST
{
    /// <summary>
    /// Number of identifiers.
    /// </summary>
    public uint numOfIdentifiers;
    /// <summary>
    /// Array of identifier texts.
    /// </summary>
    public sbyte** identifiers;
}

/// <summary>
/// Network nodes (BU_).
/// </summary>
public unsafe struct Struct_BU
{
    /// <summary>
    /// Names of the nodes.
    /// </summary>
    public IDENTIFIER_LIST* nodes;
}

/// <summary>
/// Frame (BO_).
/// </summary>
public unsafe struct Struct_BO
{
    /// <summary>
    /// Frame identifier.
    /// </summary>
    public uint id;
    /// <summary>
    /// Frame name.
    /// </summary>
    public sbyte* name;
    /// <summary>
    /// Number of data bytes.
    /// </summary>
    public uint byteCount;
    /// <summary>
    /// Transmitting node.
    /// </summary>
    public sbyte* nodeName;
}

/// <summary>
/// Signal (SG_).
/// </summary>
public unsafe struct Struct_SG
{
    /// <summary>
    /// Signal name.
    /// </summary>
    public sbyte* name;
    /// <summary>
    /// Signal type, a DBC_SIGNALTYPE value.
    /// </summary>
    public int type;
    /// <summary>
    /// Multiplexer switch value of a multiplexed signal.
    /// </summary>
    public uint multiplexID;
    /// <summary>
    /// Start bit.
    /// </summary>
    public uint startBit;
    /// <summary>
    /// Length in bits.
    /// </summary>
    public uint bitCount;
    /// <summary>
    /// Byte order, a DBC_BYTETYPE value.
    /// </summary>
    public int byteType;
    /// <summary>
    /// Sign, an ALGEBRAIC_SIGN value.
    /// </summary>
    public int sign;
    /// <summary>
    /// Factor.
    /// </summary>
    public double factor;
    /// <summary>
    /// Offset.
    /// </summary>
    public double offset;
    /// <summary>
    /// Minimum value.
    /// </summary>
    public double min;
    /// <summary>
    /// Maximum value.
    /// </summary>
    public double max;
    /// <summary>
    /// Unit.
    /// </summary>
    public sbyte* unit;
    /// <summary>
    /// Receiving nodes.
    /// </summary>
    public IDENTIFIER_LIST* nodes;
}

/// <summary>
/// Transmitters of a frame (BO_TX_BU_).
/// </summary>
public unsafe struct Struct_BO_TX_BU
{
    /// <summary>
    /// Frame identifier.
    /// </summary>
    public uint id;
    /// <summary>
    /// Transmitting nodes.
    /// </summary>
    public IDENTIFIER_LIST* nodes;
}

/// <summary>
/// Comment (CM_).
/// </summary>
public unsafe struct Struct_CM
{
    /// <summary>
    /// Kind of comment, a DBC_KEYWORD value.
    /// </summary>
    public int keyword;
    /// <summary>
    /// Node of a node comment.
    /// </summary>
    public sbyte* node;
    /// <summary>
    /// Frame identifier of a frame or signal comment.
    /// </summary>
    public uint messageID;
    /// <summary>
    /// Signal of a signal comment, or variable of an environment variable comment.
    /// </summary>
    public sbyte* signal;
    /// <summary>
    /// Comment text.
    /// </summary>
    public sbyte* comment;
}

/// <summary>
/// Limits of an attribute definition.
/// </summary>
public unsafe struct Struct_BA_DEF_LIMITS
{
    /// <summary>
    /// Minimum of an INT or HEX attribute.
    /// </summary>
    public int min;
    /// <summary>
    /// Maximum of an INT or HEX attribute.
    /// </summary>
    public int max;
    /// <summary>
    /// Minimum of a FLOAT attribute.
    /// </summary>
    public double dmin;
    /// <summary>
    /// Maximum of a FLOAT attribute.
    /// </summary>
    public double dmax;
    /// <summary>
    /// Values of an ENUM attribute.
    /// </summary>
    public IDENTIFIER_LIST* enums;
    /// <summary>
    /// Text of a STRING attribute.
    /// </summary>
    public sbyte* s_value;
}

/// <summary>
/// Attribute definition (BA_DEF_).
/// </summary>
public unsafe struct Struct_BA_DEF
{
    /// <summary>
    /// Object kind, a DBC_KEYWORD value.
    /// </summary>
    public int keyword;
    /// <summary>
    /// Attribute name.
    /// </summary>
    public sbyte* name;
    /// <summary>
    /// Data type, a DBC_DATATYPE value.
    /// </summary>
    public int dataType;
    /// <summary>
    /// Limits.
    /// </summary>
    public Struct_BA_DEF_LIMITS limits;
}

/// <summary>
/// Attribute default (BA_DEF_DEF_).
/// </summary>
public unsafe struct Struct_BA_DEF_DEF
{
    /// <summary>
    /// Data type, a DBC_DATATYPE value.
    /// </summary>
    public int dataType;
    /// <summary>
    /// Attribute name.
    /// </summary>
    public sbyte* name;
    /// <summary>
    /// String value.
    /// </summary>
    public sbyte* default_s;
    /// <summary>
    /// Integer value.
    /// </summary>
    public int default_d;
    /// <summary>
    /// Floating point value.
    /// </summary>
    public double default_f;
}

/// <summary>
/// Attribute assignment (BA_).
/// </summary>
public unsafe struct Struct_BA
{
    /// <summary>
    /// Attribute name.
    /// </summary>
    public sbyte* name;
    /// <summary>
    /// Object kind, a DBC_KEYWORD value.
    /// </summary>
    public int objectType;
    /// <summary>
    /// Node, signal or variable.
    /// </summary>
    public sbyte* objectName;
    /// <summary>
    /// Frame identifier of a frame or signal.
    /// </summary>
    public uint messageID;
    /// <summary>
    /// Data type, a DBC_DATATYPE value.
    /// </summary>
    public int dataType;
    /// <summary>
    /// String value.
    /// </summary>
    public sbyte* s_value;
    /// <summary>
    /// Integer value.
    /// </summary>
    public int d_value;
    /// <summary>
    /// Floating point value.
    /// </summary>
    public double f_value;
}

/// <summary>
/// Value and its description.
/// </summary>
public unsafe struct Struct_VAL_PAIR
{
    /// <summary>
    /// Value.
    /// </summary>
    public int value;
    /// <summary>
    /// Description.
    /// </summary>
    public sbyte* description;
}

/// <summary>
/// Value descriptions (VAL_).
/// </summary>
public unsafe struct Struct_VAL
{
    /// <summary>
    /// Object kind, a DBC_KEYWORD value.
    /// </summary>
    public int keyword;
    /// <summary>
    /// Frame identifier of a signal.
    /// </summary>
    public uint messageID;
    /// <summary>
    /// Signal or variable.
    /// </summary>
    public sbyte* objectName;
    /// <summary>
    /// Number of pairs.
    /// </summary>
    public uint length;
    /// <summary>
    /// Pairs, or null when there are none.
    /// </summary>
    public Struct_VAL_PAIR* values;
}

/// <summary>
/// Signal value type (SIG_VALTYPE_).
/// </summary>
public unsafe struct Struct_SIG_VALTYPE
{
    /// <summary>
    /// Frame identifier.
    /// </summary>
    public uint messageID;
    /// <summary>
    /// Signal name.
    /// </summary>
    public sbyte* signalname;
    /// <summary>
    /// Value type flag.
    /// </summary>
    public uint IEEEFloatFlag;
}

/// <summary>
/// Signal group (SIG_GROUP_).
/// </summary>
public unsafe struct Struct_SIG_GROUP
{
    /// <summary>
    /// Frame identifier.
    /// </summary>
    public uint messageID;
    /// <summary>
    /// Group name.
    /// </summary>
    public sbyte* groupName;
    /// <summary>
    /// Group number.
    /// </summary>
    public uint groupID;
    /// <summary>
    /// Signals of the group.
    /// </summary>
    public IDENTIFIER_LIST* signals;
}

/// <summary>
/// Range of multiplexer switch values.
/// </summary>
public struct Struct_SG_MUL_VAL_RANGE
{
    /// <summary>
    /// Lowest value.
    /// </summary>
    public uint min;
    /// <summary>
    /// Highest value.
    /// </summary>
    public uint max;
}

/// <summary>
/// Multiplexer ranges of a signal (SG_MUL_VAL_).
/// </summary>
public unsafe struct Struct_SG_MUL_VAL
{
    /// <summary>
    /// Frame identifier.
    /// </summary>
    public uint messageID;
    /// <summary>
    /// Multiplexed signal.
    /// </summary>
    public sbyte* multiplexedSignal;
    /// <summary>
    /// Multiplexor switch.
    /// </summary>
    public sbyte* multiplexorSwitch;
    /// <summary>
    /// Number of ranges.
    /// </summary>
    public uint numOfRanges;
    /// <summary>
    /// Ranges.
    /// </summary>
    public Struct_SG_MUL_VAL_RANGE* ranges;
}

/// <summary>
/// Table of the callbacks' function pointers, one pointer-sized slot each; an empty slot is zero.
/// </summary>
[InlineArray(26)]
public struct Callbacks
{
    private IntPtr slot;
}
