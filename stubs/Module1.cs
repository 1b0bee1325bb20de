// Stand-in for the native DBC parser library, which is not available here: its entry points.
// Parse reads a DBC file with DBCFileParser and calls the adapter back through the function
// pointers of the table that SetCallbacks was given.
using System;
using System.IO;

/// <summary>
/// Entry points of the DBC parser library.
/// </summary>
public static class Module1
{
    private static Callbacks callbacks;
    private static bool showUnusedCallbackErrors;

    /// <summary>
    /// Keeps the callback table for the next parse.
    /// </summary>
    /// <param name="callbacks">Table of function pointers; an empty slot is zero.</param>
    public static void SetCallbacks(Callbacks callbacks)
    {
        Module1.callbacks = callbacks;
    }

    /// <summary>
    /// Sets whether statements that no callback takes are reported as warnings.
    /// </summary>
    /// <param name="show">True to report them.</param>
    public static void ShowUnusedCallbackErrors(bool show)
    {
        Module1.showUnusedCallbackErrors = show;
    }

    /// <summary>
    /// Parses a DBC file and calls back for each of its elements.
    /// </summary>
    /// <param name="fileName">Path of the DBC file.</param>
    /// <returns>DBC_OK, DBC_WARNING or DBC_ERROR after the worst message reported, or
    /// DBC_ERROR_FILE_COULD_NOT_BE_OPENED_FOR_PARSING.</returns>
    public static DBC_PARSER_ERROR_CODES Parse(string fileName)
    {
        string text;
        try
        {
            text = File.ReadAllText(fileName);
        }
        catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
        {
            return DBC_PARSER_ERROR_CODES.DBC_ERROR_FILE_COULD_NOT_BE_OPENED_FOR_PARSING;
        }
        return new DBCFileParser(Module1.callbacks, Module1.showUnusedCallbackErrors).Parse(text);
    }
}
