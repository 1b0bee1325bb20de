using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace torneTec.Common.BusData.ParserAdapter.DBC
{
    /// <summary> 
    /// Helper class.
    /// </summary> 
    internal class DBCParserAdapterHelper
    {
        /// <summary> 
        /// Handles the identifier list by iterating over the array and creating a new list.
        /// </summary> 
        /// <param name="identifierListPointer">The identifier list.</param> 
        /// <returns>The values as strings.</returns> 
        public static unsafe ICollection<string> HandleIdentifierList(IntPtr identifierListPointer)
        {
            unsafe
            {
                IDENTIFIER_LIST* identifierList = (IDENTIFIER_LIST*)identifierListPointer;
                // Null is returned, not an empty list, when the list pointer or its identifier
                // array is null, so callers can tell "no list" from "empty list".
                ICollection<string> toReturn = null;

                if (identifierList != null && identifierList->identifiers != null)
                {
                    toReturn = new List<string>();

                    // The count comes from the native struct and is trusted as the length of the
                    // identifiers array.
                    uint count = identifierList->numOfIdentifiers;
                    for (uint i = 0; i < count; i++)
                    {
                        // Each entry is read as a null-terminated ANSI string; a null entry yields
                        // a null string in the result.
                        string toAdd = Marshal.PtrToStringAnsi((IntPtr)identifierList->identifiers[i]);
                        toReturn.Add(toAdd);
                    }
                }

                return toReturn;
            }
        }

        /// <summary> 
        /// Handles a native string.
        /// </summary> 
        /// <param name="text">Pointer to the null-terminated ANSI string.</param> 
        /// <returns>The string, or null for a null pointer.</returns> 
        public static unsafe string HandleString(void* text)
        {
            return Marshal.PtrToStringAnsi((IntPtr)text);
        }
    }
}
