using System;

using Maps.Plugin.SEM.API.Types;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// External auto functions will be run both before and after each acquisition
    /// </summary>
    public interface IExternalAutoFunction
    {
        /// <summary>
        /// Unique id for this auto function
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// The frequency in which to perform the auto function when the count is reached
        /// </summary>
        AutoFunctionFrequency AutoFunctionFrequency { get; }

        /// <summary>
        /// Should return true if this class should provide an action for the tile set with guid id
        /// </summary>
        /// <param name="tileSetId">Guid of the tile set being queried</param>
        /// <returns>True if this class should receive execute for this tile set</returns>
        bool ForTileSet(Guid tileSetId);

        /// <summary>
        /// Execute the custom auto function
        /// </summary>
        /// <param name="tilesetId">Guid of the currently running tile set</param>
        void Execute(Guid tilesetId);

        /// <summary>
        /// Functions that can be run from an auto function. Only available after being injected
        /// </summary>
        ICommonAutoFunctionActions CommonActions { get; }

        /// <summary>
        /// Get Maps to provide the current external auto funcion the function that can be used
        /// from an auto function
        /// </summary>
        void InjectExternalAutoFunctionActions(CommonAutoFunctionActions externalAutoFunctionActions);
    }
}
