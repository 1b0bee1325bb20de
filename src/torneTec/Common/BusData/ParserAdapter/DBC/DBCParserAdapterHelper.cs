using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace torneTec.Common.BusData.ParserAdapter.DBC
{
    #region Event Arguments Structures
    /// <summary>
    /// Event arguments for Error.
    /// </summary>
    public class ErrorEventArgs : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// The native codes are cast straight to the enums without a range check. A code the enum
        /// does not define still becomes a numeric enum value, so a switch over MessageType,
        /// MessageKind or Keyword needs a default branch.
        /// </summary>
        DBC_PARSER_ERROR_CODES messageType;
        DBC_CALLBACK_MESSAGES messageKind;
        DBC_KEYWORD keyword;
        uint line;
        string message;
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// The constructor copies every field out of the native structure while the pointer is
        /// valid, so the event data does not depend on the native memory after construction. A null
        /// pointer skips the copy and leaves the defaults: zero enums, line 0 and a null Message.
        /// </summary>
        public unsafe ErrorEventArgs(Struct_ERROR* error)
        {
            // error structure must not be null
            if (error != null)
            {
                // retrieve message type
                this.messageType = (DBC_PARSER_ERROR_CODES)error->messageType;

                // retrieve kind of message code
                this.messageKind = (DBC_CALLBACK_MESSAGES)error->messageKind;

                // retrieve keyword
                this.keyword = (DBC_KEYWORD)error->keyword;

                // retrieve line
                this.line = (uint)error->line;

                // retrieve message
                this.message = DBCParserAdapterHelper.HandleString(error->errorMsg);
            }
        }
        #endregion

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            // The release step runs only when called from Dispose(). No unmanaged resource is held
            // here, so the false path does nothing either way.
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This prevents a finalizer from running after an explicit Dispose, which keeps the
            // disposing pattern consistent if a subclass adds one.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the messageType
        /// </summary>
        public DBC_PARSER_ERROR_CODES MessageType
        {
            get
            {
                return this.messageType;
            }
            set
            {
                this.messageType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the messageKind
        /// </summary>
        public DBC_CALLBACK_MESSAGES MessageKind
        {
            get
            {
                return this.messageKind;
            }
            set
            {
                this.messageKind = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the keyword
        /// </summary>
        public DBC_KEYWORD Keyword
        {
            get
            {
                return this.keyword;
            }
            set
            {
                this.keyword = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the line
        /// </summary>
        public uint Line
        {
            get
            {
                return this.line;
            }
            set
            {
                this.line = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the message
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
        #endregion
    }
        
    /// <summary>
    /// Event argument for message PERCENTAGE.
    /// </summary>
    public class PercentageEventArgs : IDisposable
    {
        #region Private Fields
        uint percentage;
        uint line;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// A null pointer leaves Percentage and Line at 0, the same as a genuine report at the
        /// start of the file. Callers cannot tell the two apart.
        /// </summary>
        public unsafe PercentageEventArgs(Struct_PERCENTAGE* percentage)
        {
            // percentage structure must not be null
            if (percentage != null)
            {
                // retrieve percentage
                this.percentage = (uint)percentage->percentage;

                // retrieve line
                this.line = (uint)percentage->line;
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
        
        #region Properties
        /// <summary>
        /// Gets or sets the percentage
        /// </summary>
        public uint Percentage
        {
            get
            {
                return this.percentage;
            }
            set
            {
                this.percentage = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the line
        /// </summary>
        public uint Line
        {
            get
            {
                return this.line;
            }
            set
            {
                this.line = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message VERSION.
    /// </summary>
    public class VersionEventArgs : IDisposable
    {
        #region Private Fields
        string version;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// The whole structure pointer goes to HandleString, not a member of it, so the version
        /// text is read from the start of the structure. A null pointer leaves Version null.
        /// </summary>
        public unsafe VersionEventArgs(Struct_VERSION* version)
        {
            // version structure must not be null
            if (version != null)
            {
                // retrieve identifier and convert to string
                this.version = DBCParserAdapterHelper.HandleString(version);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the version
        /// </summary>
        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message BIT_TIMING part of a BUSCONFIG.
    /// </summary>
    public class BitTimingEventArgs : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// The native flag is an integer, and any nonzero value maps to true. With a null pointer
        /// all four timing fields stay false or 0.
        /// </summary>
        bool available;
        uint baudrate;
        uint busTimingRegister1;
        uint busTimingRegister2;
        #endregion
        
        #region Constructor / Destructor
        public unsafe BitTimingEventArgs(Struct_BS* bitTiming)
        {
            // bitTiming structure must not be null
            if (bitTiming != null)
            {
                // retrieve available flag
                this.available = bitTiming->available != 0 ? true : false;

                // retrieve baudrate
                this.baudrate = (uint)bitTiming->baudrate;

                // retrieve busTimingRegister1
                this.busTimingRegister1 = (uint)bitTiming->busTimingRegister1;

                // retrieve busTimingRegister2
                this.busTimingRegister2 = (uint)bitTiming->busTimingRegister2;
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the available
        /// </summary>
        public bool Available
        {
            // The bool is marshalled as a single byte (U1) rather than the default four-byte Win32
            // BOOL, so native callers see the same width in both directions.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.available;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.available = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the baudrate
        /// </summary>
        public uint Baudrate
        {
            get
            {
                return this.baudrate;
            }
            set
            {
                this.baudrate = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the busTimingRegister1
        /// </summary>
        public uint BusTimingRegister1
        {
            get
            {
                return this.busTimingRegister1;
            }
            set
            {
                this.busTimingRegister1 = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the busTimingRegister2
        /// </summary>
        public uint BusTimingRegister2
        {
            get
            {
                return this.busTimingRegister2;
            }
            set
            {
                this.busTimingRegister2 = value;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Event argument for message NETWORK_NODE.
    /// </summary>
    public class NetworkNodeEventArgs : IDisposable
    {
        #region Private Fields
        ICollection<string> nodes;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// With a null pointer Nodes stays null rather than becoming an empty collection. Callers
        /// must check for null before enumerating.
        /// </summary>
        public unsafe NetworkNodeEventArgs(Struct_BU* networkNode)
        {
            // networkNode structure must not be null
            if (networkNode != null)
            {
                // retrieve list of network nodes
                this.nodes = DBCParserAdapterHelper.HandleIdentifierList((IntPtr)networkNode->nodes);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the nodes
        /// </summary>
        public ICollection<string> Nodes
        {
            get
            {
                return this.nodes;
            }
            set
            {
                this.nodes = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message FRAME.
    /// </summary>
    public class FrameEventArgs : IDisposable
    {
        #region Private Fields
        uint id;
        string name;
        int byteCount;
        string nodeName;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// The native byte count is cast to int and the id to uint, both without a range check.
        /// NodeName stays null if the pointer is null.
        /// </summary>
        public unsafe FrameEventArgs(Struct_BO* frame)
        {
            // frame structure must not be null
            if (frame != null)
            {
                // retrieve identifier
                this.id = (uint)frame->id;

                // retrieve name
                this.name = DBCParserAdapterHelper.HandleString(frame->name);

                // retrieve byte count
                this.byteCount = (int)frame->byteCount;

                // retrieve node of sender
                this.nodeName = DBCParserAdapterHelper.HandleString(frame->nodeName);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        public uint ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the byteCount
        /// </summary>
        public int ByteCount
        {
            get
            {
                return this.byteCount;
            }
            set
            {
                this.byteCount = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the nodeName
        /// </summary>
        public string NodeName
        {
            get
            {
                return this.nodeName;
            }
            set
            {
                this.nodeName = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message SIGNAL.
    /// </summary>
    public class SignalEventArgs : IDisposable
    {
        #region Private Fields
        string name;
        DBC_SIGNALTYPE type;
        /// <summary>
        /// The multiplex value is widened to 64 bits so that large multiplexer selector values fit.
        /// It only has meaning for the signal types that use multiplexing.
        /// </summary>
        ulong multiplexID;
        uint startBit;
        uint bitCount;
        DBC_BYTETYPE byteType;
        ALGEBRAIC_SIGN sign;
        double factor;
        double offset;
        double min;
        double max;
        string unit;
        ICollection<string> nodes;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// Every field is copied in one pass. If the pointer is null, all strings and Nodes stay
        /// null and the numeric values stay 0, including Factor. A consumer that scales raw values
        /// with Factor would then collapse them all to Offset.
        /// </summary>
        public unsafe SignalEventArgs(Struct_SG* signal)
        {
            // signal structure must not be null
            if (signal != null)
            {
                // retrieve name
                this.name = DBCParserAdapterHelper.HandleString(signal->name);

                // retrieve type of signal
                this.type = (DBC_SIGNALTYPE)signal->type;

                // retrieve the multiplex ID (value)
                this.multiplexID = (ulong)signal->multiplexID;

                // retrieve start bit of signal
                this.startBit = (uint)signal->startBit;

                // retrieve bit count of signal
                this.bitCount = (uint)signal->bitCount;

                // retrieve byte type of signal
                this.byteType = (DBC_BYTETYPE)signal->byteType;

                // retrieve algebraic sign
                this.sign = (ALGEBRAIC_SIGN)signal->sign;

                // retrieve factor
                this.factor = signal->factor;

                // retrieve offset
                this.offset = signal->offset;

                // retrieve minimum value
                this.min = signal->min;

                // retrieve maximum value
                this.max = signal->max;

                // retrieve unit
                this.unit = DBCParserAdapterHelper.HandleString(signal->unit);

                // retrieve list of receiving nodes
                this.nodes = DBCParserAdapterHelper.HandleIdentifierList((IntPtr)signal->nodes);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the type
        /// </summary>
        public DBC_SIGNALTYPE Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the multiplexID
        /// </summary>
        public ulong MultiplexID
        {
            get
            {
                return this.multiplexID;
            }
            set
            {
                this.multiplexID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the startBit
        /// </summary>
        public uint StartBit
        {
            get
            {
                return this.startBit;
            }
            set
            {
                this.startBit = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the bitCount
        /// </summary>
        public uint BitCount
        {
            get
            {
                return this.bitCount;
            }
            set
            {
                this.bitCount = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the byteType
        /// </summary>
        public DBC_BYTETYPE ByteType
        {
            get
            {
                return this.byteType;
            }
            set
            {
                this.byteType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the algebraic sign
        /// </summary>
        public ALGEBRAIC_SIGN Sign
        {
            get
            {
                return this.sign;
            }
            set
            {
                this.sign = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the factor
        /// </summary>
        public double Factor
        {
            get
            {
                return this.factor;
            }
            set
            {
                this.factor = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the offset
        /// </summary>
        public double Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the minimum value
        /// </summary>
        public double Min
        {
            get
            {
                return this.min;
            }
            set
            {
                this.min = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the maximum value
        /// </summary>
        public double Max
        {
            get
            {
                return this.max;
            }
            set
            {
                this.max = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the unit
        /// </summary>
        public string Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                this.unit = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the nodes
        /// </summary>
        public ICollection<string> Nodes
        {
            get
            {
                return this.nodes;
            }
            set
            {
                this.nodes = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message FRAME_TX_NODES.
    /// </summary>
    public class TxNetworkNodesEventArgs : IDisposable
    {
        #region Private Fields
        uint id;
        ICollection<string> nodes;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// The id is the frame identifier to which the transmitting nodes belong. Nodes stays null
        /// when the pointer is null.
        /// </summary>
        public unsafe TxNetworkNodesEventArgs(Struct_BO_TX_BU* txNetworkNodes)
        {
            // txNetworkNodes structure must not be null
            if (txNetworkNodes != null)
            {
                // retrieve identifier 
                this.id = (uint)txNetworkNodes->id;

                // retrieve list of sending network nodes
                this.nodes = DBCParserAdapterHelper.HandleIdentifierList((IntPtr)txNetworkNodes->nodes);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        public uint ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the nodes
        /// </summary>
        public ICollection<string> Nodes
        {
            get
            {
                return this.nodes;
            }
            set
            {
                this.nodes = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message COMMENT.
    /// </summary>
    public class CommentEventArgs : IDisposable
    {
        #region Private Fields
        DBC_KEYWORD keyword;
        string node;
        uint messageID;
        string signal;
        string comment;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// Node, Signal and MessageID are all copied regardless of Keyword. Which of them is
        /// meaningful depends on the keyword, and the others hold whatever the native structure
        /// carried.
        /// </summary>
        public unsafe CommentEventArgs(Struct_CM* comment)
        {
            // comment structure must not be null
            if (comment != null)
            {
                // retrieve keyword
                this.keyword = (DBC_KEYWORD)comment->keyword;

                // retrieve node
                this.node = DBCParserAdapterHelper.HandleString(comment->node);

                // retrieve message ID
                this.messageID = (uint)comment->messageID;

                // retrieve signal
                this.signal = DBCParserAdapterHelper.HandleString(comment->signal);

                // retrieve comment
                this.comment = DBCParserAdapterHelper.HandleString(comment->comment);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the keyword
        /// </summary>
        public DBC_KEYWORD Keyword
        {
            get
            {
                return this.keyword;
            }
            set
            {
                this.keyword = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the node
        /// </summary>
        public string Node
        {
            get
            {
                return this.node;
            }
            set
            {
                this.node = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the messageID
        /// </summary>
        public uint MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the signal
        /// </summary>
        public string Signal
        {
            get
            {
                return this.signal;
            }
            set
            {
                this.signal = value;
            }
        }

        
        /// <summary>
        /// Gets or sets the comment
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }
        #endregion
    }
 
    /// <summary>
    /// Representation of the double value impact.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 8 )]
    public class DBCLimitUnion
    {
        /// <summary>
        /// ANSI-C long
        /// </summary>
        [FieldOffset(0)]
        public int LongValue;

        /// <summary>
        /// ANSI-C double
        /// </summary>
        [FieldOffset(0)]
        public double DoubleValue;

        /// <summary>
        /// Initializes the value as <c>double</c>.
        /// </summary>
        /// <param name="value">type <c>double</c>.</param>
        public DBCLimitUnion(double value)
        {
            // Both fields share offset 0. Writing the double fills eight bytes, and LongValue then
            // reads the first four of them as a raw int, not a converted number.
            DoubleValue = value;
        }

        /// <summary>
        /// Initializes the value as <c>int</c>.
        /// </summary>
        /// <param name="value">type <c>int</c>.</param>
        public DBCLimitUnion(int value)
        {
            // Writing the int sets only the first four bytes. DoubleValue then reads those bits
            // together with four zero bytes, so it does not equal the integer value.
            LongValue = value;
        }
    }

    /// <summary>
    /// Event argument for message ATTRIBUTE_DEFINITION.
    /// </summary>
    public class AttributeDefinitionEventArgs : IDisposable
    {
        #region Private Fields
        DBC_KEYWORD keyword;
        string name;
        DBC_DATATYPE dataType;
        /// <summary>
        /// Min and Max stay null unless the data type is INT, HEX or FLOAT. Callers must check
        /// DataType before reading them.
        /// </summary>
        DBCLimitUnion min;
        DBCLimitUnion max;
        ICollection<string> enumValues;
        string stringValue;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// The limits member is read through different names depending on the data type. The switch
        /// picks the view that matches dataType, so only the matching fields are filled.
        /// </summary>
        public unsafe AttributeDefinitionEventArgs(Struct_BA_DEF* attributeDefinition)
        {
            // attributeDefinition structure must not be null
            if (attributeDefinition != null)
            {
                // retrieve keyword
                this.keyword = (DBC_KEYWORD)attributeDefinition->keyword;

                // retrieve name of the attribute
                this.name = DBCParserAdapterHelper.HandleString(attributeDefinition->name);

                // retrieve DBC parser data type
                this.dataType = (DBC_DATATYPE)attributeDefinition->dataType;

                // DBC parser data type
                switch(this.dataType)
                {
                    // INT and HEX share the integer limits, so a HEX definition's bounds are read
                    // through LongValue.
                    case DBC_DATATYPE.DBC_DT_INT:
                    case DBC_DATATYPE.DBC_DT_HEX:
                        // retrieve minumum value and create a new LimitUnion structure
                        this.min = new DBCLimitUnion(attributeDefinition->limits.min);
                        // retrieve maximum value and create a new LimitUnion structure
                        this.max = new DBCLimitUnion(attributeDefinition->limits.max);
                        break;
                    // FLOAT bounds are stored in the double view and must be read through
                    // DoubleValue. Reading LongValue here gives raw bits.
                    case DBC_DATATYPE.DBC_DT_FLOAT:
                        // retrieve minumum value and create a new LimitUnion structure
                        this.min = new DBCLimitUnion(attributeDefinition->limits.dmin);
                        // retrieve maximum value and create a new LimitUnion structure
                        this.max = new DBCLimitUnion(attributeDefinition->limits.dmax);
                        break;
                    // For ENUM only EnumValues is set, and Min, Max and StringValue stay null.
                    case DBC_DATATYPE.DBC_DT_ENUM:
                        // retrieve enumerator values and convert to string
                        this.enumValues = DBCParserAdapterHelper.HandleIdentifierList((IntPtr)attributeDefinition->limits.enums);
                        break;
                    // For STRING only StringValue is set. Any data type not listed in the switch
                    // leaves all four limit fields null.
                    case DBC_DATATYPE.DBC_DT_STRING:
                        // retrieve string value
                        this.stringValue = DBCParserAdapterHelper.HandleString(attributeDefinition->limits.s_value);
                        break;
                }
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the keyword
        /// </summary>
        public DBC_KEYWORD Keyword
        {
            get
            {
                return this.keyword;
            }
            set
            {
                this.keyword = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the dataType
        /// </summary>
        public DBC_DATATYPE DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the minimum value
        /// </summary>
        public DBCLimitUnion Min
        {
            get
            {
                return this.min;
            }
            set
            {
                this.min = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the maximum value
        /// </summary>
        public DBCLimitUnion Max
        {
            get
            {
                return this.max;
            }
            set
            {
                this.max = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the enumValues
        /// </summary>
        public ICollection<string> EnumValues
        {
            get
            {
                return this.enumValues;
            }
            set
            {
                this.enumValues = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the stringValue
        /// </summary>
        public string StringValue
        {
            get
            {
                return this.stringValue;
            }
            set
            {
                this.stringValue = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message ATTRIBUTE_DEFAULT.
    /// </summary>
    public class AttributeDefaultEventArgs : IDisposable
    {
        #region Private Fields
        DBC_DATATYPE dataType;
        string name;
        string defaultString;
        /// <summary>
        /// The string, int and double defaults are all copied whatever the data type, and DataType
        /// tells which one applies. For example, a FLOAT default of 2.5 is in DefaultDouble, while
        /// DefaultInt holds whatever the native integer member held.
        /// </summary>
        int defaultInt;
        double defaultDouble;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// A null pointer leaves DataType at its zero value and all three defaults empty, null or
        /// 0.
        /// </summary>
        public unsafe AttributeDefaultEventArgs(Struct_BA_DEF_DEF* attributeDefault)
        {
            // attributeDefault structure must not be null
            if (attributeDefault != null)
            {
                // retrieve data type
                this.dataType = (DBC_DATATYPE)attributeDefault->dataType;

                // retrieve name
                this.name = DBCParserAdapterHelper.HandleString(attributeDefault->name);

                // retrieve default string value
                this.defaultString = DBCParserAdapterHelper.HandleString(attributeDefault->default_s);

                // retrieve default int value
                this.defaultInt = (int)attributeDefault->default_d;

                 // retrieve default double value
                this.defaultDouble = (double)attributeDefault->default_f;
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
        
        #region Properties
        /// <summary>
        /// Gets or sets the dataType
        /// </summary>
        public DBC_DATATYPE DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the defaultString
        /// </summary>
        public string DefaultString
        {
            get
            {
                return this.defaultString;
            }
            set
            {
                this.defaultString = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the defaultInt
        /// </summary>
        public int DefaultInt
        {
            get
            {
                return this.defaultInt;
            }
            set
            {
                this.defaultInt = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the defaultDouble
        /// </summary>
        public double DefaultDouble
        {
            get
            {
                return this.defaultDouble;
            }
            set
            {
                this.defaultDouble = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message ATTRIBUTE_ASSIGNMENT.
    /// </summary>
    public class AttributeAssignmentEventArgs : IDisposable
    {
        #region Private Fields
        string name;
        DBC_KEYWORD objectType;
        string objectName;
        uint messageID;
        DBC_DATATYPE dataType;
        string stringValue;
        /// <summary>
        /// As with the defaults, all three value views are filled regardless of DataType, and only
        /// the one matching DataType is meaningful.
        /// </summary>
        int intValue;
        double doubleValue;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// MessageID is copied even when ObjectType does not refer to a frame or signal, so it is
        /// only meaningful for object types that need it.
        /// </summary>
        public unsafe AttributeAssignmentEventArgs(Struct_BA* attributeAssignment)
        {
            // attributeAssignment structure must not be null
            if (attributeAssignment != null)
            {
                // retrieve name
                this.name = DBCParserAdapterHelper.HandleString(attributeAssignment->name);

                // retrieve object type (keyword)
                this.objectType = (DBC_KEYWORD)attributeAssignment->objectType;

                // retrieve objectName
                this.objectName = DBCParserAdapterHelper.HandleString(attributeAssignment->objectName);

                // retrieve message ID
                this.messageID = (uint)attributeAssignment->messageID;

                // retrieve data type
                this.dataType = (DBC_DATATYPE)attributeAssignment->dataType;

                // retrieve string value
                this.stringValue = DBCParserAdapterHelper.HandleString(attributeAssignment->s_value);

                // retrieve integer value
                this.intValue = (int)attributeAssignment->d_value;

                 // retrieve double value
                this.doubleValue = (double)attributeAssignment->f_value;
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the objectType
        /// </summary>
        public DBC_KEYWORD ObjectType
        {
            get
            {
                return this.objectType;
            }
            set
            {
                this.objectType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the objectName
        /// </summary>
        public string ObjectName
        {
            get
            {
                return this.objectName;
            }
            set
            {
                this.objectName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the messageID
        /// </summary>
        public uint MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the dataType
        /// </summary>
        public DBC_DATATYPE DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the stringValue
        /// </summary>
        public string StringValue
        {
            get
            {
                return this.stringValue;
            }
            set
            {
                this.stringValue = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the intValue
        /// </summary>
        public int IntValue
        {
            get
            {
                return this.intValue;
            }
            set
            {
                this.intValue = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the doubleValue
        /// </summary>
        public double DoubleValue
        {
            get
            {
                return this.doubleValue;
            }
            set
            {
                this.doubleValue = value;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Event argument for message VAL.
    /// </summary>
    public class DBCValueList : IDisposable
    {
        #region Private Fields
        DBC_VALUE_LIST_TYPE type;
        /// <summary>
        /// The keys are 32-bit signed ints, so a raw value above int.MaxValue cannot be represented
        /// as a key.
        /// </summary>
        ICollection<KeyValuePair<int, string>> valuePairs;
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Maps each value to its description. A value that appears twice throws, and the
        /// conversion of the event reports it through ConversionFailed.
        /// </summary>
        public unsafe DBCValueList(Struct_VAL_PAIR* values, uint length)
        {
            // retrieve type of list
            this.type = DBC_VALUE_LIST_TYPE.DBC_VL_PAIR;

            // retrieve value pairs
            Dictionary<int, string> pairs = new Dictionary<int, string>();
            for (uint i = 0; i < length; i++)
            {
                pairs.Add(values[i].value, DBCParserAdapterHelper.HandleString(values[i].description));
            }
            this.valuePairs = pairs;
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the type
        /// </summary>
        public DBC_VALUE_LIST_TYPE Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        
        /// <summary>
        /// Gets of sets the valuePairs
        /// </summary>
        public ICollection<KeyValuePair<int, string>> ValuePairs
        {
            get
            {
                return this.valuePairs;
            }
            set
            {
                this.valuePairs = value;
            }
        }
        #endregion
    }
        
    /// <summary>
    /// Event argument for message VAL.
    /// </summary>
    public class ValueEventArgs : IDisposable
    {
        #region Private Fields
        DBC_KEYWORD objectType;
        uint messageID;
        string objectName;
        DBCValueList valueList;
        #endregion
        
        #region Constructor / Destructor
        public unsafe ValueEventArgs(Struct_VAL* value)
        {
            // A null pointer leaves ObjectType, MessageID, ObjectName and ValueList at their
            // defaults.
            if (value != null)
            {
                // retrieve keyword
                this.objectType = (DBC_KEYWORD)value->keyword;

                // retireve message ID
                this.messageID = (uint)value->messageID;

                // retrieve object name
                this.objectName = DBCParserAdapterHelper.HandleString(value->objectName);

                // check if value length is 0 -> no list is available
                // since value->values cannot be accessed in this case (crashes), this special handling
                // is required
                uint valueLength = (uint)value->length;
                // A zero length means the native values pointer must not be touched. ValueList is
                // then set to null rather than to an empty list, so consumers must check it for
                // null before use.
                if(valueLength != 0)
                    this.valueList = new DBCValueList(value->values, valueLength);
                else
                    this.valueList = null;
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the objectType
        /// </summary>
        public DBC_KEYWORD ObjectType
        {
            get
            {
                return this.objectType;
            }
            set
            {
                this.objectType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the messageID
        /// </summary>
        public uint MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the objectName
        /// </summary>
        public string ObjectName
        {
            get
            {
                return this.objectName;
            }
            set
            {
                this.objectName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the list of values
        /// </summary>
        public DBCValueList ValueList
        {
            get
            {
                return this.valueList;
            }
            set
            {
                this.valueList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message SIG_VALTYPE.
    /// </summary>
    public class SignalTypeEventArgs : IDisposable
    {
        #region Private Fields
        uint messageID;
        string signalName;
        /// <summary>
        /// The flag is passed through as the raw native number. No value is mapped to an enum or a
        /// bool, so its meaning comes from the native side.
        /// </summary>
        uint ieEEFloatFlag;
        #endregion
        
        #region Constructor / Destructor
        public unsafe SignalTypeEventArgs(Struct_SIG_VALTYPE* signalType)
        {
            // signalType structure must not be null
            if (signalType != null)
            {
                // retrieve message ID
                this.messageID = (uint)signalType->messageID;

                // retrieve signal name
                this.signalName = DBCParserAdapterHelper.HandleString(signalType->signalname);

                // retrieve IEEE float flag
                this.ieEEFloatFlag = (uint)signalType->IEEEFloatFlag;
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the messageID
        /// </summary>
        public uint MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the signalName
        /// </summary>
        public string SignalName
        {
            get
            {
                return this.signalName;
            }
            set
            {
                this.signalName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ieEEFloatFlag
        /// </summary>
        public uint IEEEFloatFlag
        {
            get
            {
                return this.ieEEFloatFlag;
            }
            set
            {
                this.ieEEFloatFlag = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event argument for message SIG_GROUP.
    /// </summary>
    public class SignalGroupEventArgs : IDisposable
    {
        #region Private Fields
        uint messageID;
        string groupName;
        uint groupID;
        ICollection<string> signals;
        #endregion
        
        #region Constructor / Destructor
        /// <summary>
        /// GroupID and the signal list are copied together. Signals stays null when the pointer is
        /// null.
        /// </summary>
        public unsafe SignalGroupEventArgs(Struct_SIG_GROUP* signalGroup)
        {
            // signalGroup structure must not be null
            if (signalGroup != null)
            {
                // retrieve message ID
                this.messageID = (uint)signalGroup->messageID;

                // retrieve name of the signal group
                this.groupName = DBCParserAdapterHelper.HandleString(signalGroup->groupName);

                // retrieve ID of the signal group
                this.groupID = (uint)signalGroup->groupID;

                // retrieve list of signals in the signal group
                this.signals = DBCParserAdapterHelper.HandleIdentifierList((IntPtr)signalGroup->signals);
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the messageID
        /// </summary>
        public uint MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the groupName
        /// </summary>
        public string GroupName
        {
            get
            {
                return this.groupName;
            }
            set
            {
                this.groupName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the groupID
        /// </summary>
        public uint GroupID
        {
            get
            {
                return this.groupID;
            }
            set
            {
                this.groupID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the signals
        /// </summary>
        public ICollection<string> Signals
        {
            get
            {
                return this.signals;
            }
            set
            {
                this.signals = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Representation of start and end time definition for signal values.
    /// </summary>
    public class DBCMinMaxULong
    {
        /// <summary>
        /// Minimum value.
        /// </summary>
        public uint Min;

        /// <summary>
        /// Maximum value.
        /// </summary>
        public uint Max;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="min">minimum value</param>
        /// <param name="max">maximum value</param>
        public DBCMinMaxULong(uint min, uint max)
        {
            // Both bounds are 32-bit unsigned values stored as given, with no check that Min is
            // not greater than Max.
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// Event argument for message MULTIPLEXER.
    /// </summary>
    public class MultiSignalValuesEventArgs : IDisposable
    {
        #region Private Fields
        uint messageID;
        string signalSource;
        string signalDestination;
        /// <summary>
        /// Each entry holds one Min/Max range of the multiplexer value for which SignalDestination
        /// is active under SignalSource.
        /// </summary>
        ICollection<DBCMinMaxULong> minMaxList;
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// MinMaxList stays null when the pointer is null.
        /// </summary>
        public unsafe MultiSignalValuesEventArgs(Struct_SG_MUL_VAL* multiSignalValues)
        {
            // multiSignalValues structure must not be null
            if (multiSignalValues != null)
            {
                // retrieve message ID
                this.messageID = (uint)multiSignalValues->messageID;

                // retrieve multiplexor switch
                this.signalSource = DBCParserAdapterHelper.HandleString(multiSignalValues->multiplexorSwitch);

                // retrieve multiplexed signal
                this.signalDestination = DBCParserAdapterHelper.HandleString(multiSignalValues->multiplexedSignal);

                // retrieve ranges of the multiplexor switch values
                this.minMaxList = new List<DBCMinMaxULong>();
                for (uint i = 0; i < multiSignalValues->numOfRanges; i++)
                {
                    this.minMaxList.Add(new DBCMinMaxULong(multiSignalValues->ranges[i].min, multiSignalValues->ranges[i].max));
                }
            }
        }

        #region Destructor Methods
        /// <summary> 
        /// Clean up unmanaged resources. 
        /// </summary> 
        private void ReleaseUnmanagedResources()
        {
            // free unmanaged resources, but currently no unmanged resources are used
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="diposing">
        /// Indicates if call comes from Dispose() (TRUE) or from
        /// the finalizer (FALSE).
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool diposing)
        {
            if (diposing)
            {
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Dispose method of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the messageID
        /// </summary>
        public uint MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the signalSource
        /// </summary>
        public string SignalSource
        {
            get
            {
                return this.signalSource;
            }
            set
            {
                this.signalSource = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the signalDestination
        /// </summary>
        public string SignalDestination
        {
            get
            {
                return this.signalDestination;
            }
            set
            {
                this.signalDestination = value;
            }
        }

        /// <summary>
        /// Gets or sets the minMaxList
        /// </summary>
        public ICollection<DBCMinMaxULong> MinMaxList
        {
            get
            {
                return this.minMaxList;
            }
            set
            {
                this.minMaxList = value;
            }
        }
        #endregion
    }
    #endregion
}
