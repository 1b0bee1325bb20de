namespace torneTec.Common.BusData.ParserAdapter.DBC
{
    /// <summary>
    /// Handles if the conversion of the ATLK objects has failed.
    /// </summary>
    /// <param name="sender">Object which has called the event.</param> 
    /// <param name="message">The error message.</param> 
    public delegate void ConversionFailedHandler(object sender, string message);

    /// <summary> 
    /// Class which defines an prototype for an delegate <see cref="ExternalEventDelegate{T}"/>.
    /// </summary> 
    /// <typeparam name="T">Type of the event.</typeparam> 
    /// <param name="sender">Object which has called the event.</param> 
    /// <param name="eventArgs">The event arguments.</param> 
    public delegate void ExternalEventDelegate<T>(object sender, T eventArgs);
}
