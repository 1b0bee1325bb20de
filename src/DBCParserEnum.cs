/// <summary> 
/// Result codes of the parser library.
/// </summary> 
public enum DBC_PARSER_ERROR_CODES
{
    /// <summary> 
    /// No error occured
    /// </summary> 
    DBC_OK,
    /// <summary> 
    /// A warning message has been returned
    /// </summary> 
    DBC_WARNING,
    /// <summary> 
    /// An error occured
    /// </summary> 
    DBC_ERROR,
    /// <summary> 
    /// A memory allocation error occured
    /// </summary> 
    DBC_ERROR_MEMORY_ALLOCATION_FAILED,
    /// <summary> 
    /// A file handling error occured
    /// </summary> 
    DBC_ERROR_FILE_COULD_NOT_BE_OPENED_FOR_PARSING,
    /// <summary> 
    /// The user has interrupted the library execution
    /// </summary> 
    DBC_BREAK_BY_USER,
    /// <summary> 
    /// Exception were thrown
    /// </summary> 
    DBC_EXCEPTION,
    /// <summary>
    /// The corresponding language tag entry could not be found
    /// </summary>
    DBC_LANGUAGE_RESOURCE_NOT_FOUND,
}


/// <summary>
/// Definitions for ALGEBRAIC_SIGN
/// </summary> 
public enum ALGEBRAIC_SIGN
{
    /// <summary> 
    /// Mathematical negative sign
    /// </summary> 
    MINUS = -1,
    /// <summary> 
    /// Undefined
    /// </summary> 
    UNDEFINED = 0,
    /// <summary> 
    /// Mathematical positive sign
    /// </summary> 
    PLUS = 1,
}

/// <summary>	
/// Definitions for BYTETYPE
/// </summary>
public enum DBC_BYTETYPE
{
    /// <summary> 
    /// Motorola byte order
    /// </summary> 
    DBC_BT_MOTOROLA = 0,
    /// <summary> 
    /// Intel byte order
    /// </summary> 
    DBC_BT_INTEL = 1,
}

/// <summary> 
/// Kinds of messages reported through the callback.
/// </summary> 
public enum DBC_CALLBACK_MESSAGES
{
    /// <summary> 
    /// Logging a undefined expression.
    /// </summary> 
    DBC_CM_UNDEFINED = 0,
    /// <summary> 
    /// Logging a syntax error.
    /// </summary> 
    DBC_CM_SYNTAX_ERROR = 1,
    /// <summary> 
    /// Logging a unknown expression.
    /// </summary> 
    DBC_CM_UNKNOWN_EXPRESSION = 2,
}

/// <summary> 
/// Data types of values.
/// </summary> 
public enum DBC_DATATYPE
{
    /// <summary> 
    /// Underfined
    /// </summary> 
    DBC_DT_UNDEFINED = 0,
    /// <summary> 
    /// INT value
    /// </summary> 
    DBC_DT_INT = 1,
    /// <summary> 
    /// Float value
    /// </summary> 
    DBC_DT_FLOAT = 2,
    /// <summary> 
    /// HEX value
    /// </summary> 
    DBC_DT_HEX = 3,
    /// <summary> 
    /// STRING value
    /// </summary> 
    DBC_DT_STRING = 4,
    /// <summary> 
    /// ENUM value
    /// </summary> 
    DBC_DT_ENUM = 5,
}

/// <summary> 
/// Keywords
/// </summary> 
public enum DBC_KEYWORD
{
    /// <summary> 
    /// Undefined keyword
    /// </summary> 
    DBC_KW_UNDEFINED = 0,

    /// <summary>
    /// Keyword values are fixed integers shared with the native parser, so existing numbers must
    /// not change; append new keywords after the last one.
    /// </summary>
    DBC_KW_DATABASE = 1,
    /// <summary>
    /// Numbering is contiguous from 1 upwards; zero is reserved for the undefined keyword.
    /// </summary>
    DBC_KW_VERSION = 2,
    DBC_KW_NS = 3,
    DBC_KW_BS = 4,
    DBC_KW_BU = 5,
    DBC_KW_VAL_TABLE = 6,
    DBC_KW_BO = 7,
    DBC_KW_SG = 8,
    DBC_KW_BO_TX_BU = 9,
    DBC_KW_CM = 10,
    DBC_KW_CM_BU = 11,
    DBC_KW_CM_BO = 12,
    DBC_KW_CM_SG = 13,
    DBC_KW_CM_EV = 14,
    /// <summary>
    /// The BA_DEF group runs from 15 to 20 and the matching default and value keywords follow at 24
    /// to 27.
    /// </summary>
    DBC_KW_BA_DEF = 15,
    DBC_KW_BA_DEF_BU = 16,
    DBC_KW_BA_DEF_BO = 17,
    DBC_KW_BA_DEF_SG = 18,
    DBC_KW_BA_DEF_EV = 19,
    DBC_KW_BA_DEF_REL = 20,
    DBC_KW_BU_BO_REL = 21,
    DBC_KW_BU_SG_REL = 22,
    DBC_KW_BU_EV_REL = 23,
    DBC_KW_BA_DEF_DEF = 24,
    DBC_KW_BA_DEF_DEF_REL = 25,
    DBC_KW_BA = 26,
    DBC_KW_BA_REL = 27,
    /// <summary>
    /// Value, category, environment and signal extension keywords take 28 to 38, with 38 the
    /// highest value in use.
    /// </summary>
    DBC_KW_VAL = 28,
    DBC_KW_CAT_DEF = 29,
    DBC_KW_CAT = 30,
    DBC_KW_EV = 31,
    DBC_KW_ENVVAR_DATA = 32,
    DBC_KW_VAL_SN = 33,
    DBC_KW_VAL_EVN = 34,
    DBC_KW_FILTER = 35,
    DBC_KW_SIG_VALTYPE = 36,
    DBC_KW_SIG_GROUP = 37,
    DBC_KW_SG_MUL_VAL = 38
}

/// <summary> 
/// Message types
/// </summary> 
public enum DBC_MESSAGETYPE
{
    /// <summary> 
    /// Standard (CAN 2.0A) message
    /// </summary> 
    DBC_MT_STANDARD = 0,
    /// <summary> 
    /// Extended (CAN 2.0B) message
    /// </summary> 
    DBC_MT_EXTENDED = 1,
    /// <summary> 
    /// Independent signal message
    /// </summary> 
    DBC_MT_INDEPENDENT_SIG_MSG = 2,
}

/// <summary> 
/// Access rights
/// </summary> 
public enum DBC_ACCESS_RIGHTS
{
    /// <summary> 
    /// No access.
    /// </summary> 
    DBC_AR_NONE = 0,
    /// <summary> 
    /// Read access.
    /// </summary> 
    DBC_AR_READ = 1,
    /// <summary> 
    /// Write access.
    /// </summary> 
    DBC_AR_WRITE = 2,
    /// <summary> 
    /// Read and write access.
    /// </summary> 
    DBC_AR_READWRITE = 3,
}

/// <summary> 
/// Signal types
/// </summary> 
public enum DBC_SIGNALTYPE
{
    /// <summary> 
    /// Standard signal
    /// </summary> 
    DBC_ST_STANDARD = 0,
    /// <summary> 
    /// Mode signal
    /// </summary> 
    DBC_ST_MODE = 1,
    /// <summary> 
    /// Multiplexed signal
    /// </summary> 
    DBC_ST_MULTIPLEX = 2,
    /// <summary> 
    /// Extended mode signal
    /// </summary> 
    DBC_ST_EXT_MODE = 3,
}

/// <summary> 
/// Value list types
/// </summary> 
public enum DBC_VALUE_LIST_TYPE
{
    /// <summary> 
    /// No values
    /// </summary> 
    DBC_VL_NONE = 0,
    /// <summary> 
    /// Numeric values
    /// </summary> 
    DBC_VL_NUMERIC = 1,
    /// <summary> 
    /// String values
    /// </summary> 
    DBC_VL_STRING = 2,
    /// <summary> 
    /// Value pairs
    /// </summary> 
    DBC_VL_PAIR = 3,
}
