using UnityEngine;

namespace TouchScript.InputSources
{
    /// <summary>
    /// Interface for objects which allow remapping of screen coordinates, which were received
    /// from the <see cref="TouchScript.InputSources.IInputSource"/>.
    /// </summary>
    public interface ICoordinatesRemapper
    {
        /// <summary>
        /// Remaps the coordinates.
        /// </summary>
        /// <param name="input">Input coordinates.</param>
        /// <returns>Remapped coordinates.</returns>
        Vector2 Remap(Vector2 input);
    }
}
