namespace TouchScript.InputSources
{
    /// <summary>
    /// Interface for input sources which allow remapping of coordinates.
    /// </summary>
    public interface IInputSource
    {
        /// <summary>
        /// Gets or sets the object which remaps the coordinates.
        /// </summary>
        /// <value>The object which remaps the coordinates.</value>
        ICoordinatesRemapper CoordinatesRemapper { get; set; }
    }
}
