/*
 * Connects a native DBC parser to .NET events. Each Parse builds a table of function pointers, and
 * only the element kinds that currently have subscribers get an entry. When the native parser
 * reports an element, the matching Callback_ method receives a raw struct pointer. The matching
 * Convert method turns that pointer into event arguments or null, and the matching raise_ method
 * hands the result to the subscribers. Exceptions thrown while building event arguments are caught
 * and reported through ConversionFailed. Subscriptions and UnusedCallbackErrorsEnabled must be set
 * before Parse is called, because both are read only while the table is being built.
 */
namespace torneTec.Common.BusData.ParserAdapter.DBC
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;

	// Targets of the native callbacks, one for each entry of the callback table
	internal unsafe delegate void InternalErrorOccurredHandler(Struct_ERROR* error);
	/// <summary>
	/// Each delegate type has the signature of one Callback_ method, so
	/// Marshal.GetFunctionPointerForDelegate can turn an instance into a native function pointer.
	/// The parameter is the raw struct pointer that the native side passes in.
	/// </summary>
	internal unsafe delegate void InternalPercentageOccurredHandler(Struct_PERCENTAGE* percentage);
	internal unsafe delegate void InternalVersionOccurredHandler(Struct_VERSION* version);
	internal unsafe delegate void InternalBitTimingOccurredHandler(Struct_BS* bitTiming);
	internal unsafe delegate void InternalNetworkNodeOccurredHandler(Struct_BU* networkNode);
	internal unsafe delegate void InternalFrameOccurredHandler(Struct_BO* frame);
	internal unsafe delegate void InternalSignalOccurredHandler(Struct_SG* signal);
	internal unsafe delegate void InternalTxNetworkNodesOccurredHandler(Struct_BO_TX_BU* txNetworkNodes);
	internal unsafe delegate void InternalCommentOccurredHandler(Struct_CM* comment);
	internal unsafe delegate void InternalAttributeDefinitionOccurredHandler(Struct_BA_DEF* attributeDefinition);
	internal unsafe delegate void InternalAttributeDefaultOccurredHandler(Struct_BA_DEF_DEF* attributeDefault);
	internal unsafe delegate void InternalAttributeAssignmentOccurredHandler(Struct_BA* attributeAssignment);
	internal unsafe delegate void InternalValueOccurredHandler(Struct_VAL* value);
	internal unsafe delegate void InternalSignalTypeOccurredHandler(Struct_SIG_VALTYPE* signalType);
	internal unsafe delegate void InternalSignalGroupOccurredHandler(Struct_SIG_GROUP* signalGroup);
	internal unsafe delegate void InternalMultiSignalValuesOccurredHandler(Struct_SG_MUL_VAL* multiSignalValues);

	/// <summary>
	///Represents a DBC adapter to read DBC data.
	///</summary>
	public partial class DBCParserAdapter : IDisposable
	{
		// Fields
		private bool unusedCallbackErrorsEnabled;

		/// <summary>
		/// The constructor creates one instance per callback kind, and these fields hold it for the
		/// adapter's lifetime. A function pointer from GetFunctionPointerForDelegate does not keep
		/// its delegate reachable. If these delegates lived only in locals, the garbage collector
		/// could reclaim them while the native table still points at them.
		/// </summary>
		private InternalErrorOccurredHandler internalErrorOccurredHandler;
		private InternalPercentageOccurredHandler internalPercentageOccurredHandler;
		private InternalVersionOccurredHandler internalVersionOccurredHandler;
		private InternalBitTimingOccurredHandler internalBitTimingOccurredHandler;
		private InternalNetworkNodeOccurredHandler internalNetworkNodeOccurredHandler;
		private InternalFrameOccurredHandler internalFrameOccurredHandler;
		private InternalSignalOccurredHandler internalSignalOccurredHandler;
		private InternalTxNetworkNodesOccurredHandler internalTxNetworkNodesOccurredHandler;
		private InternalCommentOccurredHandler internalCommentOccurredHandler;
		private InternalAttributeDefinitionOccurredHandler internalAttributeDefinitionOccurredHandler;
		private InternalAttributeDefaultOccurredHandler internalAttributeDefaultOccurredHandler;
		private InternalAttributeAssignmentOccurredHandler internalAttributeAssignmentOccurredHandler;
		private InternalValueOccurredHandler internalValueOccurredHandler;
		private InternalSignalTypeOccurredHandler internalSignalTypeOccurredHandler;
		private InternalSignalGroupOccurredHandler internalSignalGroupOccurredHandler;
		private InternalMultiSignalValuesOccurredHandler internalMultiSignalValuesOccurredHandler;

		/// <summary>
		/// Subscriber lists behind the public events; a null field means no subscriber.
		/// RegisterCallBacks reads these fields to decide which table slots receive a function
		/// pointer, and the raise_ methods read them again at callback time.
		/// </summary>
		private ExternalEventDelegate<ErrorEventArgs> onError;
		private ExternalEventDelegate<PercentageEventArgs> onPercentage;
		private ExternalEventDelegate<VersionEventArgs> onVersion;
		private ExternalEventDelegate<BitTimingEventArgs> onBitTiming;
		private ExternalEventDelegate<NetworkNodeEventArgs> onNetworkNode;
		private ExternalEventDelegate<FrameEventArgs> onFrame;
		private ExternalEventDelegate<SignalEventArgs> onSignal;
		private ExternalEventDelegate<TxNetworkNodesEventArgs> onTxNetworkNodes;
		private ExternalEventDelegate<CommentEventArgs> onComment;
		private ExternalEventDelegate<AttributeDefinitionEventArgs> onAttributeDefinition;
		private ExternalEventDelegate<AttributeDefaultEventArgs> onAttributeDefault;
		private ExternalEventDelegate<AttributeAssignmentEventArgs> onAttributeAssignment;
		private ExternalEventDelegate<ValueEventArgs> onValue;
		private ExternalEventDelegate<SignalTypeEventArgs> onSignalType;
		private ExternalEventDelegate<SignalGroupEventArgs> onSignalGroup;
		private ExternalEventDelegate<MultiSignalValuesEventArgs> onMultiSignalValues;

		/// <summary>
		/// Handlers that are told when building event arguments throws; they receive the sender and
		/// only the exception's message, not the exception object.
		/// </summary>
		private ConversionFailedHandler conversionFailed;

		// Constructors
		public unsafe DBCParserAdapter()
		{
			// Starts disabled. The value reaches the native side only inside RegisterCallBacks, so
			// a change made after Parse has begun applies only from the next Parse.
			this.unusedCallbackErrorsEnabled = false;
			// The handler delegates are created once here rather than per parse, so every Parse of
			// this adapter registers the same delegate instances.
			this.internalErrorOccurredHandler = new InternalErrorOccurredHandler(Callback_Error);
			this.internalPercentageOccurredHandler = new InternalPercentageOccurredHandler(Callback_Percentage);
			this.internalVersionOccurredHandler = new InternalVersionOccurredHandler(Callback_Version);
			this.internalBitTimingOccurredHandler = new InternalBitTimingOccurredHandler(Callback_BitTiming);
			this.internalNetworkNodeOccurredHandler = new InternalNetworkNodeOccurredHandler(Callback_NetworkNode);
			this.internalFrameOccurredHandler = new InternalFrameOccurredHandler(Callback_Frame);
			this.internalSignalOccurredHandler = new InternalSignalOccurredHandler(Callback_Signal);
			this.internalTxNetworkNodesOccurredHandler = new InternalTxNetworkNodesOccurredHandler(Callback_TxNetworkNodes);
			this.internalCommentOccurredHandler = new InternalCommentOccurredHandler(Callback_Comment);
			this.internalAttributeDefinitionOccurredHandler = new InternalAttributeDefinitionOccurredHandler(Callback_AttributeDefinition);
			this.internalAttributeDefaultOccurredHandler = new InternalAttributeDefaultOccurredHandler(Callback_AttributeDefault);
			this.internalAttributeAssignmentOccurredHandler = new InternalAttributeAssignmentOccurredHandler(Callback_AttributeAssignment);
			this.internalValueOccurredHandler = new InternalValueOccurredHandler(Callback_Value);
			this.internalSignalTypeOccurredHandler = new InternalSignalTypeOccurredHandler(Callback_SignalType);
			this.internalSignalGroupOccurredHandler = new InternalSignalGroupOccurredHandler(Callback_SignalGroup);
			this.internalMultiSignalValuesOccurredHandler = new InternalMultiSignalValuesOccurredHandler(Callback_MultiSignalValues);
			return;
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// RegisterCallBacks reads this at the start of each Parse and passes it to
		/// Module1.ShowUnusedCallbackErrors before the table is set. The MarshalAs U1 attributes
		/// make the bool marshal as a single byte.
		/// </summary>
		public bool UnusedCallbackErrorsEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.unusedCallbackErrorsEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.unusedCallbackErrorsEnabled = value;
				return;
			}
		}

		/// <summary>
		/// Each conversion reads the struct pointer behind the parameter. A null pointer yields
		/// null instead of event data, so subscribers may receive a null argument.
		/// </summary>
		private unsafe ErrorEventArgs ConvertError(Struct_ERROR** parameter)
		{
			// The parameter is the address of the callback's own pointer argument, so *parameter
			// is the pointer the native side passed. For example, Callback_Error receives p and
			// passes &error, which makes *parameter equal to p here.
			ErrorEventArgs result;
			try
			{
				// A null pointer is treated as no data; any other pointer is passed on to the event
				// arguments unchanged.
				result = ((*parameter != null) ? new ErrorEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				// This catch covers only the ErrorEventArgs construction. After reporting the
				// message, the method returns null, and Callback_Error still raises OnError with
				// that null, so subscribers cannot tell a failed conversion from a null pointer.
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same rules as the error conversion: a null pointer gives null, and a failure is reported through
		/// ConversionFailed and gives null.
		/// </summary>
		private unsafe PercentageEventArgs ConvertPercentage(Struct_PERCENTAGE** parameter)
		{
			PercentageEventArgs result;
			try
			{
				// A null percentage pointer never reaches the PercentageEventArgs constructor, so
				// that constructor only ever sees a non-null pointer.
				result = ((*parameter != null) ? new PercentageEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same rules as the error conversion: a null pointer gives null, and a failure gives null after
		/// ConversionFailed.
		/// </summary>
		private unsafe VersionEventArgs ConvertVersion(Struct_VERSION** parameter)
		{
			VersionEventArgs result;
			try
			{
				result = ((*parameter != null) ? new VersionEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same pattern as the conversions above. A null Struct_BS pointer gives null, and an
		/// exception from the BitTimingEventArgs constructor is reported through ConversionFailed
		/// and also gives null.
		/// </summary>
		private unsafe BitTimingEventArgs ConvertBitTiming(Struct_BS** parameter)
		{
			BitTimingEventArgs result;
			try
			{
				result = ((*parameter != null) ? new BitTimingEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// This and each following Convert method repeat the shape exactly: dereference once, build
		/// the arguments only for a non-null pointer, and turn any exception into a
		/// ConversionFailed report plus a null result.
		/// </summary>
		private unsafe NetworkNodeEventArgs ConvertNetworkNode(Struct_BU** parameter)
		{
			NetworkNodeEventArgs result;
			try
			{
				result = ((*parameter != null) ? new NetworkNodeEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe FrameEventArgs ConvertFrame(Struct_BO** parameter)
		{
			FrameEventArgs result;
			try
			{
				// Worked case: a frame callback with a non-null pointer p builds
				// FrameEventArgs(p). If p is null, no FrameEventArgs is built, and OnFrame
				// subscribers are called with null.
				result = ((*parameter != null) ? new FrameEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe SignalEventArgs ConvertSignal(Struct_SG** parameter)
		{
			SignalEventArgs result;
			try
			{
				result = ((*parameter != null) ? new SignalEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe TxNetworkNodesEventArgs ConvertTxNetworkNodes(Struct_BO_TX_BU** parameter)
		{
			TxNetworkNodesEventArgs result;
			try
			{
				result = ((*parameter != null) ? new TxNetworkNodesEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe CommentEventArgs ConvertComment(Struct_CM** parameter)
		{
			CommentEventArgs result;
			try
			{
				// The comment arguments are built from the pointer while the native callback is
				// still running. Anything they read later through that pointer depends on how long
				// the native side keeps the struct valid.
				result = ((*parameter != null) ? new CommentEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe AttributeDefinitionEventArgs ConvertAttributeDefinition(Struct_BA_DEF** parameter)
		{
			AttributeDefinitionEventArgs result;
			try
			{
				result = ((*parameter != null) ? new AttributeDefinitionEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe AttributeDefaultEventArgs ConvertAttributeDefault(Struct_BA_DEF_DEF** parameter)
		{
			AttributeDefaultEventArgs result;
			try
			{
				result = ((*parameter != null) ? new AttributeDefaultEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe AttributeAssignmentEventArgs ConvertAttributeAssignment(Struct_BA** parameter)
		{
			AttributeAssignmentEventArgs result;
			try
			{
				// If the AttributeAssignmentEventArgs constructor throws, ConversionFailed
				// subscribers run first, and then OnAttributeAssignment subscribers run with null.
				result = ((*parameter != null) ? new AttributeAssignmentEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe ValueEventArgs ConvertValue(Struct_VAL** parameter)
		{
			ValueEventArgs result;
			try
			{
				result = ((*parameter != null) ? new ValueEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe SignalTypeEventArgs ConvertSignalType(Struct_SIG_VALTYPE** parameter)
		{
			SignalTypeEventArgs result;
			try
			{
				result = ((*parameter != null) ? new SignalTypeEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe SignalGroupEventArgs ConvertSignalGroup(Struct_SIG_GROUP** parameter)
		{
			SignalGroupEventArgs result;
			try
			{
				// A null signal group pointer returns null without touching ConversionFailed,
				// because only a thrown exception is reported.
				result = ((*parameter != null) ? new SignalGroupEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		private unsafe MultiSignalValuesEventArgs ConvertMultiSignalValues(Struct_SG_MUL_VAL** parameter)
		{
			MultiSignalValuesEventArgs result;
			try
			{
				// This is the last conversion. Like the others, it never lets an exception from
				// the constructor escape into Callback_MultiSignalValues.
				result = ((*parameter != null) ? new MultiSignalValuesEventArgs(*parameter) : null);
			}
			catch (Exception thrownException)
			{
				this.raise_ConversionFailed(this, thrownException.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The native side reaches this through slot 0 of the table. It passes the address of its
		/// own parameter to fit the pointer-to-pointer shape of the Convert methods, then raises
		/// OnError with the result.
		/// </summary>
		private unsafe void Callback_Error(Struct_ERROR* error)
		{
			this.raise_OnError(this, this.ConvertError(&error));
		}

		/// <summary>
		/// Slot 1. Each percentage report is converted and raised straight away, so subscribers run
		/// on whatever thread Module1.Parse invokes the callback on.
		/// </summary>
		private unsafe void Callback_Percentage(Struct_PERCENTAGE* percentage)
		{
			this.raise_OnPercentage(this, this.ConvertPercentage(&percentage));
		}

		private unsafe void Callback_Version(Struct_VERSION* version)
		{
			this.raise_OnVersion(this, this.ConvertVersion(&version));
		}

		/// <summary>
		/// Slot 4. The native side can only reach this through its function pointer, which
		/// RegisterCallBacks writes into slot 4 only when OnBitTiming had a subscriber as Parse
		/// began.
		/// </summary>
		private unsafe void Callback_BitTiming(Struct_BS* bitTiming)
		{
			this.raise_OnBitTiming(this, this.ConvertBitTiming(&bitTiming));
		}

		private unsafe void Callback_NetworkNode(Struct_BU* networkNode)
		{
			this.raise_OnNetworkNode(this, this.ConvertNetworkNode(&networkNode));
		}

		private unsafe void Callback_Frame(Struct_BO* frame)
		{
			// Slot 6. Conversion and raising happen inside the native callback, so a slow OnFrame
			// handler holds up the parse for as long as it runs.
			this.raise_OnFrame(this, this.ConvertFrame(&frame));
		}

		private unsafe void Callback_Signal(Struct_SG* signal)
		{
			this.raise_OnSignal(this, this.ConvertSignal(&signal));
		}

		private unsafe void Callback_TxNetworkNodes(Struct_BO_TX_BU* txNetworkNodes)
		{
			this.raise_OnTxNetworkNodes(this, this.ConvertTxNetworkNodes(&txNetworkNodes));
		}

		/// <summary>
		/// Slot 11. A ConversionFailed handler runs before the OnComment handlers for the same
		/// callback whenever the conversion throws.
		/// </summary>
		private unsafe void Callback_Comment(Struct_CM* comment)
		{
			this.raise_OnComment(this, this.ConvertComment(&comment));
		}

		private unsafe void Callback_AttributeDefinition(Struct_BA_DEF* attributeDefinition)
		{
			this.raise_OnAttributeDefinition(this, this.ConvertAttributeDefinition(&attributeDefinition));
		}

		private unsafe void Callback_AttributeDefault(Struct_BA_DEF_DEF* attributeDefault)
		{
			this.raise_OnAttributeDefault(this, this.ConvertAttributeDefault(&attributeDefault));
		}

		/// <summary>
		/// Slot 16. An exception thrown by an OnAttributeAssignment handler is not caught anywhere
		/// in this adapter.
		/// </summary>
		private unsafe void Callback_AttributeAssignment(Struct_BA* attributeAssignment)
		{
			this.raise_OnAttributeAssignment(this, this.ConvertAttributeAssignment(&attributeAssignment));
		}

		private unsafe void Callback_Value(Struct_VAL* value)
		{
			// Slot 20. The Callback_ methods differ only in their struct type, their Convert
			// method, their raise_ method and their slot.
			this.raise_OnValue(this, this.ConvertValue(&value));
		}

		private unsafe void Callback_SignalType(Struct_SIG_VALTYPE* signalType)
		{
			this.raise_OnSignalType(this, this.ConvertSignalType(&signalType));
		}

		private unsafe void Callback_SignalGroup(Struct_SIG_GROUP* signalGroup)
		{
			this.raise_OnSignalGroup(this, this.ConvertSignalGroup(&signalGroup));
		}

		private unsafe void Callback_MultiSignalValues(Struct_SG_MUL_VAL* multiSignalValues)
		{
			// Slot 25, the highest index RegisterCallBacks writes.
			this.raise_OnMultiSignalValues(this, this.ConvertMultiSignalValues(&multiSignalValues));
		}

		/// <summary>
		///Parses the DBC file and raises the events of its elements.
		///</summary>
		/// <param name="fileName">Path of the DBC file.</param>
		/// <returns>The result code of the parser.</returns>
		public unsafe DBC_PARSER_ERROR_CODES Parse(string fileName)
		{
			// a fresh zeroed table, so that only the events subscribed now are called back
			Callbacks callBacks = new Callbacks();
			// The zeroed table lives on this method's stack and is passed by address.
			// RegisterCallBacks fills the chosen slots and ends by passing the struct by value to
			// Module1.SetCallbacks.
			this.RegisterCallBacks(&callBacks);
			// Module1.Parse runs only after the table has been set, so the callbacks chosen above
			// are the ones in effect for this parse. Its result code is returned unchanged, and
			// this method catches nothing thrown by handlers during the parse.
			return Module1.Parse(fileName);
		}

		/// <summary>
		/// Treats the Callbacks struct as an array of pointer-sized slots. A function pointer goes
		/// into a slot only when its event has at least one subscriber, and untouched slots keep
		/// the zero from new Callbacks(). For example, with only OnFrame and OnSignal subscribed,
		/// slots 6 and 7 are set and every other slot stays zero.
		/// </summary>
		private unsafe void RegisterCallBacks(Callbacks* callBacks)
		{
			// The condition holds exactly when at least one handler is subscribed, since the field
			// is null when there are none. The same check repeats for each event below.
			if (this.onError != null && this.onError.GetInvocationList() != null && this.onError.GetInvocationList().Length > 0)
			{
				// The pointer refers to the delegate held in the field, which stays reachable for
				// as long as this adapter does.
				IntPtr functionPointerForDelegate = Marshal.GetFunctionPointerForDelegate(this.internalErrorOccurredHandler);
				((IntPtr*)callBacks)[0] = functionPointerForDelegate;
			}
			if (this.onPercentage != null && this.onPercentage.GetInvocationList() != null && this.onPercentage.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate2 = Marshal.GetFunctionPointerForDelegate(this.internalPercentageOccurredHandler);
				((IntPtr*)callBacks)[1] = functionPointerForDelegate2;
			}
			if (this.onVersion != null && this.onVersion.GetInvocationList() != null && this.onVersion.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate3 = Marshal.GetFunctionPointerForDelegate(this.internalVersionOccurredHandler);
				((IntPtr*)callBacks)[2] = functionPointerForDelegate3;
			}
			if (this.onBitTiming != null && this.onBitTiming.GetInvocationList() != null && this.onBitTiming.GetInvocationList().Length > 0)
			{
				// Slot 3 is not written. The index alone links a kind to its position in
				// Callbacks, so changing it would put this delegate's pointer where the native
				// side calls a different kind.
				IntPtr functionPointerForDelegate4 = Marshal.GetFunctionPointerForDelegate(this.internalBitTimingOccurredHandler);
				((IntPtr*)callBacks)[4] = functionPointerForDelegate4;
			}
			if (this.onNetworkNode != null && this.onNetworkNode.GetInvocationList() != null && this.onNetworkNode.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate5 = Marshal.GetFunctionPointerForDelegate(this.internalNetworkNodeOccurredHandler);
				((IntPtr*)callBacks)[5] = functionPointerForDelegate5;
			}
			if (this.onFrame != null && this.onFrame.GetInvocationList() != null && this.onFrame.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate6 = Marshal.GetFunctionPointerForDelegate(this.internalFrameOccurredHandler);
				((IntPtr*)callBacks)[6] = functionPointerForDelegate6;
			}
			if (this.onSignal != null && this.onSignal.GetInvocationList() != null && this.onSignal.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate7 = Marshal.GetFunctionPointerForDelegate(this.internalSignalOccurredHandler);
				((IntPtr*)callBacks)[7] = functionPointerForDelegate7;
			}
			if (this.onTxNetworkNodes != null && this.onTxNetworkNodes.GetInvocationList() != null && this.onTxNetworkNodes.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate8 = Marshal.GetFunctionPointerForDelegate(this.internalTxNetworkNodesOccurredHandler);
				((IntPtr*)callBacks)[8] = functionPointerForDelegate8;
			}
			if (this.onComment != null && this.onComment.GetInvocationList() != null && this.onComment.GetInvocationList().Length > 0)
			{
				// Comment uses slot 11, so slots 9 and 10 keep their zeros.
				IntPtr functionPointerForDelegate9 = Marshal.GetFunctionPointerForDelegate(this.internalCommentOccurredHandler);
				((IntPtr*)callBacks)[11] = functionPointerForDelegate9;
			}
			if (this.onAttributeDefinition != null && this.onAttributeDefinition.GetInvocationList() != null && this.onAttributeDefinition.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate10 = Marshal.GetFunctionPointerForDelegate(this.internalAttributeDefinitionOccurredHandler);
				((IntPtr*)callBacks)[12] = functionPointerForDelegate10;
			}
			if (this.onAttributeDefault != null && this.onAttributeDefault.GetInvocationList() != null && this.onAttributeDefault.GetInvocationList().Length > 0)
			{
				// Attribute default uses slot 14, and the assignment below uses 16, so 13 and 15
				// stay zero.
				IntPtr functionPointerForDelegate11 = Marshal.GetFunctionPointerForDelegate(this.internalAttributeDefaultOccurredHandler);
				((IntPtr*)callBacks)[14] = functionPointerForDelegate11;
			}
			if (this.onAttributeAssignment != null && this.onAttributeAssignment.GetInvocationList() != null && this.onAttributeAssignment.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate12 = Marshal.GetFunctionPointerForDelegate(this.internalAttributeAssignmentOccurredHandler);
				((IntPtr*)callBacks)[16] = functionPointerForDelegate12;
			}
			if (this.onValue != null && this.onValue.GetInvocationList() != null && this.onValue.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate13 = Marshal.GetFunctionPointerForDelegate(this.internalValueOccurredHandler);
				((IntPtr*)callBacks)[20] = functionPointerForDelegate13;
			}
			if (this.onSignalType != null && this.onSignalType.GetInvocationList() != null && this.onSignalType.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate14 = Marshal.GetFunctionPointerForDelegate(this.internalSignalTypeOccurredHandler);
				((IntPtr*)callBacks)[23] = functionPointerForDelegate14;
			}
			if (this.onSignalGroup != null && this.onSignalGroup.GetInvocationList() != null && this.onSignalGroup.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate15 = Marshal.GetFunctionPointerForDelegate(this.internalSignalGroupOccurredHandler);
				((IntPtr*)callBacks)[24] = functionPointerForDelegate15;
			}
			if (this.onMultiSignalValues != null && this.onMultiSignalValues.GetInvocationList() != null && this.onMultiSignalValues.GetInvocationList().Length > 0)
			{
				IntPtr functionPointerForDelegate16 = Marshal.GetFunctionPointerForDelegate(this.internalMultiSignalValuesOccurredHandler);
				((IntPtr*)callBacks)[25] = functionPointerForDelegate16;
			}
			// This runs before SetCallbacks on every Parse, so the flag is always sent along with
			// the new table, including when no event has subscribers and every slot is zero.
			Module1.ShowUnusedCallbackErrors(this.unusedCallbackErrorsEnabled);
			// Dereferencing the pointer passes the whole struct by value rather than the address
			// of this method's caller's stack variable.
			Module1.SetCallbacks(*callBacks);
		}

		/// <summary>
		/// The add and remove accessors are marked Synchronized, which locks on the instance, so
		/// concurrent subscriptions to this event do not lose a handler. The other events in this
		/// class have no such lock.
		/// </summary>
		public event ConversionFailedHandler ConversionFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.conversionFailed = (ConversionFailedHandler)Delegate.Combine(this.conversionFailed, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.conversionFailed = (ConversionFailedHandler)Delegate.Remove(this.conversionFailed, value);
			}
		}

		[SpecialName]
		protected void raise_ConversionFailed(object sender, string message)
		{
			// Copying the field into a local means that a handler removed between the null test
			// and the call cannot turn the call into a null invocation.
			ConversionFailedHandler handler = this.conversionFailed;
			if (handler != null)
			{
				handler(sender, message);
			}
			return;
		}

		/// <summary>
		///Occurs when a DBC parse error has occurred.
		///</summary>
		public event ExternalEventDelegate<ErrorEventArgs> OnError
		{
			// Delegate.Combine appends the handler, so handlers run in subscription order.
			// Subscribing the same handler twice makes it run twice per event, and Remove takes
			// out its last occurrence.
			add
			{
				this.onError = (ExternalEventDelegate<ErrorEventArgs>)Delegate.Combine(this.onError, value);
			}
			remove
			{
				this.onError = (ExternalEventDelegate<ErrorEventArgs>)Delegate.Remove(this.onError, value);
			}
		}

		[SpecialName]
		public void raise_OnError(object sender, ErrorEventArgs eventargs)
		{
			// With no subscriber nothing is raised; the event argument may be null when the
			// struct pointer was null.
			if (this.onError != null)
			{
				this.onError(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a percentage value has changed.
		///</summary>
		public event ExternalEventDelegate<PercentageEventArgs> OnPercentage
		{
			add
			{
				this.onPercentage = (ExternalEventDelegate<PercentageEventArgs>)Delegate.Combine(this.onPercentage, value);
			}
			remove
			{
				this.onPercentage = (ExternalEventDelegate<PercentageEventArgs>)Delegate.Remove(this.onPercentage, value);
			}
		}

		[SpecialName]
		public void raise_OnPercentage(object sender, PercentageEventArgs eventargs)
		{
			// The field is read when the callback fires. A handler removed during a parse stops
			// being called even though its table slot stays set, and with no handler left the
			// callback does nothing visible.
			if (this.onPercentage != null)
			{
				this.onPercentage(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a version has occurred.
		///</summary>
		public event ExternalEventDelegate<VersionEventArgs> OnVersion
		{
			add
			{
				this.onVersion = (ExternalEventDelegate<VersionEventArgs>)Delegate.Combine(this.onVersion, value);
			}
			remove
			{
				this.onVersion = (ExternalEventDelegate<VersionEventArgs>)Delegate.Remove(this.onVersion, value);
			}
		}

		[SpecialName]
		public void raise_OnVersion(object sender, VersionEventArgs eventargs)
		{
			if (this.onVersion != null)
			{
				this.onVersion(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a bit timing information has occurred.
		///</summary>
		public event ExternalEventDelegate<BitTimingEventArgs> OnBitTiming
		{
			add
			{
				this.onBitTiming = (ExternalEventDelegate<BitTimingEventArgs>)Delegate.Combine(this.onBitTiming, value);
			}
			remove
			{
				this.onBitTiming = (ExternalEventDelegate<BitTimingEventArgs>)Delegate.Remove(this.onBitTiming, value);
			}
		}

		[SpecialName]
		public void raise_OnBitTiming(object sender, BitTimingEventArgs eventargs)
		{
			if (this.onBitTiming != null)
			{
				this.onBitTiming(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a network node has occurred.
		///</summary>
		public event ExternalEventDelegate<NetworkNodeEventArgs> OnNetworkNode
		{
			add
			{
				// Subscribing during a parse only takes effect if this kind already had a slot at
				// the start of Parse. Otherwise the native side has no pointer for it until the
				// next Parse.
				this.onNetworkNode = (ExternalEventDelegate<NetworkNodeEventArgs>)Delegate.Combine(this.onNetworkNode, value);
			}
			remove
			{
				this.onNetworkNode = (ExternalEventDelegate<NetworkNodeEventArgs>)Delegate.Remove(this.onNetworkNode, value);
			}
		}

		[SpecialName]
		public void raise_OnNetworkNode(object sender, NetworkNodeEventArgs eventargs)
		{
			if (this.onNetworkNode != null)
			{
				this.onNetworkNode(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a frame has occurred.
		///</summary>
		public event ExternalEventDelegate<FrameEventArgs> OnFrame
		{
			add
			{
				this.onFrame = (ExternalEventDelegate<FrameEventArgs>)Delegate.Combine(this.onFrame, value);
			}
			remove
			{
				this.onFrame = (ExternalEventDelegate<FrameEventArgs>)Delegate.Remove(this.onFrame, value);
			}
		}

		/// <summary>
		/// Public, so outside code can also raise the event directly with any sender and any
		/// arguments, including null.
		/// </summary>
		[SpecialName]
		public void raise_OnFrame(object sender, FrameEventArgs eventargs)
		{
			if (this.onFrame != null)
			{
				this.onFrame(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a singal has occurred.
		///</summary>
		public event ExternalEventDelegate<SignalEventArgs> OnSignal
		{
			add
			{
				this.onSignal = (ExternalEventDelegate<SignalEventArgs>)Delegate.Combine(this.onSignal, value);
			}
			remove
			{
				this.onSignal = (ExternalEventDelegate<SignalEventArgs>)Delegate.Remove(this.onSignal, value);
			}
		}

		[SpecialName]
		public void raise_OnSignal(object sender, SignalEventArgs eventargs)
		{
			if (this.onSignal != null)
			{
				this.onSignal(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when the transmitter manuals of a frame has occurred.
		///</summary>
		public event ExternalEventDelegate<TxNetworkNodesEventArgs> OnTxNetworkNodes
		{
			add
			{
				this.onTxNetworkNodes = (ExternalEventDelegate<TxNetworkNodesEventArgs>)Delegate.Combine(this.onTxNetworkNodes, value);
			}
			remove
			{
				this.onTxNetworkNodes = (ExternalEventDelegate<TxNetworkNodesEventArgs>)Delegate.Remove(this.onTxNetworkNodes, value);
			}
		}

		[SpecialName]
		public void raise_OnTxNetworkNodes(object sender, TxNetworkNodesEventArgs eventargs)
		{
			// When two or more handlers are subscribed and one of them throws, the handlers after
			// it in the list are not called for that event.
			if (this.onTxNetworkNodes != null)
			{
				this.onTxNetworkNodes(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a comment has occurred.
		///</summary>
		public event ExternalEventDelegate<CommentEventArgs> OnComment
		{
			add
			{
				this.onComment = (ExternalEventDelegate<CommentEventArgs>)Delegate.Combine(this.onComment, value);
			}
			remove
			{
				this.onComment = (ExternalEventDelegate<CommentEventArgs>)Delegate.Remove(this.onComment, value);
			}
		}

		[SpecialName]
		public void raise_OnComment(object sender, CommentEventArgs eventargs)
		{
			if (this.onComment != null)
			{
				this.onComment(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when an attribute definition has occurred.
		///</summary>
		public event ExternalEventDelegate<AttributeDefinitionEventArgs> OnAttributeDefinition
		{
			add
			{
				this.onAttributeDefinition = (ExternalEventDelegate<AttributeDefinitionEventArgs>)Delegate.Combine(this.onAttributeDefinition, value);
			}
			remove
			{
				this.onAttributeDefinition = (ExternalEventDelegate<AttributeDefinitionEventArgs>)Delegate.Remove(this.onAttributeDefinition, value);
			}
		}

		[SpecialName]
		public void raise_OnAttributeDefinition(object sender, AttributeDefinitionEventArgs eventargs)
		{
			if (this.onAttributeDefinition != null)
			{
				// All subscribers receive the same AttributeDefinitionEventArgs instance for a
				// given callback.
				this.onAttributeDefinition(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a default value has occurred.
		///</summary>
		public event ExternalEventDelegate<AttributeDefaultEventArgs> OnAttributeDefault
		{
			add
			{
				this.onAttributeDefault = (ExternalEventDelegate<AttributeDefaultEventArgs>)Delegate.Combine(this.onAttributeDefault, value);
			}
			remove
			{
				this.onAttributeDefault = (ExternalEventDelegate<AttributeDefaultEventArgs>)Delegate.Remove(this.onAttributeDefault, value);
			}
		}

		[SpecialName]
		public void raise_OnAttributeDefault(object sender, AttributeDefaultEventArgs eventargs)
		{
			if (this.onAttributeDefault != null)
			{
				this.onAttributeDefault(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when an attribute assignment has occurred.
		///</summary>
		public event ExternalEventDelegate<AttributeAssignmentEventArgs> OnAttributeAssignment
		{
			add
			{
				this.onAttributeAssignment = (ExternalEventDelegate<AttributeAssignmentEventArgs>)Delegate.Combine(this.onAttributeAssignment, value);
			}
			remove
			{
				this.onAttributeAssignment = (ExternalEventDelegate<AttributeAssignmentEventArgs>)Delegate.Remove(this.onAttributeAssignment, value);
			}
		}

		[SpecialName]
		public void raise_OnAttributeAssignment(object sender, AttributeAssignmentEventArgs eventargs)
		{
			if (this.onAttributeAssignment != null)
			{
				this.onAttributeAssignment(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a value has occurred.
		///</summary>
		public event ExternalEventDelegate<ValueEventArgs> OnValue
		{
			add
			{
				this.onValue = (ExternalEventDelegate<ValueEventArgs>)Delegate.Combine(this.onValue, value);
			}
			remove
			{
				this.onValue = (ExternalEventDelegate<ValueEventArgs>)Delegate.Remove(this.onValue, value);
			}
		}

		[SpecialName]
		public void raise_OnValue(object sender, ValueEventArgs eventargs)
		{
			if (this.onValue != null)
			{
				this.onValue(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a value type information has occurred.
		///</summary>
		public event ExternalEventDelegate<SignalTypeEventArgs> OnSignalType
		{
			add
			{
				this.onSignalType = (ExternalEventDelegate<SignalTypeEventArgs>)Delegate.Combine(this.onSignalType, value);
			}
			remove
			{
				this.onSignalType = (ExternalEventDelegate<SignalTypeEventArgs>)Delegate.Remove(this.onSignalType, value);
			}
		}

		[SpecialName]
		public void raise_OnSignalType(object sender, SignalTypeEventArgs eventargs)
		{
			if (this.onSignalType != null)
			{
				this.onSignalType(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a singal group has occurred.
		///</summary>
		public event ExternalEventDelegate<SignalGroupEventArgs> OnSignalGroup
		{
			add
			{
				this.onSignalGroup = (ExternalEventDelegate<SignalGroupEventArgs>)Delegate.Combine(this.onSignalGroup, value);
			}
			remove
			{
				this.onSignalGroup = (ExternalEventDelegate<SignalGroupEventArgs>)Delegate.Remove(this.onSignalGroup, value);
			}
		}

		[SpecialName]
		public void raise_OnSignalGroup(object sender, SignalGroupEventArgs eventargs)
		{
			if (this.onSignalGroup != null)
			{
				// Like every raise_ method here, this does nothing when the field is null, so a
				// slot left set after the last unsubscribe is harmless.
				this.onSignalGroup(sender, eventargs);
			}
			return;
		}

		/// <summary>
		///Occurs when a a value or a range of values has occurred.
		///</summary>
		public event ExternalEventDelegate<MultiSignalValuesEventArgs> OnMultiSignalValues
		{
			add
			{
				this.onMultiSignalValues = (ExternalEventDelegate<MultiSignalValuesEventArgs>)Delegate.Combine(this.onMultiSignalValues, value);
			}
			remove
			{
				this.onMultiSignalValues = (ExternalEventDelegate<MultiSignalValuesEventArgs>)Delegate.Remove(this.onMultiSignalValues, value);
			}
		}

		[SpecialName]
		public void raise_OnMultiSignalValues(object sender, MultiSignalValuesEventArgs eventargs)
		{
			if (this.onMultiSignalValues != null)
			{
				// The last event in the table order; its handlers receive null whenever the
				// Struct_SG_MUL_VAL pointer was null or the conversion failed.
				this.onMultiSignalValues(sender, eventargs);
			}
			return;
		}

		// Methods
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			return;
		}

		/// <summary>
		///Disposes resources reserved by the <see cref="T:torneTec.Common.BusData.ParserAdapter.DBC.DBCParserAdapter" /> instance.
		///</summary>
		public void Dispose()
		{
			// Calls the virtual overload with true so that a derived class can release its own
			// resources there, then suppresses finalization for this instance.
			this.Dispose(true);
			GC.SuppressFinalize(this);
			return;
		}
	}
}
